using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Vallalor.Babel.Stubs.SapServer;

namespace Babel.Tests
{
	/// <summary>
	/// The program as a user runs it: the SAP stand-in (in this process, on fresh data) and the app on the
	/// device shell (its own process), reached through the http_proxy setting and the preference
	/// prefConnectionType = CONNECTION_DEVELOP. Do sends one shell command and returns the screen after it.
	/// </summary>
	public sealed class AppRun : IDisposable
	{
		private HttpServer server;
		private readonly Func<HttpRequest, HttpResponse> backend;
		private int requests;
		private Process shell;
		private readonly ProcessStartInfo start;
		private readonly StringBuilder transcript = new StringBuilder();

		public SapData Sap { get; }
		public string DeviceFolder { get; }
		public string Screen { get; private set; }

		public AppRun( params string[] preferences )
		{
			string root = RepositoryRoot();
			string config = new DirectoryInfo( AppDomain.CurrentDomain.BaseDirectory ).Parent.Name;
			Sap = SapData.Load( Path.Combine( root, "stubs", "SapServer", "data", "sapdata.xml" ) );
			Func<HttpRequest, HttpResponse> handle = new Backend( Sap ).Handle;
			backend = r => { System.Threading.Interlocked.Increment( ref requests ); return handle( r ); };
			server = new HttpServer( 0, backend );
			server.Start();

			DeviceFolder = Path.Combine( Path.GetTempPath(), "babel-device-" + Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( Path.Combine( DeviceFolder, "shared_prefs" ) );
			var prefs = new StringBuilder( "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<map>\n  <string name=\"prefConnectionType\">CONNECTION_DEVELOP</string>\n" );
			foreach( string p in preferences )
			{
				string[] kv = p.Split( new[] { '=' }, 2 );
				prefs.Append( "  <string name=\"" + kv[0] + "\">" + kv[1] + "</string>\n" );
			}
			File.WriteAllText( Path.Combine( DeviceFolder, "shared_prefs", "com.vallalor.babel_preferences.xml" ), prefs + "</map>\n" );

			start = new ProcessStartInfo( "mono", Quote( Path.Combine( root, "stubs", "Android", "DeviceShell", "bin", config, "net48", "DeviceShell.exe" ) )
				+ " " + Quote( Path.Combine( root, "BabelDroid", "bin", config, "net48", "BabelDroid.dll" ) ) + " " + Quote( DeviceFolder ) )
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				StandardOutputEncoding = Encoding.UTF8,
			};
			start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + server.Port;
			StartShell();
		}

		private string StartShell()
		{
			shell = Process.Start( start );
			shell.ErrorDataReceived += ( s, e ) => { lock( transcript ) transcript.AppendLine( "! " + e.Data ); };
			shell.BeginErrorReadLine();
			return Screen = ReadScreen( "start" );
		}

		/// <summary>Quits the app and starts it again on the same device folder and SAP stand-in; returns its first screen.</summary>
		public string Restart()
		{
			shell.StandardInput.WriteLine( "quit" );
			shell.StandardInput.Close();
			shell.WaitForExit();
			return StartShell();
		}

		/// <summary>Sends one shell command and returns the screen printed after it.</summary>
		public string Do( string command )
		{
			shell.StandardInput.WriteLine( command );
			shell.StandardInput.Flush();
			return Screen = ReadScreen( command );
		}

		/// <summary>What the app sent to a paired Bluetooth device (the printer): bluetooth/NAME.txt in the device folder.</summary>
		public string Printed( string device )
		{
			string file = Path.Combine( DeviceFolder, "bluetooth", device + ".txt" );
			return File.Exists( file ) ? File.ReadAllText( file, Encoding.GetEncoding( 1252 ) ) : string.Empty;
		}

		/// <summary>Requests the SAP stand-in has answered so far.</summary>
		public int SapRequests { get { return requests; } }

		/// <summary>Stops the SAP stand-in (no new connection is accepted) or starts it again on its port with the same data.</summary>
		public void SapReachable( bool reachable )
		{
			if( reachable )
			{
				server = new HttpServer( port, backend );
				server.Start();
			}
			else
			{
				port = server.Port;
				server.Stop();
			}
		}
		private int port;

		public string Transcript { get { lock( transcript ) return transcript.ToString(); } }

		private string ReadScreen( string command )
		{
			var screen = new StringBuilder();
			bool inside = false;
			string line;
			while( ( line = shell.StandardOutput.ReadLine() ) != null )
			{
				lock( transcript ) transcript.AppendLine( line );
				if( !inside )
				{
					inside = line == "> " + command;
					continue;
				}
				if( line.Length == 0 )
					return screen.ToString();
				screen.AppendLine( line );
			}
			throw new InvalidOperationException( "The device shell ended during '" + command + "':\n" + Transcript );
		}

		private static string Quote( string s ) { return "\"" + s + "\""; }

		private static string RepositoryRoot()
		{
			var dir = new DirectoryInfo( AppDomain.CurrentDomain.BaseDirectory );
			while( !File.Exists( Path.Combine( dir.FullName, "Babel.sln" ) ) )
				dir = dir.Parent;
			return dir.FullName;
		}

		public void Dispose()
		{
			try
			{
				if( !shell.HasExited )
				{
					shell.StandardInput.WriteLine( "quit" );
					shell.StandardInput.Close();
					if( !shell.WaitForExit( 15000 ) )
						shell.Kill();
				}
			}
			finally
			{
				server.Stop();
				try { Directory.Delete( DeviceFolder, true ); } catch( IOException ) { }
			}
		}
	}
}
