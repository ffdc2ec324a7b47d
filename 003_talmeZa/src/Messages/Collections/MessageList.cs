using System.Collections.Generic;

namespace talmeZa.Messages.Collections
{
	/// <summary>
	/// The messages of one category, oldest first. When the list grows past its maximum count the
	/// oldest messages are dropped down to the minimum count. A message that asks for it replaces
	/// the earlier messages with the same tag.
	/// </summary>
	public class MessageList : List<Message>
	{
		private int _minimum_count;
		private int _maximum_count;
		private object _lock = new object();

		public MessageList(int minimumCount, int maximumCount)
		{
			_minimum_count = minimumCount;
			_maximum_count = maximumCount;
		}

		public object Lock
		{
			get { return _lock; }
		}

		public new void Add(Message message)
		{
			if (message.RemoveMessagesWithDuplicateMessageTag && message.MessageTag != null)
				RemoveAll(m => m.MessageTag == message.MessageTag);

			base.Add(message);

			if (Count > _maximum_count)
				RemoveRange(0, Count - _minimum_count);
		}
	}
}
