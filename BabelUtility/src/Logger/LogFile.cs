using System.IO;

namespace Vallalor.Babel.Utility.Logger
{
	/// <summary>
	/// The LogFile manages the files for logging.
	/// </summary>
	internal class LogFile
	{
		/// <summary>
		/// The one instance of this class, because it is a singleton pattern
		/// </summary>
		public static readonly LogFile Instance = new LogFile();
		
		/// <summary>
		/// private Constructor
		/// </summary>
		private LogFile()
		{}

		private string					logFileName					= null;
		private StreamWriter			streamWriter				= null;
		private int						countLogFiles				= 1;
		/// <summary>
		/// Defaults are one file of 1 MiB until Start assigns the configured values.
		/// </summary>
		private long					logFileSize					= 1024 * 1024;

		/// <summary>
		/// The name of the logfile.
		/// </summary>
		internal	string LogFileName
		{
			set	{this.logFileName					= value;}
		}

		/// <summary>
		/// The number of logfiles which will be used (logfile.0.log, 
		/// logfile.1.log ...)
		/// </summary>
		internal int CountLogFiles
		{
			set{this.countLogFiles					= value;}
		}

		/// <summary>
		/// The size of one logfile
		/// </summary>
		internal long LogFileSize
		{
			set{this.logFileSize					= value;}
		}
		
#region Internal Methodes

		/// <summary>
		/// Returns a StreamWriter for the log file. This may be a new logfile
		/// or, if the actual logfile not full, the actual logfile.
		/// </summary>
		internal StreamWriter GetLogFileStreamWriter()
		{
			try
			{
				FileStream	logFile		= null;

				// try to open the current logfile
				// when the logfile seems to be to large, close it and try to
				// open another one
				if( this.streamWriter != null )
				{
					// The current writer is reused while its stream is below the size limit. A
					// file at or over the limit triggers rotation.
					if( this.streamWriter.BaseStream.Length < this.logFileSize )
						return this.streamWriter;
				}
				
				// log file seems to be to large, try to open another one
				if ( this.streamWriter != null )
				{
					this.streamWriter.Flush();
					this.streamWriter.Close();
				}

				// try to find the next free log file
				for (int i=this.countLogFiles-1; i>=0; i--)
				{
					// Index 0 is the bare file name; others get a ".i" suffix, e.g. log, log.1,
					// log.2 for a count of 3.
					string ext = (i==0) ? string.Empty : "." + i;

					// Datei ist even nicht vorhanden
					if ( !File.Exists( this.logFileName + ext ) )
					{ continue; }

					// Files are scanned from the highest index down, so the newest existing file
					// is opened for appending.
					logFile = File.Open( this.logFileName + ext, 
						FileMode.Append, 
						FileAccess.Write );
					
					
					if ( logFile.Length >= this.logFileSize )
					{
						logFile.Close();
						// When the highest-index file is full (count 3): the bare file is deleted,
						// .1 moves to the bare name and .2 moves to .1. Then .2 is reopened empty.
						if ( i==this.countLogFiles-1 )
						{
							// this was the last one, so copy each logfile to the
							// following one
							File.Delete( this.logFileName );
							for ( int y=1; y<this.countLogFiles; y++ )
							{
								File.Move(
									this.logFileName + "." + y,
									this.logFileName + ((y==1) ? string.Empty : "." + (y-1)) );
							}

							logFile = File.Open( this.logFileName + ext, 
								FileMode.Append, FileAccess.Write );
							this.streamWriter = new StreamWriter( logFile );
							return this.streamWriter;
						}
						else
						{
							// When a file that is not the last is full, the next index is opened;
							// Append creates it if needed.
							i++;
							logFile = File.Open( this.logFileName + "." +i,
								FileMode.Append, FileAccess.Write );
							this.streamWriter = new StreamWriter( logFile );
							return this.streamWriter;
						}
					}
					
					this.streamWriter = new StreamWriter( logFile );
					return this.streamWriter;
				}

				// Reached only when no indexed file exists, so logging starts in the bare file
				// name.
				logFile = File.Open( this.logFileName, 
					FileMode.Append, 
					FileAccess.Write );
				this.streamWriter = new StreamWriter( logFile );
				return this.streamWriter;
			}
			catch
			{
				// Any I/O failure returns null, and the caller buffers the message instead of
				// losing it.
				return null;
			}
		}

		/// <summary>
		/// Close the log file.
		/// </summary>
		internal void Close()
		{
			if( this.streamWriter != null )
			{
				this.streamWriter.Flush();
				this.streamWriter.Close();
				// Cleared so the next GetLogFileStreamWriter call reopens and re-checks the size.
				this.streamWriter = null;
			}
		}
#endregion

		
	}
}
