using System.Linq;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Issue 10: palletise, fill bottles, check filling counter and mass product filling, from the login
	/// screen on the device shell.
	/// </summary>
	public class FillingJobTests
	{
		private static AppRun LoggedIn( params string[] preferences )
		{
			var app = new AppRun( preferences );
			app.Do( "type editTextUser BABEL" );
			app.Do( "type editTextPasswd babel" );
			Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click buttonOk" ) );
			return app;
		}

		private static string[] Content( AppRun app, string pallet )
		{
			return app.Sap.Where( "CONCONTENT", "BARCODE_SUPER", pallet ).Select( r => r["BARCODE_SUB"] ).OrderBy( b => b ).ToArray();
		}

		[Fact]
		public void PalletiseCylindersOntoAPallet()
		{
			using( var app = LoggedIn() )
			{
				Assert.Contains( "activity PalletScanPalletActivity", app.Do( "click btPalletize" ) );
				Assert.Contains( "activity PalletScanCylindersActivity", app.Do( "scan PAL00002" ) );
				app.Do( "scan CYL00005" );
				Assert.Contains( "dialog \"Cylinder CYL00001 is already on pallet PAL00001.\"", app.Do( "scan CYL00001" ) );
				app.Do( "dialog OK" );
				app.Do( "scan CYL00007" );
				Assert.Contains( "activity PalletScanPalletActivity", app.Do( "click PalletScanCylindersFinish" ) );
				Assert.Equal( new[] { "CYL00005", "CYL00007" }, Content( app, "PAL00002" ) );
				Assert.Equal( new[] { "CYL00001", "CYL00003" }, Content( app, "PAL00001" ) );
			}
		}
	}
}
