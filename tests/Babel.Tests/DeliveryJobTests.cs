/*
 * Drives the app through its online delivery screens and then checks the SAP tables and the
 * printer output. Each test logs in through OnlineDelivery, which adds user parameters, pairs the
 * printer and opens the delivery number screen. Do sends one command (type, click, scan, select,
 * dialog or draw) and returns text that the asserts search for the current activity, dialog texts
 * and view contents. Delivery numbering starts over in each run, so the first delivery a test
 * creates is 0080000101 and a second one is 0080000102.
 */
using System.IO;
using System.Linq;
using Vallalor.Babel.Stubs.SapServer;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Online delivery from the menu's online delivery button, with the delivery note printed on the
	/// user's printer (a Zebra RW420 paired over Bluetooth) and the e-signature.
	/// </summary>
	public class DeliveryJobTests
	{
		/// <summary>
		/// The same name is used in the prefBtPrinter preference, in the pairing file, and as the
		/// key that Printed reads the sent output under.
		/// </summary>
		private const string Printer = "printer-rw420";

		/// <summary>Logs in with the user's printer and layout paired and the given user parameters active, and opens online delivery.</summary>
		private static AppRun OnlineDelivery( params string[] parameters )
		{
			// The printer type and the print layout are set to the same value, and the Bluetooth
			// printer is set to Printer.
			var app = new AppRun( "prefPrinterType=ZEBRA_RW420", "prefPrintLayout=ZEBRA_RW420", "prefBtPrinter=" + Printer );
			foreach( string parameter in parameters )
				app.Sap["USER_PARAMETER"].Add( new Row( "USERID", "BABEL", "COMPANYCODE", "1000", "PARAMETERNAME", parameter, "PARAMETERVALUE", "X" ) );
			Directory.CreateDirectory( Path.Combine( app.DeviceFolder, "bluetooth" ) );
			// The pairing file lists paired printer names one per line, and here it holds only
			// Printer.
			File.WriteAllText( Path.Combine( app.DeviceFolder, "bluetooth", "paired.txt" ), Printer + "\n" );
			app.Do( "type editTextUser BABEL" );
			app.Do( "type editTextPasswd babel" );
			app.Do( "click buttonOk" );
			// Logging in as BABEL with password babel reaches the menu, and its online delivery
			// button must open the delivery number screen.
			Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "click btOnlineDelivery" ) );
			return app;
		}

		[Fact]
		public void AnOpenDeliveryIsDeliveredPrintedAndBooked()
		{
			using( var app = OnlineDelivery() )
			{
				app.Do( "type DeliveryEnterDeliveryNumberDeliveryNumber 80000010" );
				// Delivery 80000010 carries a call-before-delivery note, which is shown as a
				// dialog before the main screen opens.
				Assert.Contains( "Call before delivery", app.Do( "click DeliveryEnterDeliveryNumberOk" ) );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "dialog OK" ) );

				app.Do( "click DeliveryMainDeliver" );
				app.Do( "scan CYL00250" );
				// The scanned quantity counts the barcodes scanned on this screen, so two scans
				// show 2.
				Assert.Contains( "ScannedQuantityValueLabel TextView \"2\"", app.Do( "scan CYL00251" ) );
				app.Do( "click DeliveryDeliverContainersSave" );
				app.Do( "click DeliveryMainReturn" );
				app.Do( "scan CYL00254" );
				Assert.Contains( "ScannedQuantityValueLabel TextView \"2\"", app.Do( "scan CYL00255" ) );
				app.Do( "click DeliveryEmptyContainersSave" );

				// Printing first asks for a language, and Print then returns to the main screen.
				Assert.Contains( "activity DeliverySelectPrintLanguageActivity", app.Do( "click DeliveryMainPrintNote" ) );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliverySelectPrintLanguagePrint" ) );
				string note = app.Printed( Printer );
				Assert.Contains( "80000010", note );
				// The note lists the delivered barcodes and the returned barcodes, each group
				// joined by a comma and a space.
				Assert.Contains( "CYL00250, CYL00251", note );
				Assert.Contains( "CYL00254, CYL00255", note );

				Assert.Contains( "Complete delivery?", app.Do( "click DeliveryMainFinishDelivery" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog Yes" ) );
				foreach( string full in new[] { "CYL00250", "CYL00251" } )
					Assert.Equal( "0000100001", app.Sap["CONTAINDATA"].Single( r => r["BARCODE"] == full )["CUSTOMERNUMBER"] );
				foreach( string empty in new[] { "CYL00254", "CYL00255" } )
					Assert.Equal( string.Empty, app.Sap["CONTAINDATA"].Single( r => r["BARCODE"] == empty )["CUSTOMERNUMBER"] );
			}
		}

		/// <summary>Container services that the user declines at completion are neither charged nor cleared in SAP.</summary>
		[Fact]
		public void DeclinedContainerServicesStayOpen()
		{
			using( var app = OnlineDelivery( "ALLOW_CSERVICE_IN_DELIVERY" ) )
			{
				// An uncleared container service for the empty CYL00254, added after login and
				// before the delivery is opened.
				app.Sap["CSERVICE"].Add( new Row( "CONTAINERID", "000000100254", "BARCODE", "CYL00254", "SERVICE_MATNR", "700001", "CONT_MATNR", "100002", "CYLNUM", "1", "CLEARED", "" ) );
				app.Do( "type DeliveryEnterDeliveryNumberDeliveryNumber 80000010" );
				app.Do( "click DeliveryEnterDeliveryNumberOk" );
				app.Do( "dialog OK" );
				app.Do( "click DeliveryMainReturn" );
				app.Do( "scan CYL00254" );
				app.Do( "click DeliveryEmptyContainersSave" );
				app.Do( "click DeliveryMainFinishDelivery" );
				// With the parameter active and an open service, confirming completion asks about
				// container services, and No completes the delivery without them.
				Assert.Contains( "Add the container services to the delivery?", app.Do( "dialog Yes" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog No" ) );
				// The declined service row still has CLEARED empty, so nothing was cleared.
				Assert.Equal( string.Empty, app.Sap.First( "CSERVICE", "BARCODE", "CYL00254" )["CLEARED"] );
			}
		}

		/// <summary>Delivers one scanned container on the delivery just opened and completes it.</summary>
		private static string DeliverAndComplete( AppRun app, string barcode )
		{
			app.Do( "click DeliveryMainDeliver" );
			Assert.Contains( "ScannedQuantityValueLabel TextView \"1\"", app.Do( "scan " + barcode ) );
			app.Do( "click DeliveryDeliverContainersSave" );
			Assert.Contains( "Complete delivery?", app.Do( "click DeliveryMainFinishDelivery" ) );
			// Returns the text shown after confirming. That text is a created-delivery dialog when
			// the delivery gets a number, and the delivery number screen otherwise.
			return app.Do( "dialog Yes" );
		}

		[Fact]
		public void DeliveriesAreCreatedForACustomerACostCentreAProductionOrderAndFromStock()
		{
			using( var app = OnlineDelivery() )
			{
				app.Do( "click DeliveryEnterDeliveryNumberNewDelivery" );
				app.Do( "type DeliveryCreateDeliveryCustomerNumber 100001" );
				Assert.Contains( "Hospital St. Mary", app.Do( "click DeliveryCreateDeliveryOk" ) );
				// The customer delivery gets number 0080000101, and its container gets customer
				// 100001 padded to ten digits, 0000100001.
				Assert.Contains( "Delivery 0080000101 created.", DeliverAndComplete( app, "CYL00250" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog OK" ) );
				Assert.Equal( "0000100001", app.Sap["CONTAINDATA"].Single( r => r["BARCODE"] == "CYL00250" )["CUSTOMERNUMBER"] );

				app.Do( "click DeliveryEnterDeliveryNumberNewDeliveryOnCostcenter" );
				app.Do( "type DeliveryCreateDeliveryOnCostcenterCostcenter 4711" );
				// Deliveries on a cost centre or a production order open the main screen directly
				// and complete without a created message.
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliveryCreateDeliveryOnCostcenterOk" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", DeliverAndComplete( app, "CYL00251" ) );
				// The cost centre delivery is booked as movement type 02 with move type 201, and
				// the department id ends with the cost centre 4711.
				Assert.Contains( app.Sap["MOVEMENT"], r => r["BARCODE"] == "CYL00251" && r["MOVEMENTTYPE"] == "02" && r["MOVE_TYPE"] == "201" && r["CUSTDEPTID"].EndsWith( "4711" ) );

				app.Do( "click DeliveryEnterDeliveryNumberNewDeliveryOnProductionOrder" );
				app.Do( "type DeliveryCreateDeliveryOnProductionOrderProductionOrder 1000001" );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliveryCreateDeliveryOnProductionOrderOk" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", DeliverAndComplete( app, "CYL00252" ) );
				// The production order delivery is booked with move type 261.
				Assert.Contains( app.Sap["MOVEMENT"], r => r["BARCODE"] == "CYL00252" && r["MOVEMENTTYPE"] == "02" && r["MOVE_TYPE"] == "261" );

				app.Do( "click DeliveryEnterDeliveryNumberNewDeliveryStock" );
				app.Do( "select DeliveryCreateDeliveryStockReceivingPlantList 0200 - Depot North" );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliveryCreateDeliveryStockOk" ) );
				// The stock delivery is the second numbered delivery in this run, 0080000102. It
				// has delivery type 03 and is shipped to the receiving plant 0200.
				Assert.Contains( "Delivery 0080000102 created.", DeliverAndComplete( app, "CYL00253" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog OK" ) );
				Row stock = app.Sap["DELIVERY"].Single( r => r["DELIVERY_NUMBER"] == "0080000102" );
				Assert.Equal( "03", stock["DELIVERY_TYPE"] );
				Assert.Equal( "0200", stock["SHIPTO_PARTY"] );
			}
		}

		[Fact]
		public void AClaimTakesClaimDataThenTheClaimedContainers()
		{
			using( var app = OnlineDelivery() )
			{
				app.Do( "click DeliveryEnterDeliveryNumberNewDelivery" );
				app.Do( "type DeliveryCreateDeliveryCustomerNumber 100001" );
				// Choosing Claim as the sales document type puts the claim data screen before the
				// main screen.
				app.Do( "select DeliveryCreateDeliverySalesDocumentType Claim" );
				Assert.Contains( "activity DeliveryEnterClaimDataActivity", app.Do( "click DeliveryCreateDeliveryOk" ) );
				app.Do( "select DeliveryEnterClaimDataOrderReasons Damaged cylinder" );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliveryEnterClaimDataOk" ) );
				Assert.Contains( "activity DeliveryClaimedContainersActivity", app.Do( "click DeliveryMainClaim" ) );
				// One scan gives one row in the claimed list.
				Assert.Contains( "RecyclerView 1 rows", app.Do( "scan CYL00256" ) );
				app.Do( "click DeliveryClaimedContainersSave" );
				Assert.Contains( "Complete delivery?", app.Do( "click DeliveryMainFinishDelivery" ) );
				Assert.Contains( "Delivery 0080000101 created.", app.Do( "dialog Yes" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog OK" ) );

				Row claim = app.Sap["DELIVERY"].Single( r => r["DELIVERY_NUMBER"] == "0080000101" );
				// The reason Damaged cylinder is stored as code 002, and the claimed container
				// gets no customer number.
				Assert.Equal( "002", claim["ORDER_REASON"] );
				Assert.Equal( string.Empty, app.Sap["CONTAINDATA"].Single( r => r["BARCODE"] == "CYL00256" )["CUSTOMERNUMBER"] );
			}
		}

		[Fact]
		public void ExtraServicesAndHeaderTextGoOnTheNoteInThePrintLanguageAndTheNoteIsSigned()
		{
			using( var app = OnlineDelivery() )
			{
				app.Do( "click DeliveryEnterDeliveryNumberNewDelivery" );
				app.Do( "type DeliveryCreateDeliveryCustomerNumber 100001" );
				app.Do( "click DeliveryCreateDeliveryOk" );
				app.Do( "click DeliveryMainDeliver" );
				app.Do( "scan CYL00250" );
				app.Do( "click DeliveryDeliverContainersSave" );

				// The extra services list offers the inspection service. OK then asks for a
				// quantity, and Add puts one row in the list.
				Assert.Contains( "Cylinder inspection service", app.Do( "click DeliveryMainExtraServices" ) );
				Assert.Contains( "activity GlEnterQuantityActivity", app.Do( "click DeliveryExtraServicesOk" ) );
				app.Do( "type GlEnterQuantityQuantity 2" );
				Assert.Contains( "RecyclerView 1 rows", app.Do( "click GlEnterQuantityAdd" ) );
				app.Do( "click DeliveryExtraServicesSave" );

				// The header text screen shows the delivery's existing text, and the text typed
				// here ends up in HEADER_TEXT on completion.
				Assert.Contains( "Deliver to ramp 3", app.Do( "click DeliveryMainHeaderText" ) );
				app.Do( "type DeliveryEnterHeaderTextHeader Ring twice" );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliveryEnterHeaderTextOk" ) );

				app.Do( "click DeliveryMainPrintNote" );
				// With DE selected the note prints German texts, and the service line holds
				// material 700001, its German name and quantity 2 in fixed columns.
				app.Do( "select DeliverySelectPrintLanguageLanguage DE" );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "click DeliverySelectPrintLanguagePrint" ) );
				string note = app.Printed( Printer );
				Assert.Contains( "Sauerstoff 50L Flasche", note );
				Assert.Contains( "700001     Flaschenpruefung Service                        2", note );

				app.Do( "click DeliveryMainPrintNote" );
				app.Do( "type DeliverySelectPrintLanguageSignerName John Smith" );
				// After a signer name is entered, the e-signature button opens the signature
				// screen.
				Assert.Contains( "activity DeliveryESignActivity", app.Do( "click DeliverySelectPrintLanguageESign" ) );
				Assert.DoesNotContain( "\nnote ", app.Do( "draw deliveryESignSignatureView 20,30 60,90 120,40 200,100" ) );
				Assert.Contains( "Complete e-signature?", app.Do( "click DeliveryESignComplete" ) );
				Assert.Contains( "activity DeliveryMainActivity", app.Do( "dialog Yes" ) );

				app.Do( "click DeliveryMainFinishDelivery" );
				Assert.Contains( "Delivery 0080000101 created.", app.Do( "dialog Yes" ) );
				// Completion writes the header text, and it writes the extra service as a delivery
				// item for material 700001.
				Assert.Contains( app.Sap["HEADER_TEXT"], r => r["DELIVERY_NUMBER"] == "0080000101" && r["LINE_TEXT"].Contains( "Ring twice" ) );
				Assert.Contains( app.Sap["DELIVERYITEM"], r => r["DELIVERY_NUMBER"] == "0080000101" && r["MATNR"] == "700001" );
				// The signed note reaches SAP as a JPEG image once the message is confirmed.
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog OK" ) );
				// The SIGNATURE column holds base64, and the first two decoded bytes, FF D8, are
				// the JPEG start-of-image marker.
				byte[] signed = System.Convert.FromBase64String( app.Sap["ESIGN"].Single( r => r["DELIVERY_NUMBER"] == "0080000101" )["SIGNATURE"] );
				Assert.Equal( new byte[] { 0xFF, 0xD8 }, signed.Take( 2 ).ToArray() );
			}
		}

		[Fact]
		public void ADeliveryNumberSapDoesNotKnowIsRefused()
		{
			using( var app = OnlineDelivery() )
			{
				app.Do( "type DeliveryEnterDeliveryNumberDeliveryNumber 80009999" );
				// An unknown delivery number shows a not-found dialog, and the app stays on the
				// number screen.
				Assert.Contains( "Delivery 80009999 not found", app.Do( "click DeliveryEnterDeliveryNumberOk" ) );
				Assert.Contains( "activity DeliveryEnterDeliveryNumberActivity", app.Do( "dialog OK" ) );
			}
		}
	}
}
