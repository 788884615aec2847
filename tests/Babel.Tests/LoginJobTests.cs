using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Log in, change password, settings and the menu, from the login screen on the device shell.
	/// </summary>
	public class LoginJobTests
	{
		private static string LogIn( AppRun app, string user, string password )
		{
			app.Do( "type editTextUser " + user );
			app.Do( "type editTextPasswd " + password );
			return app.Do( "click buttonOk" );
		}

		private static string[] ButtonsShown( string menu )
		{
			return menu.Split( '\n' ).Select( l => l.Trim() ).Where( l => l.StartsWith( "bt" ) && !l.EndsWith( " gone" ) ).Select( l => l.Split( ' ' )[0] ).ToArray();
		}

		private static string Md5Base64( string password )
		{
			using( var md5 = MD5.Create() )
				return Convert.ToBase64String( md5.ComputeHash( Encoding.UTF8.GetBytes( password ) ) );
		}

		[Fact]
		public void AKnownUserReachesTheMenu()
		{
			using( var app = new AppRun() )
			{
				Assert.Contains( "activity GlLoginActivity", app.Screen );

				// A wrong password and an empty user name get the code's message and stay on the login screen.
				string refused = LogIn( app, "BABEL", "wrong" );
				Assert.Contains( "activity GlLoginActivity", refused );
				Assert.Contains( "dialog \"Wrong user name or password.\"", refused );
				app.Do( "dialog OK" );
				// The refused attempt left the fields empty.
				app.Do( "type editTextPasswd babel" );
				refused = app.Do( "click buttonOk" );
				Assert.Contains( "activity GlLoginActivity", refused );
				Assert.Contains( "dialog \"Wrong user name or password.\"", refused );
				app.Do( "dialog OK" );

				// The menu shows just the applications the user may use.
				string menu = LogIn( app, "BABEL", "babel" );
				Assert.Contains( "activity GlSelectApplicationActivity", menu );
				Assert.Equal( 30, ButtonsShown( menu ).Length );
				Assert.Contains( "activity GlLoginActivity", app.Do( "back" ) );
				menu = LogIn( app, "MDMUSER", "secret" );
				Assert.Contains( "activity GlSelectApplicationActivity", menu );
				Assert.Equal( new[] { "btMasterData" }, ButtonsShown( menu ) );
			}
		}

		[Fact]
		public void AnInitialPasswordMustBeChanged()
		{
			using( var app = new AppRun() )
			{
				Assert.Contains( "activity GlChangePasswdActivity", LogIn( app, "NEWUSER", "1234" ) );
				foreach( var refused in new[] {
					new[] { "abc", "abd", "The passwords do not match." },
					new[] { "1234", "1234", "The initial password is not allowed. Please choose a new password." },
					new[] { "NEWUSER", "NEWUSER", "This password is not allowed. The password must not be the user ID." } } )
				{
					app.Do( "type editTextNewPasswd " + refused[0] );
					app.Do( "type editTextReenterPasswd " + refused[1] );
					string screen = app.Do( "click buttonOk" );
					Assert.Contains( "activity GlChangePasswdActivity", screen );
					Assert.Contains( "dialog \"" + refused[2] + "\"", screen );
					app.Do( "dialog OK" );
				}
				Assert.Equal( Md5Base64( "1234" ), app.Sap.First( "USER", "USERID", "NEWUSER" )["PASSWORD"] );

				app.Do( "type editTextNewPasswd fresh1" );
				app.Do( "type editTextReenterPasswd fresh1" );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click buttonOk" ) );
				Assert.Equal( Md5Base64( "fresh1" ), app.Sap.First( "USER", "USERID", "NEWUSER" )["PASSWORD"] );

				// The new password works at the next login, straight to the menu.
				app.Do( "back" );
				Assert.Contains( "activity GlSelectApplicationActivity", LogIn( app, "NEWUSER", "fresh1" ) );
			}
		}

		[Fact]
		public void BackFromTheMenuEndsTheSession()
		{
			using( var app = new AppRun() )
			{
				Assert.Contains( "activity GlSelectApplicationActivity", LogIn( app, "BABEL", "babel" ) );
				Assert.Contains( "activity GlLoginActivity", app.Do( "back" ) );
				// SAP refuses a second session of a user ("already runs a session") unless END_SESSION closed the first.
				string menu = LogIn( app, "BABEL", "babel" );
				Assert.Contains( "activity GlSelectApplicationActivity", menu );
				Assert.DoesNotContain( "dialog", menu );
			}
		}
	}
}
