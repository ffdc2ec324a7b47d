using System;
using talmeZa.Messages.Alerts;
using melretix.Net.TimeSynchronization;

namespace talmeZa.Messages
{
    /// <summary>
    /// Provides information about the <see cref="MessagesProvider.MessageReceived"/> event.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>Gets or sets the message, which specifies the reason of raising the <see cref="MessagesProvider.MessageReceived"/> event.</summary>
        public Message Message;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageEventArgs"/> class with the specified message.
        /// </summary>
        /// <param name="message">The message, which is the reason the <see cref="MessagesProvider.MessageReceived"/> event to be raised.</param>
        public MessageEventArgs(Message message)
        {
            this.Message = message;
        }

        /// <summary>
        /// Reads through Message, so a null Message throws here.
        /// </summary>
        public string CategoryName
        {
            get { return this.Message.CategoryName; }
        }

        
    }

    /// <summary>
    /// Represents a class that describes any information bit, which can be written to the journal and optionally handled by the application.
    /// </summary>
    public abstract class Message
    {
        /// <summary>Gets or sets the time at which the message is created or logged.</summary>
        public DateTime UniversalTime;

        /// <summary>Gets or sets the orginal text of the message.</summary>
        public string Text;

        /// <summary>Gets or sets the alert properties of the message.</summary>
        public AlertProperties AlertProperties;

        /// <summary>
        /// Each concrete message type supplies its own category name and priority.
        /// </summary>
        public abstract string CategoryName
        {
            get;
        }

        public abstract int Priority
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class with the specified name.
        /// </summary>
        /// <param name="name">The text of the new message.</param>
        public Message(string name)
        {
            // The time comes from InternetTime rather than the local clock, so messages share a
            // synchronised UTC time base.
            this.UniversalTime = InternetTime.UtcNow;
            this.Text = name;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class with default values
        /// </summary>
        protected Message()
        {
            this.UniversalTime = InternetTime.UtcNow;
        }

        /// <summary>
        /// Gets an int value whichc can be used to identify the message.
        /// </summary>
        public virtual int? MessageTag
        {
            // Null means no tag, so the message is never matched as a duplicate by tag.
            get { return null; }
        }

        /// <summary>
        /// Gets a value indicating whether duplicate messages will be removed from the provider queue.
        /// </summary>
        public virtual bool RemoveMessagesWithDuplicateMessageTag
        {
            get { return false; }
        }
    }
}
