/*
 * Runs the master data job on the device shell for cylinders, pallets, bundles, ice bins and
 * generic containers. It covers scanning known barcodes, creating containers for unknown ones once
 * the mandatory fields pass, searching, messages, processing info and barcode changes. Each test
 * gets its app from MasterData, which logs in and opens the scan screen of one container type.
 * Tests check both the returned screen text and the rows app.Sap holds afterwards. Container
 * yields null for an unknown barcode, which proves nothing was created or that an old barcode is
 * gone.
 */
using System.Linq;
using Vallalor.Babel.Stubs.SapServer;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Master data maintenance from the menu's master data button, from the login screen on the device shell.
	/// </summary>
	public class MasterDataJobTests
	{
		/// <summary>
		/// Logs in and opens master data, then the given type button, asserting each screen so that
		/// a broken setup fails before the test's own steps. The caller owns and disposes the
		/// returned app.
		/// </summary>
		private static AppRun MasterData( string typeButton )
		{
			var app = new AppRun();
			app.Do( "type editTextUser BABEL" );
			app.Do( "type editTextPasswd babel" );
			Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click buttonOk" ) );
			Assert.Contains( "activity MdmSelectContainerTypeActivity", app.Do( "click btMasterData" ) );
			Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click " + typeButton ) );
			return app;
		}

		/// <summary>
		/// Returns the first CONTAINDATA row with this barcode, or null when there is none.
		/// </summary>
		private static Row Container( AppRun app, string barcode )
		{
			return app.Sap.First( "CONTAINDATA", "BARCODE", barcode );
		}

		[Fact]
		public void AKnownCylinderIsChangedAndTheNextScanShowsTheChange()
		{
			using( var app = MasterData( "MdmSelectContainerTypeBottles" ) )
			{
				// The stored weight 62.5 is shown first. After the change, a fresh scan must read
				// 63.5, and so must the CYLINDDATA row, which is found through the container id
				// rather than the barcode.
				Assert.Contains( "MdmShowCylinderDataWeightValue TextView \"62.5\"", app.Do( "scan CYL00001" ) );
				Assert.Contains( "activity MdmInputCylinderDataActivity", app.Do( "click MdmShowCylinderDataChangeData" ) );
				app.Do( "type MdmInputCylinderData_EditTextWeight 63.5" );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click MdmInputCylinderData_ButtonOk" ) );
				Assert.Contains( "MdmShowCylinderDataWeightValue TextView \"63.5\"", app.Do( "scan CYL00001" ) );
				Assert.Equal( 63.5m, app.Sap.First( "CYLINDDATA", "CONTAINERID", Container( app, "CYL00001" )["CONTAINERID"] ).Dec( "WEIGHT" ) );
			}
		}

		[Fact]
		public void AnUnknownBarcodeBecomesANewCylinderOnceTheMandatoryFieldsAreFilled()
		{
			using( var app = MasterData( "MdmSelectContainerTypeBottles" ) )
			{
				Assert.Contains( "activity MdmDecideSearchOrMdmActivity", app.Do( "scan NEW00001" ) );
				Assert.Contains( "activity MdmInputCylinderDataActivity", app.Do( "click btnMdmDecisionCreateNewMdm" ) );
				// OK with no field filled stops at the missing-field message, and the null row
				// proves that nothing was written.
				Assert.Contains( "Next test date is missing.", app.Do( "click MdmInputCylinderData_ButtonOk" ) );
				Assert.Null( Container( app, "NEW00001" ) );
				app.Do( "dialog OK" );
				app.Do( "type MdmInputCylinderData_EditTextImpProduct 100002" );
				// The spinner entry is chosen by its shown text, and that manufacturer name must
				// come back on the data screen. The typed ImpProduct ends up in MATNR_EMPTY.
				app.Do( "select MdmInputCylinderData_SpinnerManufacturerFactory 02 Cylinder Works" );
				app.Do( "type MdmInputCylinderData_EditTextCylNumber NEW00001" );
				app.Do( "type MdmInputCylinderData_EditTextNextImpDate 01.06.2034" );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click MdmInputCylinderData_ButtonOk" ) );
				string screen = app.Do( "scan NEW00001" );
				Assert.Contains( "activity MdmShowCylinderDataActivity", screen );
				Assert.Contains( "MdmShowCylinderDataManufacturerValue TextView \"Cylinder Works\"", screen );
				Assert.Equal( "100002", Container( app, "NEW00001" )["MATNR_EMPTY"] );
			}
		}

		[Fact]
		public void PalletBundleIceBinAndGenericContainerAreCreated()
		{
			// One app goes through four container types. Each part goes back to type selection
			// through Cancel or back and then MdmScanContainerCancel before the next type is
			// chosen.
			using( var app = MasterData( "MdmSelectContainerTypePallets" ) )
			{
				app.Do( "scan PALNEW01" );
				Assert.Contains( "activity MdmInputPalletDataActivity", app.Do( "click btnMdmDecisionCreateNewMdm" ) );
				Assert.Contains( "Maximum number of cylinders is missing.", app.Do( "click MdmInputPalletDataOk" ) );
				app.Do( "dialog OK" );
				app.Do( "type MdmInputPalletDataContainerNumber PALNEW01" );
				app.Do( "type MdmInputPalletDataMaterialNumber 200002" );
				app.Do( "type MdmInputPalletDataMaxCylinderQuantity 10" );
				app.Do( "click MdmInputPalletDataOk" );
				// Rescanning a created pallet reopens its input screen with the stored values,
				// here the maximum of 10.
				Assert.Contains( "MdmInputPalletDataMaxCylinderQuantity EditText \"10\"", app.Do( "scan PALNEW01" ) );

				app.Do( "click MdmInputPalletDataCancel" );
				app.Do( "click MdmScanContainerCancel" );
				app.Do( "click MdmSelectContainerTypeBundles" );
				app.Do( "scan BUNNEW01" );
				Assert.Contains( "activity MdmInputBundleDataActivity", app.Do( "click btnMdmDecisionCreateNewMdm" ) );
				app.Do( "type inputBundleDataProduct 300002" );
				app.Do( "type inputBundleDataNextImpDate 01.05.2033" );
				Assert.Contains( "Container number is missing.", app.Do( "click buttonInputBundleOk" ) );
				app.Do( "dialog OK" );
				// Bundling works before the container number is filled. Each cylinder scanned
				// raises the bottle count, so two scans give 2.
				Assert.Contains( "activity MdmArrangeBundleActivity", app.Do( "click buttonBundling" ) );
				app.Do( "scan CYL00006" );
				Assert.Contains( "editTextQtyBottles EditText \"2\"", app.Do( "scan CYL00008" ) );
				app.Do( "click button_finish" );
				// The number is typed after Finish returns to the bundle screen. Saving writes
				// CONCONTENT rows linking BUNNEW01 as super barcode to each cylinder as sub
				// barcode.
				app.Do( "type inputBundleContainerNumber BUNNEW01" );
				app.Do( "click buttonInputBundleOk" );
				Assert.Contains( "inputBundleContainerNumber EditText \"BUNNEW01\"", app.Do( "scan BUNNEW01" ) );
				Assert.Equal( new[] { "CYL00006", "CYL00008" }, app.Sap.Where( "CONCONTENT", "BARCODE_SUPER", "BUNNEW01" ).Select( r => r["BARCODE_SUB"] ).OrderBy( b => b ).ToArray() );

				app.Do( "back" );
				app.Do( "click MdmScanContainerCancel" );
				app.Do( "click MdmSelectContainerTypeDryIceBoxes" );
				app.Do( "scan ICENEW01" );
				Assert.Contains( "activity MdmInputIcebinDataActivity", app.Do( "click btnMdmDecisionCreateNewMdm" ) );
				app.Do( "type MdmInputIcebinControl_txtBox_productNumb 400002" );
				app.Do( "type MdmInputIcebinControl_txtBox_nextImpDate 01.03.2032" );
				Assert.Contains( "Container number is missing.", app.Do( "click MdmInputIcebinDataButtonOk" ) );
				app.Do( "dialog OK" );
				app.Do( "type MdmInputIcebinControl_txtBox_containerNumb ICENEW01" );
				app.Do( "click MdmInputIcebinDataButtonOk" );
				Assert.Contains( "MdmInputIcebinControl_txtBox_nextImpDate EditText \"01.03.2032\"", app.Do( "scan ICENEW01" ) );

				app.Do( "back" );
				app.Do( "click MdmScanContainerCancel" );
				app.Do( "click MdmSelectContainerTypeGenericContainer" );
				app.Do( "scan GENNEW01" );
				Assert.Contains( "activity MdmInputGenericDataActivity", app.Do( "click btnMdmDecisionCreateNewMdm" ) );
				Assert.Contains( "Container number is missing.", app.Do( "click MdmInputGenericData_ButtonOk" ) );
				app.Do( "dialog OK" );
				app.Do( "type MdmInputGenericData_EditTextProductNo 500002" );
				app.Do( "type MdmInputGenericData_EditTextContainerNo GENNEW01" );
				app.Do( "click MdmInputGenericData_ButtonOk" );
				Assert.Contains( "activity MdmInputGenericDataActivity", app.Do( "scan GENNEW01" ) );

				// The types are read in the order pallet, bundle, ice bin, generic, so the
				// expected codes follow that order, not ascending order.
				Assert.Equal( new[] { "03", "02", "04", "05" }, new[] { "PALNEW01", "BUNNEW01", "ICENEW01", "GENNEW01" }.Select( b => Container( app, b )["CONTAINERTYPE"] ).ToArray() );
			}
		}

		[Fact]
		public void AnEmptyBarcodeSearchesAndOpensTheChosenContainer()
		{
			using( var app = MasterData( "MdmSelectContainerTypeBottles" ) )
			{
				// OK with the barcode field left empty opens the search screen instead of a
				// lookup.
				Assert.Contains( "activity MdmSearchContainerActivity", app.Do( "click MdmScanContainerOk" ) );
				app.Do( "type MdmSearchContainerManufCylNumber M-0000*" );
				string list = app.Do( "click MdmSearchContainerContinue" );
				// The typed pattern must give eight rows, and choosing row 2 must open the
				// cylinder data of CYL00003.
				Assert.Contains( "containerSearchResultRecycler RecyclerView 8 rows", list );
				string screen = app.Do( "row containerSearchResultRecycler 2" );
				Assert.Contains( "activity MdmShowCylinderDataActivity", screen );
				Assert.Contains( "MdmShowCylinderDataBarcodeValue TextView \"CYL00003\"", screen );
			}
		}

		[Fact]
		public void MessagesProcessingInfoAndANewBarcode()
		{
			using( var app = MasterData( "MdmSelectContainerTypeBottles" ) )
			{
				app.Do( "scan CYL00090" );
				// Processing info shows the last movement and the internal batch in parentheses.
				// Close returns to the cylinder data.
				string info = app.Do( "click MdmShowCylinderDataWorkInfo" );
				Assert.Contains( "MdmShowProcessingInfoLastMvtValueLabel TextView \"Fill\"", info );
				Assert.Contains( "MdmShowProcessingInfoInternalBatchLabel TextView \"(IB0090)\"", info );
				Assert.Contains( "activity MdmShowCylinderDataActivity", app.Do( "click MdmShowProcessingInfoClose" ) );

				Assert.Contains( "activity MdmContainerMessagesActivity", app.Do( "click MdmShowCylinderDataMaintainMessage" ) );
				// The message is checked only after leaving and rescanning, where the delete
				// spinner lists it with the I - prefix.
				app.Do( "type txtMdmContainerMessagesFreetextmessage Dent near the valve" );
				app.Do( "click btnMdmContainerMessagesFreetextmessage" );
				app.Do( "back" );
				app.Do( "click MdmShowCylinderDataOk" );
				app.Do( "scan CYL00090" );
				Assert.Contains( "spMdmContainerMessagesDelete Spinner \"I - Dent near the valve\"", app.Do( "click MdmShowCylinderDataMaintainMessage" ) );
				app.Do( "back" );

				Assert.Contains( "activity MdmChangeBarcodeActivity", app.Do( "click MdmShowCylinderDataChangeBarcode" ) );
				// Scanning the new barcode on the change screen moves the container to it. The row
				// under CYL00091 must carry container id 000000100090, and no row may remain under
				// CYL00090.
				Assert.Contains( "MdmShowCylinderDataBarcodeValue TextView \"CYL00091\"", app.Do( "scan CYL00091" ) );
				Assert.Equal( "000000100090", Container( app, "CYL00091" )["CONTAINERID"] );
				Assert.Null( Container( app, "CYL00090" ) );
			}
		}
	}
}
