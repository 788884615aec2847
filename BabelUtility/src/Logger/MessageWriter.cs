using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

namespace Vallalor.Babel.Utility.Logger
{
	/// <summary>
	/// The MessageWriter provides a thread, that is responsible for writing
	/// the logmessages to the logfiles.
	/// </summary>
	internal class MessageWriter
	{

#region Member, Konstanten, Zugriffsmethoden

		// the instance
		private static MessageWriter instance;

		/// <summary>
		/// Serialises Write, which guards the shared writer and the missed-message list.
		/// </summary>
		private object			SyncRoot;

		/// <summary>
		/// Holds messages written while no log file could be opened. They are written ahead of the
		/// next successful message, in their original order.
		/// </summary>
		private List<string> missedMessages = new List<string>();


		/// <summary>
		/// true means logg, false means don't log
		/// </summary>
		private bool active;

		/// <summary>
		/// Get the event that signals the end of the writer thread
		/// </summary>
		internal static	ManualResetEvent Complete
		{
			// Valid only after Start. Before that, instance is null.
			get{ return instance.complete; }
		}

		// will fire a signal, if the thread is finished
		private ManualResetEvent complete;

#endregion

		/// <summary>
		/// Create an instance of MessageWriter. Make the singleton thread.
		/// </summary>
		private MessageWriter()
		{
			this.SyncRoot			= new object();
			this.active				= true;
			
			this.complete = new ManualResetEvent(false);

			// Start the Logger thread
			Thread thread = new Thread(new ThreadStart(Run)) ;
			// Highest priority here lets the thread start at once. Run lowers it after its first
			// write.
			thread.Priority = ThreadPriority.Highest;
			thread.Start();
		}
		
		/// <summary>
		/// Prepare the log file and start the writer thread.
		/// </summary>
		internal static void Start( string fileInfo, LogMode mode, long logFileSize, int logFileCount )
		{
			string dir = string.Empty;
			// If there is no backslash, LastIndexOf returns -1 and Substring throws, so the path
			// is split on '/' instead.
			try { dir = fileInfo.Substring( 0, fileInfo.LastIndexOf("\\") ); }
            catch { dir = fileInfo.Substring(0, Math.Max(0, fileInfo.LastIndexOf("/"))); }
			if( dir.Length > 0 && !Directory.Exists( dir ) )
                Directory.CreateDirectory(dir);

			LogFile.Instance.LogFileName		= fileInfo;
			LogFile.Instance.CountLogFiles		= logFileCount;
			LogFile.Instance.LogFileSize		= logFileSize;

			// The file settings are assigned before the thread starts, because Run writes
			// immediately.
			instance						= new MessageWriter();
		}

		/// <summary>
		/// Stop the Logging Thread. The messages in the queue will be
		/// written to the logfiles, after that the thread will
		/// stop.
		/// </summary>
		internal static void Shutdown()
		{
			if( instance != null && instance.active )
			{
				// active is cleared before enqueueing, so the woken loop exits after this batch.
				// The check makes repeat calls do nothing.
				instance.active = false;
				MessageQueue.Enqueue( System.DateTime.Now.ToString() + ":     " + "Shutdown logger" );
			}
		}

		/// <summary>
		/// The run method of the MessageWriter thread.
		/// </summary>
		protected void Run()
		{
			this.Write( System.DateTime.Now.ToString() + ":     " + "Starting MessageWriter thread" );
			// reduce the threads priority, so that other thread get priority
			Thread.CurrentThread.Priority		= ThreadPriority.Lowest;

			string message;
			// The file is closed after each drained batch, so it stays closed while the queue is
			// idle.
			while( this.active )
			{
				// wait for entries in queue
				MessageQueue.MessageInQueue.WaitOne();
				// wait until queue is empty (e.g. messages from other threads added while processing one message)
				while( MessageQueue.ContainsMessage )
				{
					if( (message = MessageQueue.Dequeue()) != null )
						this.Write( message );
				}
				LogFile.Instance.Close();
			}

			// Anything enqueued after the loop ends is written here, at raised priority, before
			// completion is signalled.
			Thread.CurrentThread.Priority		= ThreadPriority.Highest;
			while( (message = MessageQueue.Dequeue()) != null )
			{
				this.Write( message );
			}
			this.Write( System.DateTime.Now.ToString() + ":     " + "Stopping MessageWriter thread" );
			LogFile.Instance.Close();

			// Set only after the final close, so Shutdown returns with everything flushed.
			this.complete.Set();
		}
        		
		/// <summary>
		/// Write a message to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		private void Write(
			string				message)
		{
			lock( SyncRoot )
			{
				StreamWriter	Log	= LogFile.Instance.GetLogFileStreamWriter();
				if( Log == null )
				{
					this.missedMessages.Add( message );
					return;
				}
				// Missed messages go first so the log keeps chronological order.
				if ( this.missedMessages.Count > 0 )
				{
					this.WriteMissedMessages( Log );
				}
				Log.WriteLine( message );
				// Flushing every line means a crash loses no written entries.
				Log.Flush();
			}
		}

		/// <summary>
		/// Write all missed messages (for example because of IO exceptions) to the log
		/// </summary>
		/// <param name="writer">The writer typically from the <see cref="LogFile"/></param>
		private void WriteMissedMessages(StreamWriter writer)
		{
			foreach (string msg in this.missedMessages)
			{
				writer.WriteLine( msg );
			}
			this.missedMessages.Clear();
		}
	}

}
