using System.Linq;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Picking, load vehicle with the offline delivery tour, unloading check, from the login screen on the device shell.
	/// </summary>
	public class PickingJobTests
	{
		/// <summary>
		/// Barcodes picked on a delivery: each DELIVERYITEM_CON_ID row of the delivery is joined to
		/// its CONTAINDATA row by CONTAINERID and sorted, so the assertion does not depend on scan
		/// order; LINQ First throws if a container has no CONTAINDATA row.
		/// </summary>
		private static string[] Picked( AppRun app, string delivery )
		{
			return app.Sap["DELIVERYITEM_CON_ID"].Where( r => r["DELIVERY_NUMBER"] == delivery )
				.Select( r => app.Sap["CONTAINDATA"].First( c => c["CONTAINERID"] == r["CONTAINERID"] )["BARCODE"] ).OrderBy( b => b ).ToArray();
		}

		[Fact]
		public void PickADeliveryAndATour()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity PickEnterSapDocNumberActivity", app.Do( "click btPickBottles" ) );
				app.Do( "type PickEnterSapDocNumberNumber 80000020" );
				// The typed number 80000020 comes back padded to ten digits, 0080000020; tour 1003
				// below likewise shows as 0000001003.
				Assert.Contains( "PickFullContainerListDeliverableValue TextView \"0080000020\"", app.Do( "click PickEnterSapDocNumberOk" ) );
				app.Do( "scan CYL00060" );
				// nitrogen is not on the delivery
				Assert.Contains( "Container CYL00063 is not needed for document 0080000020", app.Do( "scan CYL00063" ) );
				// Declining keeps CYL00063 off the delivery, which is why it is absent from the
				// picked list checked below.
				app.Do( "dialog No" );
				Assert.Contains( "quantity_actual=\"2\"", app.Do( "scan CYL00061" ) );
				Assert.Contains( "material_number=\"100002\"", app.Do( "click PickFullContainerListEmptyContainer" ) );
				app.Do( "scan CYL00062" );
				Assert.Contains( "activity PickEnterSapDocNumberActivity", app.Do( "click PickFullContainerListComplete" ) );
				Assert.Equal( new[] { "CYL00060", "CYL00061", "CYL00062" }, Picked( app, "0080000020" ) );

				app.Do( "type PickEnterSapDocNumberNumber 1003" );
				Assert.Contains( "PickFullContainerListDeliverableValue TextView \"0000001003\"", app.Do( "click PickEnterSapDocNumberOk" ) );
				app.Do( "scan CYL00064" );
				app.Do( "scan CYL00063" );
				Assert.Contains( "activity PickEnterSapDocNumberActivity", app.Do( "click PickFullContainerListComplete" ) );
				// a tour is picked as a whole: the containers go on the shipment
				Assert.Equal( new[] { "CYL00063", "CYL00064" }, app.Sap["SHIPMENT_CONTAINER"].Where( r => r["SHIPMENT_NUMBER"] == "0000001003" ).Select( r => r["BARCODE"] ).OrderBy( b => b ).ToArray() );
				// Completing the tour leaves its shipment row with LAST_ACTION 08.
				Assert.Equal( "08", app.Sap["SHIPMENT"].First( s => s["SHIPMENT_NUMBER"] == "0000001003" )["LAST_ACTION"] );
			}
		}

		[Fact]
		public void LoadATourDeliverItOfflineAndSyncBack()
		{
			using( var app = JobRun.LoggedIn() )
			{
				app.Do( "click btLoadVehicle" );
				app.Do( "type LoadEnterSapDocNumberNumber 1001" );
				Assert.Contains( "\"80000023\"", app.Do( "click LoadEnterSapDocNumberAdd" ) );
				Assert.Contains( "activity DeliveryStartPerformanceDataActivity", app.Do( "click LoadEnterSapDocNumberOk" ) );
				Assert.Equal( "03", app.Sap["DELIVERY"].First( d => d["DELIVERY_NUMBER"] == "0080000023" )["STATUS"] );

				// on the road: the tour runs from the ticket on the device, SAP cannot be reached
				app.SapReachable( false );
				// Snapshot of answered requests; comparing against it after the offline steps
				// proves none of them reached SAP.
				int requests = app.SapRequests;
				app.Do( "type distance_text_edit 1000" );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "click ok_btn" ) );
				app.Do( "type DeliveryEnterDeliveryNumberDeliveryNumber 80000023" );
				Assert.Contains( "DeliveryMainName1 TextView \"Hospital St. Mary\"", app.Do( "click DeliveryEnterDeliveryNumberOk" ) );
				app.Do( "click DeliveryMainDeliver" );
				Assert.Contains( "quantity_actual=\"1\"", app.Do( "scan CYL00065" ) );
				app.Do( "click DeliveryDeliverContainersSave" );
				app.Do( "click DeliveryMainFinishDelivery" );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog Yes" ) );
				Assert.Contains( "activity DeliveryEndPerformanceDataActivity", app.Do( "click DeliveryEnterDeliveryNumberSync" ) );
				// With start mileage 1000 and end mileage 1042 the upload books DISTANCE 42; rest
				// time 0:45 is booked as 45 minutes.
				app.Do( "type DeliveryEndPerformanceDataDistance 1042" );
				app.Do( "type DeliveryEndPerformanceDataEndPlant 0100" );
				app.Do( "type DeliveryEndPerformanceDataRestTime 0:45" );
				Assert.Equal( requests, app.SapRequests );
				Assert.Equal( "03", app.Sap["DELIVERY"].First( d => d["DELIVERY_NUMBER"] == "0080000023" )["STATUS"] );

				// back at the plant: the upload logs in again and posts the tour
				app.SapReachable( true );
				// SAP is reachable again before this click, which triggers the upload; the
				// delivery status moves from 03 to 06 and the delivered cylinder gets the customer
				// number.
				Assert.Contains( "activity GlLoginActivity", app.Do( "click DeliveryEndPerformanceDataOk" ) );
				Assert.Equal( "06", app.Sap["DELIVERY"].First( d => d["DELIVERY_NUMBER"] == "0080000023" )["STATUS"] );
				Assert.Equal( "0000100001", app.Sap["CONTAINDATA"].First( c => c["BARCODE"] == "CYL00065" )["CUSTOMERNUMBER"] );
				// driven: end mileage less start mileage
				Assert.Equal( "42", app.Sap["SHIPMENT"].First( s => s["SHIPMENT_NUMBER"] == "0000001001" )["DISTANCE"] );
				// rest time typed as hh:mm, in minutes
				Assert.Equal( "45", app.Sap["SHIPMENT"].First( s => s["SHIPMENT_NUMBER"] == "0000001001" )["REST_PERIOD"] );
			}
		}

		[Fact]
		public void UnloadingCheckListsMissingAndExtraContainers()
		{
			using( var app = JobRun.LoggedIn() )
			{
				app.Do( "click btUnloadCheck" );
				app.Do( "type LoadEnterSapDocNumberNumber 1002" );
				Assert.Contains( "\"80000027\"", app.Do( "click LoadEnterSapDocNumberAdd" ) );
				Assert.Contains( "activity UnloadScanContainersActivity", app.Do( "click LoadEnterSapDocNumberOk" ) );
				app.Do( "scan CYL00067" );
				// the full of the tour's second delivery, under the same item number in its delivery
				app.Do( "scan CYL00072" );
				app.Do( "scan CYL00069" );
				app.Do( "dialog Yes" );
				// The expected text holds backslash-n pairs, not newlines, as the shell prints the
				// dialog text. CYL00068 was never scanned, so it is missing, while CYL00069 was
				// accepted as an extra by the Yes answer.
				Assert.Contains( "Missing fulls: \\nCYL00068\\n\\nExtra empties: \\nCYL00069", app.Do( "click UnloadScanContainersCheck" ) );
				app.Do( "dialog OK" );
				app.Do( "click UnloadScanContainersCancel" );
				Assert.Contains( "Unloading booked", app.Do( "dialog Yes" ) );
				Assert.Contains( "activity LoadEnterSapDocNumberActivity", app.Do( "dialog OK" ) );
				Assert.Single( app.Sap["UNLOADING"] );
				// One UNLOADING row was booked, and each of the three scanned barcodes has a type
				// 09 MOVEMENT row pointing at its UNLOADING_ID through SEPPROCESS.
				Assert.Equal( new[] { "CYL00067", "CYL00069", "CYL00072" }, app.Sap["MOVEMENT"].Where( m => m["MOVEMENTTYPE"] == "09" && m["SEPPROCESS"] == app.Sap["UNLOADING"][0]["UNLOADING_ID"] ).Select( m => m["BARCODE"] ).OrderBy( b => b ).ToArray() );
			}
		}
	}
}
