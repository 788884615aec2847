using System.Collections;
using System.Threading;

namespace Vallalor.Babel.Utility.Logger
{
	/// <summary>
	/// Provides a Queue for storing the message objects.
	/// </summary>
	internal class MessageQueue
	{
		// Allow only one instance, therefore no access constructor
		private static MessageQueue		instance = new MessageQueue();
		private MessageQueue()
		{
			this.messageInQueue = new ManualResetEvent( false );
		}

		/// <summary>
		/// Get the message in queue flag
		/// </summary>
		/// <remarks>
		/// ManualResetEvent messageInQueue. This event will be fired if a
		/// message enqueued. Then the dequeueing-thread
		/// will dequeue the messages and process it.
		/// </remarks>
		public static ManualResetEvent MessageInQueue
		{
			get {return instance.messageInQueue;}
		}

		/// <summary>
		/// Enqueue a message
		/// </summary>
		/// <param name="message">The string message</param>
		public static void Enqueue(
			string			message		)
		{
			// The queue's SyncRoot guards the queue and the event together, so Set and Reset never
			// interleave with a count change.
			lock( instance.queue.SyncRoot )
			{
				try
				{
					// Any enqueue failure is swallowed, so logging never throws to callers.
					instance.queue.Enqueue( message );

					// signal the writer thread, that a new message has been enqueued
					MessageInQueue.Set();
				}
				catch{}
			}
		}

		/// <summary>
		/// Dequeue a message
		/// </summary>
		/// <returns>The message. A null-Object reference, if the
		/// queue is empty</returns>
		public static string Dequeue()
		{
			lock( instance.queue.SyncRoot )
			{
				string messageString;
				// The event is reset only when this call empties the queue (count 0 or 1). Because
				// Enqueue sets it under the same lock, a message added later always re-signals the
				// writer.
				switch ( instance.queue.Count )
				{
					case 0:
						messageString = null;
						MessageInQueue.Reset();
						break;
					case 1:
						messageString = instance.queue.Dequeue() as string;
						MessageInQueue.Reset();
						break;
					default:
						messageString = instance.queue.Dequeue() as string;
						break;
				}
				return messageString;
			}
		}

		/// <summary>
		/// Signals that there are messages in the queue
		/// </summary>
		public static bool ContainsMessage
		{
			get 
			{
				lock ( instance.queue.SyncRoot )
				{
					// Read under the lock, so the count is consistent with concurrent Enqueue and
					// Dequeue calls.
					return instance.queue.Count>0;
				}
			}
		}

		/// <summary>
		/// Store the message strings in a queue.
		/// </summary>
		/// <remarks>
		/// This instance stores message string to prevent blocking of
		/// threads. The logger thread will dequeue the messages and process it
		/// </remarks>
		private Queue					queue = new Queue();

		/// <summary>
		/// The logger thread will wait, until a messages is enqueued.
		/// A manualResetEvent provides the needed functionality.
		/// </summary>
		private ManualResetEvent		messageInQueue;

	}
}
