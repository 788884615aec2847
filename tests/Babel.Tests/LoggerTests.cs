/*
 * Starts the logger in info mode with the values 2000 and 3, writes 400 info lines plus one
 * warning and one debug line, shuts it down, then checks which rotated files exist and which lines
 * survived.
 */
using System.IO;
using System.Linq;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// The logger as the app starts it (AppLogger: LogManager.CreateLogger with size and count).
	/// </summary>
	public class LoggerTests
	{
		[Fact]
		public void RotationAtTheSizeLimitKeepsTheConfiguredNumberOfFiles()
		{
			string dir = Path.Combine( Path.GetTempPath(), "babel-log-" + System.Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( dir );
			string file = Path.Combine( dir, "Babel.log" );

			LogManager.CreateLogger( file, LogMode.Info, 2000, 3 );
			ILogger log = LogManager.GetLogger();
			for( int i = 0; i < 400; i++ )
				log.Info( "message number " + i );
			log.Warn( "warned in info mode" );
			log.Debug( "filtered in info mode" );
			LogManager.Shutdown();

			// Default string ordering puts the shorter prefix first, so the expected order is
			// Babel.log, Babel.log.1, Babel.log.2.
			string[] files = Directory.GetFiles( dir ).Select( Path.GetFileName ).OrderBy( f => f ).ToArray();
			Assert.Equal( new[] { "Babel.log", "Babel.log.1", "Babel.log.2" }, files );
			string all = string.Join( "", Directory.GetFiles( dir ).Select( File.ReadAllText ) );
			Assert.Contains( "message number 399", all );
			// The first line must have rotated out, while the last one, 399, stays.
			Assert.DoesNotContain( "message number 0\n", all );
			Assert.Contains( "warned in info mode", all );
			Assert.DoesNotContain( "filtered in info mode", all );
		}
	}
}
