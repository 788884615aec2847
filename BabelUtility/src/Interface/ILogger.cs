/*
 * Declares five log levels, Persistence, Debug, Warn, Info and Error, each taking a plain message,
 * a message with an exception, or a format string with a params argument list; Info and Error also
 * accept an exception alone.
 */
using System;

namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// The logger used by every part of Babel; LogManager.GetLogger hands it out.
	/// </summary>
	public interface ILogger
	{
		void Persistence( string message );
		void Persistence( string message, Exception ex );
		void PersistenceFormat( string format, params object[] list );
		void Debug( string message );
		void Debug( string message, Exception ex );
		void DebugFormat( string format, params object[] list );
		void Warn( string message );
		void Warn( string message, Exception ex );
		void WarnFormat( string format, params object[] list );
		void Info( string message );
		void Info( Exception ex );
		void Info( string message, Exception ex );
		void InfoFormat( string format, params object[] list );
		void Error( string message );
		void Error( Exception ex );
		void Error( string message, Exception ex );
		void ErrorFormat( string format, params object[] list );
	}
}
