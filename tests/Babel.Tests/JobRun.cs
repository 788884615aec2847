using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// The start of the job tests: the app on the device shell, logged in as BABEL/babel, on the menu.
	/// </summary>
	internal static class JobRun
	{
		public static AppRun LoggedIn( params string[] preferences )
		{
			var app = new AppRun( preferences );
			app.Do( "type editTextUser BABEL" );
			app.Do( "type editTextPasswd babel" );
			Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click buttonOk" ) );
			return app;
		}
	}
}
