using System;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Utility.Logger
{
	/// <summary>
	/// The LogManager manages all necessary actions for logging with non-blocking
	/// method calls for logging. 
	/// </summary>
	public class LogManager
	{
#region Zugariffsmember, Konstanten

		// the singleton instance
		public static LogManager instance;
		
		// the current log mode
		internal static LogMode Mode;
		
		// the logger instance
		private ILogger log = null;

		// synchro object
		private static object syncroot = new object();

		// protect from direct instantiation
		private LogManager()
		{
		}
#endregion

        /// <summary>
        /// Create the logger and start writing to the log file.
        /// </summary>
        public static void CreateLogger( string fileInfo, LogMode mode, long logFileSize, int logFileCount )
		{
			// The mode is set before the writer starts, so the banner below is filtered by the new
			// mode.
			LogManager.Mode = mode;

			// The writer thread must exist before logging, because the queue is drained only by
			// that thread.
			MessageWriter.Start( fileInfo, mode, logFileSize, logFileCount );
			ILogger l =	GetLogger();

			// The banner is written through Info, so it is dropped in Error mode.
			l.Info("");
			l.Info("");
			l.Info("#############################################################");
			l.Info(string.Format("Starting logger at: {0}", System.DateTime.Now.ToString()));
			l.Info(string.Format("Log mode: {0}", mode.ToString()));
			l.Info("#############################################################");
			l.Info("");
			l.Info("");
		}


		/// <summary>
		/// Create a singleton object of LogManager
		/// </summary>
		public static LogManager Instance
		{
			get
			{
				if( instance == null )
				{
					lock( syncroot )
					{
						// Creation runs under the lock, but the null check runs before it.
						instance	= new LogManager();
					}
				}

				return instance;
			}
		}

		/// <summary>
		/// Return an ILogger
		/// </summary>
		/// <returns></returns>
		public static ILogger GetLogger()
		{
			// Locking the manager instance makes sure only one Logger is created and then shared.
			lock( LogManager.Instance )
			{
				if( Instance.log == null )
					Instance.log	= new Logger( Instance );
				return Instance.log;
			}
		}

		/// <summary>
		/// Close all logger instances
		/// </summary>
		public static void Shutdown()
		{
			// Shutdown enqueues a final message to wake the writer. WaitOne then blocks until the
			// writer has drained the queue and closed the file.
			MessageWriter.Shutdown();

			// Wait until the thread is finished
			MessageWriter.Complete.WaitOne();
		}
	}
}
