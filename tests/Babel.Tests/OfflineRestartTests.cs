using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// The offline ticket stored in SQLite by loading a tour (BabelPersistenceAndroid through PersistenceConnection)
	/// survives a restart of the app on the same device, and the next start runs offline on it.
	/// </summary>
	public class OfflineRestartTests
	{
		[Fact]
		public void StoredTicketMakesTheNextStartRunOffline()
		{
			using( var app = new AppRun() )
			{
				app.Do( "type editTextUser BABEL" );
				app.Do( "type editTextPasswd babel" );
				app.Do( "click buttonOk" );
				app.Do( "click btLoadVehicle" );
				app.Do( "type LoadEnterSapDocNumberNumber 1001" );
				app.Do( "click LoadEnterSapDocNumberAdd" );
				Assert.Contains( "activity DeliveryStartPerformanceDataActivity", app.Do( "click LoadEnterSapDocNumberOk" ) );

				// on the road the device is switched off and on again, out of SAP's reach
				app.SapReachable( false );
				int requests = app.SapRequests;
				// the ticket in the SQLite database of the device folder makes the start offline: no plant, no product reload
				Assert.Contains( "editTextPlant EditText \"\" gone", app.Restart() );
				app.Do( "type editTextUser BABEL" );
				app.Do( "type editTextPasswd babel" );
				// the menu goes straight on to the offline delivery of the stored tour
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity \"Offline delivery", app.Do( "click buttonOk" ) );
				app.Do( "type DeliveryEnterDeliveryNumberDeliveryNumber 80000023" );
				Assert.Contains( "DeliveryMainName1 TextView \"Hospital St. Mary\"", app.Do( "click DeliveryEnterDeliveryNumberOk" ) );
				// the customer's empty comes back on the delivery as a return
				app.Do( "click DeliveryMainReturn" );
				Assert.Contains( "productlist_item_quantity_actual=\"1\"", app.Do( "scan CYL00071" ) );
				Assert.Equal( requests, app.SapRequests );
			}
		}
	}
}
