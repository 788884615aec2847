/*
 * Drives the logged-in device shell through the inventory, container services, container list,
 * batch label reprint and reduce content jobs. Each step feeds a click, type, scan or dialog
 * command to app.Do and checks the screen text it returns. Afterwards the test reads the rows held
 * by app.Sap to confirm what the job wrote. Every test starts from JobRun.LoggedIn on the menu and
 * disposes the app when it ends.
 */
using System.Linq;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Inventory, container services, container list, reprint batch label and reduce content, from the
	/// login screen on the device shell.
	/// </summary>
	public class InventoryJobTests
	{
		/// <summary>
		/// Returns the CONTAINERID of the first CONTAINDATA row with this barcode. Count and list
		/// rows hold container ids, so expected values are built through this. Indexing a null row
		/// throws if the barcode is unknown.
		/// </summary>
		private static string ContainerId( AppRun app, string barcode )
		{
			return app.Sap.First( "CONTAINDATA", "BARCODE", barcode )["CONTAINERID"];
		}

		/// <summary>
		/// Two full cylinders and three pressure regulators (untracked, by quantity) counted and assigned; a document
		/// number SAP does not know gets the server's message.
		/// </summary>
		[Fact]
		public void InventoryCountIsAssignedInSap()
		{
			using( var app = JobRun.LoggedIn() )
			{
				// The fiscal year is not typed on this first try. The unknown number 0100000099
				// gets the server's message, and dialog OK leaves the document entry open for a
				// second number.
				Assert.Contains( "activity InventoryEnterSapDocNumberActivity", app.Do( "click btInventory" ) );
				app.Do( "type InventoryEnterSapDocNumberInventoryNumber 0100000099" );
				Assert.Contains( "Inventory 0100000099 not found.", app.Do( "click InventoryEnterSapDocNumberOk" ) );
				app.Do( "dialog OK" );
				app.Do( "type InventoryEnterSapDocNumberInventoryNumber 0100000001" );
				app.Do( "type InventoryEnterSapDocNumberFiscalYear 2025" );
				Assert.Contains( "activity InventoryScanContainerActivity", app.Do( "click InventoryEnterSapDocNumberOk" ) );
				app.Do( "scan CYL00001" );
				// The label counts the containers scanned so far, so it reads 2 after CYL00001 and
				// CYL00007.
				Assert.Contains( "InventoryScanContainerScannedQuantityValueLabel TextView \"2\"", app.Do( "scan CYL00007" ) );
				// 600001 is not counted as a container. Its scan opens quantity entry, and Add
				// with 3 returns to scanning with that quantity booked.
				Assert.Contains( "activity GlEnterQuantityActivity", app.Do( "scan 600001" ) );
				app.Do( "type GlEnterQuantityQuantity 3" );
				Assert.Contains( "activity InventoryScanContainerActivity", app.Do( "click GlEnterQuantityAdd" ) );
				// Dismissing the confirmation leads back to document entry, not to the menu.
				Assert.Contains( "dialog \"The data was sent.\"", app.Do( "click InventoryScanContainerAssign" ) );
				Assert.Contains( "activity InventoryEnterSapDocNumberActivity", app.Do( "dialog OK" ) );

				// The document must be COUNTED, and item 003 must carry the 3 entered by quantity,
				// read as a decimal through Dec.
				Assert.Equal( "COUNTED", app.Sap.First( "INVENTORY", "PHYSINVENTORY", "0100000001" )["STATUS"] );
				Assert.Equal( 3m, app.Sap.First( "INVENTORY_ITEM", "PHYSINVENTORY", "0100000001", "ITEM", "003" ).Dec( "QUANTITY" ) );
				// Only count rows with MOVEMENTSTATUS 01 are taken, sorted by container id. The
				// expected array is not sorted, so it relies on CYL00001's id sorting before
				// CYL00007's.
				var counted = app.Sap.Where( "INVENTORY_COUNT", "PHYSINVENTORY", "0100000001", "MOVEMENTSTATUS", "01" ).Select( r => r["CONTAINERID"] ).OrderBy( c => c );
				Assert.Equal( new[] { ContainerId( app, "CYL00001" ), ContainerId( app, "CYL00007" ) }, counted );
			}
		}

		/// <summary>
		/// Returns the sorted SERVICE_MATNR values of this barcode's CSERVICE rows whose CLEARED
		/// field matches the filter given. The array is empty when none match, so an equality
		/// assert proves both the wanted service and that no other is open.
		/// </summary>
		private static string[] OpenServices( AppRun app, string barcode )
		{
			return app.Sap.Where( "CSERVICE", "BARCODE", barcode, "CLEARED", "" ).Select( r => r["SERVICE_MATNR"] ).OrderBy( m => m ).ToArray();
		}

		/// <summary>
		/// The inspection service for two scanned cylinders; then on one cylinder its service replaced by a pressure
		/// regulator.
		/// </summary>
		[Fact]
		public void ContainerServicesAreAssignedInSap()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity ContainerServicesSelectServiceActivity", app.Do( "click btContainerServices" ) );
				app.Do( "type ContainerServicesSelectServiceService 700001" );
				Assert.Contains( "Cylinder inspection service", app.Do( "click ContainerServicesSelectServiceOk" ) );
				Assert.Contains( "activity ContainerServicesScanContainerActivity", app.Do( "click ContainerServicesSelectServiceContinue" ) );
				app.Do( "scan CYL00007" );
				Assert.Contains( "2 rows", app.Do( "scan CYL00008" ) );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click ContainerServicesScanContainerComplete" ) );
				Assert.Equal( new[] { "700001" }, OpenServices( app, "CYL00007" ) );
				Assert.Equal( new[] { "700001" }, OpenServices( app, "CYL00008" ) );

				app.Do( "click btContainerServices" );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click ContainerServicesSelectServiceIndividual" ) );
				Assert.Contains( "activity ContainerServicesIndividualActivity", app.Do( "scan CYL00005" ) );
				app.Do( "type ContainerServicesIndividualService 600001" );
				app.Do( "click ContainerServicesIndividualOk" );
				// Ticking row 0 and deleting leaves one row. After Complete, the only open service
				// of CYL00005 is the 600001 added.
				app.Do( "row ContainerServicesIndividualContainerList 0 checkbox" );
				Assert.Contains( "1 rows", app.Do( "click ContainerServicesIndividualDelete" ) );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click ContainerServicesIndividualComplete" ) );
				Assert.Equal( new[] { "600001" }, OpenServices( app, "CYL00005" ) );
			}
		}

		[Fact]
		public void ContainerListShowsTheNewListsBarcode()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity ContainerListScanContainerActivity", app.Do( "click btContainerList" ) );
				app.Do( "scan CYL00005" );
				app.Do( "scan CYL00007" );
				Assert.Contains( "dialog \"Container list 0000000001 created.\"", app.Do( "click ContainerListScanContainerComplete" ) );
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "dialog OK" ) );
				// Same ordering rule as the inventory count: CYL00005's id must sort before
				// CYL00007's.
				var listed = app.Sap.Where( "CONTAINER_LIST", "LISTID", "0000000001" ).Select( r => r["CONTAINERID"] ).OrderBy( c => c );
				Assert.Equal( new[] { ContainerId( app, "CYL00005" ), ContainerId( app, "CYL00007" ) }, listed );
			}
		}

		[Fact]
		public void ReprintBatchLabelIsRequestedFromSap()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click btReprintBatchLabel" ) );
				// The scan needs no further input and returns to the menu. The predicate form of
				// Assert.Contains passes if any PRINTJOB row has this kind, container id and
				// batch.
				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "scan CYL00040" ) );
				Assert.Contains( app.Sap["PRINTJOB"], r => r.Is( "KIND", "BATCHLABEL" ) && r.Is( "CONTAINERID", ContainerId( app, "CYL00040" ) ) && r.Is( "BATCHNUMBER", "B00100" ) );
			}
		}

		/// <summary>
		/// A cylinder is refused; the full ice bin of 250 KG gets 50 KG as its new content.
		/// </summary>
		[Fact]
		public void ReduceContentOfAnIceBin()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click btReduceContent" ) );
				Assert.Contains( "dialog \"Wrong container type scanned: Cylinder. Required: Ice bin.\"", app.Do( "scan CYL00040" ) );
				app.Do( "dialog OK" );
				Assert.Contains( "activity GlEnterQuantityActivity", app.Do( "scan ICE00001" ) );
				app.Do( "type GlEnterQuantityQuantity 50" );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click GlEnterQuantityAdd" ) );
				// The typed quantity becomes the new content: the bin holding 250 KG ends with
				// ACTUALAMOUNT 50, not 250 − 50 = 200.
				Assert.Equal( 50m, app.Sap.First( "ICEBINDATA", "CONTAINERID", ContainerId( app, "ICE00001" ) ).Dec( "ACTUALAMOUNT" ) );
			}
		}
	}
}
