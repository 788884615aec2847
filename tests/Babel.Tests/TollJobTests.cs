/*
 * Logs in on the device shell and receives a toll manufacturing purchase order: an unknown number
 * is refused, then PO 4500000002 takes two scanned empty cylinders, puts them on a pallet and adds
 * dry ice by quantity and batch. The asserts follow the screen text after each command, and at the
 * end they read the stub SAP tables CONCONTENT, CONTAINDATA, PO_ITEM and STOCK.
 */
using System.Linq;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Toll manufacturing, from the login screen on the device shell.
	/// </summary>
	public class TollJobTests
	{
		/// <summary>
		/// An unknown purchase order gets the code's message; PO 4500000002: two empties come back filled and are
		/// palletised (the first receipt), dry ice by quantity with its batch (the second receipt on complete).
		/// </summary>
		[Fact]
		public void TollManufacturingReceivesAPurchaseOrder()
		{
			using( var app = new AppRun() )
			{
				app.Do( "type editTextUser BABEL" );
				app.Do( "type editTextPasswd babel" );
				app.Do( "click buttonOk" );
				Assert.Contains( "activity TollEnterPoNumberActivity", app.Do( "click btTollManufacturing" ) );
				app.Do( "type TollEnterPoNumberNumber 4500000009" );
				// The refused number keeps the PO entry screen open with the error dialog, so the
				// valid number can be typed on the same screen once the dialog is dismissed.
				string refused = app.Do( "click TollEnterPoNumberOk" );
				Assert.Contains( "activity TollEnterPoNumberActivity", refused );
				Assert.Contains( "Purchase order 4500000009 not found.", refused );
				app.Do( "dialog OK" );

				app.Do( "type TollEnterPoNumberNumber 4500000002" );
				Assert.Contains( "TollDisplayPoDetailsVendor TextView \"Gas Filling Partner Ltd\"", app.Do( "click TollEnterPoNumberOk" ) );
				Assert.Contains( "activity TollPickingListActivity", app.Do( "click TollDisplayPoDetailsOk" ) );
				app.Do( "scan CYL00160" );
				// The picking list amount counts the cylinders scanned so far, so it reads 2 after
				// the second scan.
				Assert.Contains( "TollPickingListAmount TextView \"2\"", app.Do( "scan CYL00161" ) );
				Assert.Contains( "activity TollPalletisingActivity", app.Do( "click TollPickingListPalletise" ) );
				// Scanning the pallet barcode finishes palletising and returns to the picking
				// list, and both cylinders are then recorded in CONCONTENT under PAL00160.
				Assert.Contains( "activity TollPickingListActivity", app.Do( "scan PAL00160" ) );
				Assert.Equal( new[] { "CYL00160", "CYL00161" }, app.Sap.Where( "CONCONTENT", "BARCODE_SUPER", "PAL00160" ).Select( r => r["BARCODE_SUB"] ).OrderBy( b => b ).ToArray() );
				foreach( string barcode in new[] { "CYL00160", "CYL00161" } )
				{
					Assert.Equal( "02", app.Sap.First( "CONTAINDATA", "BARCODE", barcode )["STATUS"] );
				}

				// A material number scan opens quantity entry, and the batch is asked for after
				// Add, so the dry ice line has both its quantity and its batch before Complete.
				Assert.Contains( "activity GlEnterQuantityActivity", app.Do( "scan 400003" ) );
				app.Do( "type GlEnterQuantityQuantity 50" );
				Assert.Contains( "activity TollEnterBatchActivity", app.Do( "click GlEnterQuantityAdd" ) );
				app.Do( "type TollEnterBatchBatch T0001" );
				Assert.Contains( "activity TollPickingListActivity", app.Do( "click TollEnterBatchOk" ) );
				Assert.Contains( "activity TollEnterPoNumberActivity", app.Do( "click TollPickingListComplete" ) );
				// Item 00010 has received the two cylinders and item 00020 the 50 units of dry
				// ice, and stock for batch T0001 holds the same 50.
				Assert.Equal( 2m, app.Sap.First( "PO_ITEM", "PO_NUMBER", "4500000002", "PO_ITEM", "00010" ).Dec( "QUANTITY_ACTUAL" ) );
				Assert.Equal( 50m, app.Sap.First( "PO_ITEM", "PO_NUMBER", "4500000002", "PO_ITEM", "00020" ).Dec( "QUANTITY_ACTUAL" ) );
				Assert.Equal( 50m, app.Sap.First( "STOCK", "MATNR", "400003", "CHARG", "T0001" ).Dec( "QUANTITY" ) );
			}
		}
	}
}
