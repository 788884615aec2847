using System.IO;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// A connection switch in the settings forces an update at the next start; the start after the
	/// installation clears it, removes the package and logs in.
	/// </summary>
	public class UpdateJobTests
	{
		[Fact]
		public void AConnectionSwitchUpdatesTheAppAtTheNextStart()
		{
			using( var app = new AppRun() )
			{
				app.Do( "click babelIcon" );
				app.Do( "type prefPassword 0815" );
				Assert.Contains( "will be updated at the next start", app.Do( "select prefConnectionType CONNECTION_TEST_INTERNAL" ) );
				app.Do( "dialog OK" );

				// the next start downloads the server's package, hands it to the installer and ends
				string package = Path.Combine( app.DeviceFolder, "Babel", "Update", "com.vallalor.babel-Signed.apk" );
				string start = app.Restart();
				Assert.Contains( "activity none", start );
				Assert.Contains( "note system opens file://" + package + " (application/vnd.android.package-archive)", start );
				Assert.True( File.Exists( package ) );

				// the start after the installation clears the forced update, removes the package and logs in
				Assert.Contains( "activity GlLoginActivity \"Login Test system\"", app.Restart() );
				Assert.False( File.Exists( package ) );
				Assert.Contains( "<boolean name=\"prefForceUpdate\" value=\"false\" />", File.ReadAllText( Path.Combine( app.DeviceFolder, "shared_prefs", "com.vallalor.babel_preferences.xml" ) ) );
				app.Do( "type editTextUser BABEL" );
				app.Do( "type editTextPasswd babel" );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click buttonOk" ) );
			}
		}
	}
}
