/*
 * Runs filling jobs on a logged-in app and checks the SAP tables after each one: pallet contents,
 * container status and batch, fill counters and process order quantities. Two helpers read those
 * tables. Content lists a pallet's sub-barcodes, and FillCounter follows a barcode to its cylinder
 * record.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Palletise, fill bottles, check filling counter and mass product filling, from the login
	/// screen on the device shell.
	/// </summary>
	public class FillingJobTests
	{
		private static string[] Content( AppRun app, string pallet )
		{
			// The barcodes are sorted, so the result does not depend on table order, and a pallet
			// with no rows gives an empty array.
			return app.Sap.Where( "CONCONTENT", "BARCODE_SUPER", pallet ).Select( r => r["BARCODE_SUB"] ).OrderBy( b => b ).ToArray();
		}

		[Fact]
		public void PalletiseCylindersOntoAPallet()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity PalletScanPalletActivity", app.Do( "click btPalletize" ) );
				Assert.Contains( "activity PalletScanCylindersActivity", app.Do( "scan PAL00002" ) );
				app.Do( "scan CYL00005" );
				// A cylinder that is already on another pallet is refused with a dialog and is not
				// moved, so PAL00001 keeps it.
				Assert.Contains( "dialog \"Cylinder CYL00001 is already on pallet PAL00001.\"", app.Do( "scan CYL00001" ) );
				app.Do( "dialog OK" );
				app.Do( "scan CYL00007" );
				Assert.Contains( "activity PalletScanPalletActivity", app.Do( "click PalletScanCylindersFinish" ) );
				Assert.Equal( new[] { "CYL00005", "CYL00007" }, Content( app, "PAL00002" ) );
				Assert.Equal( new[] { "CYL00001", "CYL00003" }, Content( app, "PAL00001" ) );
			}
		}

		/// <summary>
		/// Batch-managed medical oxygen at the calibrated station: two empties filled (a cylinder of another product is
		/// refused), batch entered, its label printed on the Bluetooth printer the preferences name; then liquid oxygen
		/// by quantity.
		/// </summary>
		[Fact]
		public void FillBottlesWithABatchAndItsLabel()
		{
			using( var app = JobRun.LoggedIn( "prefBtPrinter=printer1" ) )
			{
				Directory.CreateDirectory( Path.Combine( app.DeviceFolder, "bluetooth" ) );
				File.WriteAllText( Path.Combine( app.DeviceFolder, "bluetooth", "paired.txt" ), "printer1\n" );
				Assert.Contains( "activity FillInputStationProductActivity", app.Do( "click btFillBottles" ) );
				app.Do( "type FillInputStationProductFillingStation CAL1" );
				app.Do( "type FillInputStationProductProductNumber 100005" );
				app.Do( "select FillInputStationProductStorageLocation Empty stock" );
				Assert.Contains( "activity FillScanBarcodeActivity", app.Do( "click FillInputStationProductOk" ) );
				app.Do( "scan CYL00050" );
				// A cylinder of another product prompts a product change, and End refuses the
				// change and leaves the cylinder out of the charge.
				Assert.Contains( "dialog \"Container CYL00002: change product 100001 (100002) to 100005 (100006)?\"", app.Do( "scan CYL00002" ) );
				app.Do( "dialog End" );
				// Two rows are listed, the two empties of product 100005, and CYL00002 is not
				// counted.
				Assert.Contains( "2 rows", app.Do( "scan CYL00051" ) );
				app.Do( "click FillScanBarcodeChargeComplete" );
				Assert.Contains( "activity FillEnterBatchNumberActivity", app.Do( "dialog Yes" ) );
				// The batch is typed in lower case and is stored and printed in upper case, so
				// m2612a becomes M2612A.
				app.Do( "type FillEnterBatchNumberBatchNumber m2612a" );
				Assert.Contains( "activity FillPrintLabelsActivity", app.Do( "click FillEnterBatchNumberOk" ) );
				app.Do( "type FillPrintLabelsQuantity 1" );
				Assert.Contains( "activity FillInputStationProductActivity", app.Do( "click FillPrintLabelsOk" ) );
				Assert.Contains( "M2612A", app.Printed( "printer1" ) );
				foreach( string barcode in new[] { "CYL00050", "CYL00051" } )
				{
					var container = app.Sap.First( "CONTAINDATA", "BARCODE", barcode );
					// Filled containers move to status 02, and their cylinder rows, found through
					// CONTAINERID, take the batch.
					Assert.Equal( "02", container["STATUS"] );
					Assert.Equal( "M2612A", app.Sap.First( "CYLINDDATA", "CONTAINERID", container["CONTAINERID"] )["BATCHNUMBER"] );
				}
				// The refused cylinder keeps status 01.
				Assert.Equal( "01", app.Sap.First( "CONTAINDATA", "BARCODE", "CYL00002" )["STATUS"] );
				// a cylinder just filled is refused with the date of its filling
				app.Do( "select FillInputStationProductStorageLocation Empty stock" );
				app.Do( "click FillInputStationProductOk" );
				// Scanning a cylinder that was just filled is refused with the date of its
				// filling.
				Assert.Contains( "already filled on", app.Do( "scan CYL00050" ) );
				app.Do( "dialog OK" );
				app.Do( "back" );
				// Going back asks for confirmation, and Yes returns to the station and product
				// screen.
				app.Do( "dialog Yes" );

				app.Do( "type FillInputStationProductProductNumber 600002" );
				// Product 600002 is filled by quantity, so OK opens the quantity screen instead of
				// barcode scanning.
				Assert.Contains( "activity GlEnterQuantityActivity", app.Do( "click FillInputStationProductOk" ) );
				app.Do( "type GlEnterQuantityQuantity 120" );
				app.Do( "type GlEnterQuantityBatchNumber L00009" );
				app.Do( "click GlEnterQuantityAdd" );
				Assert.Contains( "activity FillInputStationProductActivity", app.Do( "dialog Yes" ) );
				// The quantity 120 is booked on process order 000001000005, and an untracked
				// filling row records the material and the batch.
				Assert.Equal( 120m, app.Sap.First( "PROCESS_ORDER", "PROCESS_ORDER", "000001000005" ).Dec( "IGMNG" ) );
				Assert.Contains( app.Sap["FILLUNTRACK"], r => r.Is( "MATNR", "600002" ) && r.Is( "BATCHNUMBER", "L00009" ) );
			}
		}

		private static string FillCounter( AppRun app, string barcode )
		{
			// Uses two lookups: the barcode gives the CONTAINERID in CONTAINDATA, and that id
			// gives the FILLCOUNTER in CYLINDDATA.
			return app.Sap.First( "CYLINDDATA", "CONTAINERID", app.Sap.First( "CONTAINDATA", "BARCODE", barcode )["CONTAINERID"] )["FILLCOUNTER"];
		}

		[Fact]
		public void CheckFillingCounterRegistersAndResets()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity FillCheckFillingsNumberActivity", app.Do( "click btCheckFilling" ) );
				// An unregistered cylinder prompts registration, and Yes starts its counter at 0.
				Assert.Contains( "dialog \"Register for fill counter?\"", app.Do( "scan CYL00052" ) );
				app.Do( "dialog Yes" );
				Assert.Equal( "0", FillCounter( app, "CYL00052" ) );
				// A registered cylinder shows its counter, 12 for CYL00005, and a reset sets it to
				// 0 both on screen and in SAP.
				Assert.Contains( "tv_container_barcode=\"CYL00005\" tv_fill_counter=\"12\"", app.Do( "scan CYL00005" ) );
				app.Do( "click reset_container_button" );
				Assert.Contains( "tv_container_barcode=\"CYL00005\" tv_fill_counter=\"0\"", app.Do( "dialog Yes" ) );
				Assert.Equal( "0", FillCounter( app, "CYL00005" ) );
			}
		}

		[Fact]
		public void MassProductFillingCompletesTheProcessOrder()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity FillMassProductEnterProcessOrderActivity", app.Do( "click btFillMassProduct" ) );
				app.Do( "type fillingStation_oeingabe CAL1" );
				app.Do( "type processOrder_oeingabe 1000003" );
				// Process order 1000003 is keyed as 000001000003, padded to twelve digits, and its
				// quantity field shows 1000.
				Assert.Contains( "FillMassProductDetailsQuantity EditText \"1000\"", app.Do( "click ok_btn" ) );
				Assert.Contains( "activity FillMassProductEnterProcessOrderActivity", app.Do( "click FillMassProductDetailsComplete" ) );
				// Completing the order books 1000 as IGMNG and writes a FILLBATCH row for the
				// order and station CAL1.
				Assert.Equal( 1000m, app.Sap.First( "PROCESS_ORDER", "PROCESS_ORDER", "000001000003" ).Dec( "IGMNG" ) );
				Assert.Contains( app.Sap["FILLBATCH"], r => r.Is( "PROCESS_ORDER", "000001000003" ) && r.Is( "FILLSTATION", "CAL1" ) );
			}
		}
	}
}
