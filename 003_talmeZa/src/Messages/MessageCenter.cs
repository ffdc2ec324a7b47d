/*
 * Keeps posted messages in per-category lists and hands each one to the thread running a
 * registered main window's message loop. AddMessage files a message under its category, creating
 * the list on first use, then gives it to a nested sender that queues it and notifies the window.
 * When the Windows Forms loop pre-filters a message, the sender drains its queue and raises
 * Message for each entry. Nothing is forwarded until SetMainWindowHandle has been given a non-zero
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using talmeZa.Messages.Collections;
using WindowsUtilities;
using System.Windows.Forms;

namespace talmeZa.Messages
{
	public class MessageCenter
	{
		static object _lock = new object();
		static Dictionary<string, MessageList> _messages_by_categories = new Dictionary<string, MessageList>();
		static WndProcMessageSender MessageSenderWindow = new WndProcMessageSender();

		public static void SetMainWindowHandle(IntPtr mainApplicationWindowHandle)
		{
			MessageSenderWindow.SetMainWindowHandle(mainApplicationWindowHandle);
		}

		public static void AddMessage(Message message)
		{
			MessageList messagesForSpecificCategory = null;

			lock(_lock)
			{

				// The global lock guards only the dictionary; the category list is filled under
				// its own lock below, so adders to different categories don't block each other.
				if (!_messages_by_categories.TryGetValue(message.CategoryName, out messagesForSpecificCategory))
				{
					messagesForSpecificCategory = new MessageList(100, 150);
					_messages_by_categories.Add(message.CategoryName, messagesForSpecificCategory);
				}

			}

			lock(messagesForSpecificCategory.Lock)
			{
				messagesForSpecificCategory.Add(message);
			}

			OnMessage(message);
		}

		public static MessageList GetMessages(string categoryName)
		{
			MessageList messagesForSpecificCategory = null;

			lock(_lock)
			{
				_messages_by_categories.TryGetValue(categoryName, out messagesForSpecificCategory);
			}

			return messagesForSpecificCategory;
		}

		public static event EventHandler<MessageEventArgs> Message
		{
			// Subscriptions go straight to the sender, so handlers run from its message filter,
			// not from AddMessage.
			add { MessageSenderWindow.Message += value; }
			remove { MessageSenderWindow.Message -= value; }
		}

		private static void OnMessage(Message message)
		{
			MessageSenderWindow.AddMessageToSend(message);
		}

		public static void ClearMessages()
		{
			lock(_lock)
			{
				_messages_by_categories.Clear();
			}
		}

		class WndProcMessageSender : IMessageFilter
		{
		    Queue<Message> _queued_messages_to_process = new Queue<Message>();
			IntPtr _window_handle = IntPtr.Zero;

			public WndProcMessageSender()
			{
			}

			public void SetMainWindowHandle(IntPtr mainApplicationWindowHandle)
			{
				IntPtr handle = IntPtr.Zero;
				Interlocked.Exchange(ref handle, _window_handle);
				Interlocked.Exchange(ref _window_handle, mainApplicationWindowHandle);

				// The filter is registered when a new non-zero handle is set and removed when zero
				// is set; setting the same handle again changes nothing.
				if (handle != mainApplicationWindowHandle)
				{
					if (mainApplicationWindowHandle != IntPtr.Zero)
					{
						Application.AddMessageFilter(this);
					}
					else
					{
						Application.RemoveMessageFilter(this);
					}
				}
			}

			public void AddMessageToSend(Message message)
			{
				IntPtr handle = IntPtr.Zero;
				Interlocked.Exchange(ref handle, _window_handle);

				// With no window handle the message is not queued, so it stays only in its
				// category list.
				if (handle != IntPtr.Zero)
				{
					lock(_queued_messages_to_process)
					{
						_queued_messages_to_process.Enqueue(message);
					}
					// Posts without waiting; the queued message is delivered later, when the
					// window's loop pre-filters messages.
					WindowsUtilities.User32Dll.SendNotifyMessage(handle, 2025u, (UIntPtr)0, (IntPtr)0);
				}
			}

			private Message GetNextMessageToProcess()
			{
				lock(_queued_messages_to_process)
				{
					if (_queued_messages_to_process.Count > 0)
						return _queued_messages_to_process.Dequeue();
				}
				return null;
			}


			public event EventHandler<MessageEventArgs> Message;
			

			/// <summary>
			/// The incoming window message is not examined: any pre-filtered message drains the
			/// whole queue. An exception from a handler is swallowed and draining goes on, and
			/// returning false lets normal dispatch continue.
			/// </summary>
			public bool PreFilterMessage(ref System.Windows.Forms.Message m)
			{

				Message message = null;
				do
				{
					try
					{
						message = GetNextMessageToProcess();
						if (message != null)
						{
							if (Message != null)
							{
								Message(null, new MessageEventArgs(message));
							}
						}
					}
					catch
					{
					}
				} while(message != null);


				return false;
			}


		}
	}

}
