/*
 * Walks the device shell through the sorting menu, the sorting area and the container return plant
 * screen, and then checks what each flow wrote to the stub SAP tables. Each test opens its own
 * logged-in run from JobRun.LoggedIn and disposes it at the end of its using block. Input goes in
 * as text commands such as click, scan, type, select, check, dialog and back, and each command
 * returns the new screen as text for the asserts. The two helpers share the one scan-and-complete
 * step that most movements end with, and the lookup of a container row by barcode.
 */
using System.Linq;
using Vallalor.Babel.Stubs.SapServer;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Sorting movements, sorting area and container return plant, from the login screen on the device shell.
	/// </summary>
	public class SortingJobTests
	{
		/// <summary>
		/// First throws when no CONTAINDATA row has this barcode, so a container missing from the
		/// stub fails the test at the lookup rather than later on a null row.
		/// </summary>
		private static Row Container( AppRun app, string barcode )
		{
			return app.Sap["CONTAINDATA"].First( r => r.Is( "BARCODE", barcode ) );
		}

		/// <summary>Scans one container on the sorting scan screen and completes the movement.</summary>
		private static void ScanAndComplete( AppRun app, string barcode )
		{
			Assert.Contains( "activity SortScanContainersActivity", app.Screen );
			// Only a list showing exactly one row means the scan was accepted; a refused scan
			// would leave the list empty and fail here, before the movement is completed.
			Assert.Contains( "RecyclerView 1 rows", app.Do( "scan " + barcode ) );
			app.Do( "click SortScanContainersMovement" );
		}

		[Fact]
		public void EachMenuMovementIsBookedInSap()
		{
			using( var app = JobRun.LoggedIn() )
			{
				app.Do( "click btScrapGas" );
				ScanAndComplete( app, "CYL00130" );

				app.Do( "click btToBlockedStock" );
				app.Do( "scan CYL00133" );
				// CYL00133 is claimed stock, so this movement refuses it; after the dialog is
				// dismissed the scan screen stays open, which lets ScanAndComplete assert that
				// screen and scan CYL00131 instead.
				Assert.Contains( "Wrong stock type: Claimed. Required: Warehouse.", app.Screen );
				app.Do( "dialog OK" );
				ScanAndComplete( app, "CYL00131" );

				app.Do( "click btToBlockedStock2" );
				ScanAndComplete( app, "CYL00132" );

				// claimed stock with a sales order: the release asks for a new order item, then returns to its entry screen
				app.Do( "click btSortMoveFromBlocked" );
				app.Do( "click SortOutOfBlockedOK" );
				ScanAndComplete( app, "CYL00133" );
				app.Do( "type SortEnterSalesOrderItemNoOrderNumber 12346" );
				app.Do( "type SortEnterSalesOrderItemNoOrderItemNumber 20" );
				app.Do( "click SortEnterSalesOrderItemNoOk" );
				// Answering Yes books the release and shows the out-of-blocked entry screen again;
				// back then leaves it for the menu.
				Assert.Contains( "activity SortOutOfBlockedActivity", app.Do( "dialog Yes" ) );
				app.Do( "back" );

				app.Do( "click btSortReturnClaims" );
				app.Do( "type SortReturnClaimFromPlantPlant 0200" );
				app.Do( "click SortReturnClaimFromPlantOK" );
				ScanAndComplete( app, "CYL00134" );
				app.Do( "back" );

				app.Do( "click btSortMoveToStLoc" );
				app.Do( "select SortChangeStorageLocationFrom Empty stock" );
				app.Do( "select SortChangeStorageLocationTo Claims" );
				app.Do( "click SortChangeStorageLocationOK" );
				ScanAndComplete( app, "CYL00135" );
				app.Do( "back" );

				app.Do( "click btSortChangeEmptyProd" );
				app.Do( "type SortChangeEmptyProductProductNumber 100002" );
				app.Do( "click SortChangeEmptyProductOK" );
				ScanAndComplete( app, "CYL00136" );
				app.Do( "back" );

				app.Do( "click btScrapContainer" );
				app.Do( "check ScrapContainerEnterReasonFaultyRadio" );
				app.Do( "click ScrapContainerEnterReasonOk" );
				ScanAndComplete( app, "CYL00137" );
				app.Do( "back" );

				// a full ice bin's content is scrapped with its amount as it is, not rounded
				app.Sap.First( "ICEBINDATA", "CONTAINERID", "000000400001" )["ACTUALAMOUNT"] = "12.5";
				app.Do( "click btScrapContainer" );
				app.Do( "check ScrapContainerEnterReasonFaultyRadio" );
				app.Do( "click ScrapContainerEnterReasonOk" );
				// The scanned list shows the stored amount 12.5 unchanged, so this assert fails if
				// the amount is rounded to 12 or 13.
				Assert.Contains( "productlist_item_quantity_actual=\"12.5\"", app.Do( "scan ICE00001" ) );
				app.Do( "click SortScanContainersMovement" );
				app.Do( "back" );

				app.Do( "click btRededicateProduct" );
				app.Do( "type RededicEnterProductNewProduct 100003" );
				app.Do( "click RededicEnterProductOk" );
				ScanAndComplete( app, "CYL00138" );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "back" ) );

				// All results are checked only after every movement has run, against the stub
				// tables that this one run has written to; CYL00133 is checked both for its stock
				// type and for a movement carrying the new order number.
				Assert.Contains( app.Sap["MOVEMENT"], m => m.Is( "BARCODE", "CYL00130" ) && m.Is( "MOVEMENTTYPE", "05" ) && m.Is( "MOVE_TYPE", "101" ) );
				Assert.Equal( "3", Container( app, "CYL00131" )["STOCKTYPE"] );
				Assert.Equal( "4", Container( app, "CYL00132" )["STOCKTYPE"] );
				Assert.Equal( "1", Container( app, "CYL00133" )["STOCKTYPE"] );
				Assert.Contains( app.Sap["MOVEMENT"], m => m.Is( "BARCODE", "CYL00133" ) && m.Is( "ORDERNUMBER", "12346" ) );
				Assert.Equal( "0100", Container( app, "CYL00134" )["PLANT"] );
				Assert.Equal( "4", Container( app, "CYL00134" )["STOCKTYPE"] );
				Assert.Equal( "0004", Container( app, "CYL00135" )["STORAGELOC"] );
				Assert.Equal( "100001", Container( app, "CYL00136" )["MATNR_FULL"] );
				Assert.Equal( "X", Container( app, "CYL00137" )["DELETIONFLAG"] );
				Assert.Equal( "100003", Container( app, "CYL00138" )["MATNR_FULL"] );
			}
		}

		[Fact]
		public void SortingAreaBooksFullsAndEmptiesOnDeliveries()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity SortAreaEnterBookingDateActivity", app.Do( "click btSortingArea" ) );
				app.Do( "click SortAreaEnterBookingDateOk" );
				// Empties are scanned first; checking the fulls label makes the next scan count as
				// a full, and that full asks for an order reason before it joins the list.
				Assert.Contains( "tv_container_barcode=\"CYL00141\"", app.Do( "scan CYL00141" ) );
				app.Do( "check SortAreaScanContainerFullsLabel" );
				Assert.Contains( "title=\"Order reason\"", app.Do( "scan CYL00140" ) );
				Assert.Contains( "tv_container_barcode=\"CYL00140\"", app.Do( "dialog OK" ) );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click SortAreaScanContainerComplete" ) );

				// One delivery for the empties and one for the full should exist for this ship-to
				// party; sorting the types makes the check independent of the order in which they
				// were created.
				Assert.Equal( new[] { "01", "02" }, app.Sap["DELIVERY"].Where( d => d.Is( "SHIPTO_PARTY", "0000100003" ) ).Select( d => d["DELIVERY_TYPE"] ).OrderBy( t => t ) );
				Row empty = Container( app, "CYL00141" );
				Assert.Equal( "", empty["CUSTOMERNUMBER"] );
				Assert.Equal( "", empty["LOCKTYPE"] );
			}
		}

		[Fact]
		public void ReturnPlantShowsWhereTheContainerCameBack()
		{
			using( var app = JobRun.LoggedIn() )
			{
				app.Do( "click btContainerReturnPlant" );
				Assert.Contains( "tv_container_barcode=\"CYL00142\" tv_return_plant=\"0200\"", app.Do( "scan CYL00142" ) );
				// A container with no known return plant shows a question mark in place of the
				// plant.
				Assert.Contains( "tv_container_barcode=\"CYL00143\" tv_return_plant=\"?\"", app.Do( "scan CYL00143" ) );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click ReturnPlantScanContainerComplete" ) );
			}
		}
	}
}
