using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Utility.Logger
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger : ILogger
	{
		// The instance of the LogManager
		private LogManager logManager;
		
		
		
		

#region Constructor

		/// <summary>
		/// The Constructor.
		/// </summary>
		/// <param name="logManager">The LogManager instance</param>
		internal Logger(
			LogManager				logManager )
		{
			// All loggers share the static queue and mode, so this instance holds no state of its
			// own apart from the manager.
			this.logManager	= logManager;
		}
		
#endregion


#region Persistence

		public void Persistence(
			string				message)
		{
			// Persistence messages are written only in Persistence mode, the most verbose level.
			if( LogManager.Mode == LogMode.Persistence )
				Write( " Persistence " + message );
		}

		public void Persistence(
			string				message,
			System.Exception	ex)
		{
			if( LogManager.Mode == LogMode.Persistence )
				Write( " Persistence    " + message +
					": " + ex.GetType() +
					"\n" + ex.Message +
					"\n" + ex.StackTrace );
		}

		public void PersistenceFormat(
			string				format,
			params object[]		list)
		{
			if( LogManager.Mode == LogMode.Persistence )
				Write( " Persistence    " + string.Format( format, list) );
		}
#endregion


#region Debug

		/// <summary>
		/// Writes a debug message to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		public void Debug(
			string				message)
		{
			// return if not in mode persistence or debug
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug )
				return;

			// Debug messages pass in Persistence and Debug modes.
			Write( " Debug          " + message );
		}

		/// <summary>
		/// Writes a debug message to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="ex">The exception</param>
		public void Debug(
			string				message,
			System.Exception	ex)
		{
			// return if not in mode persistence or debug
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug )
				return;

			// Exception details are written as type, message and stack trace on separate lines of
			// the same log entry.
			Write( " Debug          " + message +
				": " + ex.GetType() +
				"\n" + ex.Message +
				"\n" + ex.StackTrace );
		}

		/// <summary>
		/// Writes a formatted Debug message to the logfile
		/// </summary>
		/// <param name="format">The format</param>
		/// <param name="list">List of the params</param>
		public void DebugFormat(
			string				format,
			params object[]		list)
		{
			// return if not in mode persistence or debug
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug )
				return;

			// string.Format runs only after the mode check, so filtered messages cost no
			// formatting.
			Write( " Debug          " + string.Format( format, list) );
		}

#endregion


#region Warn
		/// <summary>
		/// Writes a warning message to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		public void Warn(
			string				message)
		{
			// return if not in mode warn or a more verbose one
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug 
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			// Warn messages pass in Persistence, Debug, Info and Warn modes.
			Write( " Warn           " + message );                
		}

		/// <summary>
		/// Writes a warning message to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="ex">The exception</param>
		public void Warn(
			string				message,
			System.Exception	ex)
		{
			// return if not in mode warn or a more verbose one
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			Write( " Warn           " + message +
				": " + ex.GetType() +
				"\n" + ex.Message +
				"\n" + ex.StackTrace );
		}

		/// <summary>
		/// Writes a formatted warning message to the logfile
		/// </summary>
		/// <param name="format">The format</param>
		/// <param name="list">List of the params</param>
		public void WarnFormat(
			string				format,
			params object[]		list)
		{
			// return if not in mode warn or a more verbose one
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			Write( " Warn           " + string.Format( format, list) );
		}
#endregion


#region Info
		/// <summary>
		/// Writes an information to the logfile	
		/// </summary>
		/// <param name="message">The message</param>
		public void Info(
			string				message)
		{
			// return if not in mode info
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			// Info messages pass in Persistence, Debug, Info and Warn modes, and are dropped only
			// in Error mode.
			Write( " Info           " + message );                
		}

		/// <summary>
		/// Writes an information to the logfile
		/// </summary>
		/// <param name="ex">The exception</param>
		public void Info(
			System.Exception	ex)
		{
			// return if not in mode info
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			// This entry has no message text, so the colon follows the level label directly.
			Write( " Info          :" +
				ex.GetType() +
				"\n" + ex.Message +
				"\n" + ex.StackTrace );
		}

		/// <summary>
		/// Writes an information to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="ex">The exception</param>
		public void Info(
			string				message,
			System.Exception	ex)
		{
			// return if not in mode info
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			Write( " Info           " + message +
				": " + ex.GetType() +
				"\n" + ex.Message +
				"\n" + ex.StackTrace );
		}

		/// <summary>
		/// Writes a formatted information to the logfile
		/// </summary>
		/// <param name="format">The format</param>
		/// <param name="list">List of the params</param>
		public void InfoFormat(
			string				format,
			params object[]		list)
		{
			// return if not in mode info
			if(     LogManager.Mode != LogMode.Persistence
				&&  LogManager.Mode != LogMode.Debug
				&&  LogManager.Mode != LogMode.Info 
				&&  LogManager.Mode != LogMode.Warn )
				return;

			Write( " Info           " + string.Format( format, list) );
		}
#endregion


#region Error
		/// <summary>
		/// Writes an error to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		public void Error(
			string				message)
		{
			// Error messages ignore the log mode and are always enqueued.
			Write( " Error          " + message );
		}

		/// <summary>
		/// Writes an error to the logfile
		/// </summary>
		/// <param name="ex">The exception</param>
		public void Error(
			System.Exception	ex)
		{
			Write( " Error          " +
				ex.GetType() +
				"\n" + ex.Message +
				"\n" + ex.StackTrace );
		}

		/// <summary>
		/// Writes an error to the logfile
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="ex">The exception</param>
		public void Error(
			string				message,
			System.Exception	ex)
		{
			Write( " Error          " + message +
				": " + ex.GetType() +
				"\n" + ex.Message +
				"\n" + ex.StackTrace );
		}

		/// <summary>
		/// Writes a formatted Error message to the logfile
		/// </summary>
		/// <param name="format">The format</param>
		/// <param name="list">List of the params</param>
		public void ErrorFormat(
			string				format,
			params object[]		list)
		{
			Write( " Error          " + string.Format( format, list) );
		}
#endregion

		/// <summary>
		/// Encapsulates the message with timestamp and enqueues it
		/// </summary>
		/// <param name="message">The message</param>
		private void Write(
			string				message)
		{
			// The timestamp is taken when the message is enqueued, not when the writer thread
			// writes it. It uses the current culture's date format. Enqueue does not block on file
			// I/O.
			MessageQueue.Enqueue( System.DateTime.Now.ToString() + ":     " + message );
		}
	}
}
