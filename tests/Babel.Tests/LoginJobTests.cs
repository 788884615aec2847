using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Issue 8: log in, change password, settings and the menu, from the login screen on the device shell.
	/// </summary>
	public class LoginJobTests
	{
		[Fact]
		public void AKnownUserReachesTheMenu()
		{
			using( var app = new AppRun() )
			{
				Assert.Contains( "activity GlLoginActivity", app.Screen );
				app.Do( "type editTextUser BABEL" );
				app.Do( "type editTextPasswd babel" );
				string menu = app.Do( "click buttonOk" );
				Assert.Contains( "activity GlSelectApplicationActivity", menu );
			}
		}
	}
}
