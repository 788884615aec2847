using System.Linq;
using Vallalor.Babel.Stubs.SapServer;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Analysis and packaging release, LIMS and testing, from the login screen on the device shell.
	/// </summary>
	public class QualityJobTests
	{
		private static string Result( AppRun app, string batch )
		{
			return app.Sap.First( "ANALYSIS", "BATCHNUMBER", batch )?["RESULT"];
		}

		/// <summary>
		/// Batch B00100 (QM): a value outside its limits is questioned, corrected, the batch passes. Batch B00102 (no QM
		/// values) fails and is downgraded. Batch B00101 gets its packaging release under that title.
		/// </summary>
		[Fact]
		public void AnalyseDowngradeAndReleasePackaging()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click btAnalyse" ) );
				Assert.Contains( "AnalysisBatchMainBatchNumber TextView \"B00100\"", app.Do( "scan CYL00040" ) );
				Assert.Contains( "activity AnalysisEnterValuesQmActivity", app.Do( "click AnalysisBatchMainAnalysisSuccessful" ) );
				app.Do( "type l 98.1" );
				app.Do( "row AnalysisEnterValuesQmDataGrid 1 l" );
				app.Do( "type l 4" );
				Assert.Contains( "dialog \"Value 98.1 of Purity % is out of specification", app.Do( "click AnalysisEnterValuesQmOk" ) );
				app.Do( "dialog No" );
				app.Do( "row AnalysisEnterValuesQmDataGrid 0 l" );
				app.Do( "type l 99.8" );
				Assert.Contains( "dialog \"Complete the analysis of the batch?\"", app.Do( "click AnalysisEnterValuesQmOk" ) );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "dialog Yes" ) );
				Assert.Equal( "05", Result( app, "B00100" ) );
				Assert.Equal( "99.8", app.Sap.First( "ANALYSIS_VALUE", "BATCHNUMBER", "B00100", "MSTR_CHAR", "PURITY" )["MEAN_VALUE"] );
				Assert.Equal( "X", app.Sap.First( "BATCH", "CHARG", "B00100" )["RELEASED"] );

				// the control analysis of B00100 runs from the container its analysis was made on, once
				Assert.Contains( "dialog \"Start the control analysis from container CYL00040.\"", app.Do( "scan CYL00041" ) );
				app.Do( "dialog OK" );
				app.Do( "scan CYL00040" );
				app.Do( "click AnalysisBatchMainAnalysisSuccessful" );
				app.Do( "type l 99.6" );
				app.Do( "row AnalysisEnterValuesQmDataGrid 1 l" );
				app.Do( "type l 3.0" );
				app.Do( "click AnalysisEnterValuesQmOk" );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "dialog Yes" ) );
				Assert.Equal( 2, app.Sap["ANALYSIS"].Count( a => a.Is( "BATCHNUMBER", "B00100" ) ) );
				Assert.Contains( "Batch B00100 has had its control analysis", app.Do( "scan CYL00040" ) );
				app.Do( "dialog OK" );
				Assert.Contains( "AnalysisBatchMainAnalysisNotSuccessful Button \"Analysis failed\"", app.Do( "scan CYL00044" ) );
				Assert.Contains( "activity AnalysisNotPassedActivity", app.Do( "click AnalysisBatchMainAnalysisNotSuccessful" ) );
				Assert.Contains( "activity AnalysisDowngradeActivity", app.Do( "click AnalysisNotPassedDowngrade" ) );
				Assert.Contains( "\"Nitrogen 50L cylinder\"", app.Do( "type AnalysisDowngradeProductNumber 100003" ) );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click AnalysisDowngradeOk" ) );
				Assert.Equal( "02", Result( app, "B00102" ) );
				Assert.Equal( "100003", app.Sap.First( "CONTAINDATA", "BARCODE", "CYL00044" )["MATNR_FULL"] );

				Assert.Contains( "activity GlSelectApplicationActivity", app.Do( "click MdmScanContainerCancel" ) );
				app.Do( "click btReleasePackaging" );
				Assert.Contains( "activity AnalysisBatchMainActivity \"Packaging release\"", app.Do( "scan CYL00042" ) );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "click AnalysisBatchMainAnalysisSuccessful" ) );
				Assert.Equal( "06", Result( app, "B00101" ) );
			}
		}

		/// <summary>
		/// Batch B00103 of nitrogen 5.0 is analysed container by container: both its cylinders are listed, CYL00046 is
		/// scanned off again, and the QM values complete the individual analysis of CYL00045 alone.
		/// </summary>
		[Fact]
		public void AnalyseACylinderIndividually()
		{
			using( var app = JobRun.LoggedIn() )
			{
				app.Do( "click btAnalyse" );
				string screen = app.Do( "scan CYL00045" );
				Assert.Contains( "activity AnalysisIndividualMainActivity", screen );
				Assert.Contains( "AnalysisIndividualMainQtyLabel TextView \"2\"", screen );
				app.Do( "scan CYL00046" );
				Assert.Contains( "AnalysisIndividualMainQtyLabel TextView \"1\"", app.Do( "dialog Yes" ) );
				Assert.Contains( "activity AnalysisEnterValuesQmActivity", app.Do( "click AnalysisIndividualMainAnalysisSuccessful" ) );
				app.Do( "type l 99.9995" );
				app.Do( "row AnalysisEnterValuesQmDataGrid 1 l" );
				app.Do( "type l 1.5" );
				Assert.Contains( "dialog \"Complete the analysis of the batch?\"", app.Do( "click AnalysisEnterValuesQmOk" ) );
				Assert.Contains( "activity MdmScanContainerActivity", app.Do( "dialog Yes" ) );
				Row analysis = app.Sap.First( "ANALYSIS", "BATCHNUMBER", "B00103" );
				Assert.Equal( "05", analysis["RESULT"] );
				Assert.Equal( "X", analysis["INDIVIDUAL"] );
				Assert.Equal( "CYL00045", analysis["BARCODE"] );
				Assert.Equal( "1.5", app.Sap.First( "ANALYSIS_VALUE", "BATCHNUMBER", "B00103", "MSTR_CHAR", "O2" )["MEAN_VALUE"] );
				Assert.NotNull( app.Sap.First( "MOVEMENT", "BARCODE", "CYL00045", "SEPPROCESS", "05" ) );
				Assert.Null( app.Sap.First( "MOVEMENT", "BARCODE", "CYL00046" ) );
			}
		}

		/// <summary>
		/// LIMS preparation for process order 1000004: an empty oxygen cylinder from the empty stock is moved to the
		/// order's storage location and assigned to the order.
		/// </summary>
		[Fact]
		public void PrepareContainersForALimsOrder()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity LimsEnterDataActivity", app.Do( "click btLims" ) );
				app.Do( "select LimsEnterDataOrderType Process order" );
				app.Do( "type LimsEnterDataProcessOrderNumber 1000004" );
				Assert.Contains( "activity LimsScanBarcodeActivity", app.Do( "click LimsEnterDataOk" ) );
				Assert.Contains( "Change to 0001?", app.Do( "scan CYL00004" ) );
				Assert.Contains( "0: tv_container_barcode=\"CYL00004\"", app.Do( "dialog Yes" ) );
				Assert.Contains( "activity LimsEnterDataActivity", app.Do( "click LimsScanBarcodeComplete" ) );
				Row prep = app.Sap.First( "LIMS_PREP", "CONTAINERID", "000000100004" );
				Assert.NotNull( prep );
				Assert.Equal( "0000012345", prep["ORDER_NUMBER"] );
				Assert.Equal( "0001", app.Sap.First( "CONTAINDATA", "BARCODE", "CYL00004" )["STORAGELOC"] );
				// a sales order read without its item matches no order, so the order read before is not taken again
				app.Do( "select LimsEnterDataOrderType Sales order" );
				app.Do( "type LimsEnterDataSalesOrderNumber 12345" );
				Assert.Contains( "activity LimsEnterDataActivity", app.Do( "click LimsEnterDataOk" ) );
			}
		}

		/// <summary>
		/// A test date assigned by scan; from the list of cylinders due, CYL00043 passes (new test date, moved to the
		/// warehouse) and CYL00004 is scrapped.
		/// </summary>
		[Fact]
		public void AssignTestDatePassAndScrapCylinders()
		{
			using( var app = JobRun.LoggedIn() )
			{
				Assert.Contains( "activity TestSelectActionActivity", app.Do( "click btTesting" ) );
				app.Do( "check TestSelectActionAssignTestDate" );
				app.Do( "type TestSelectActionActionDate 01.06.2035" );
				Assert.Contains( "activity TestScanContainerActivity", app.Do( "click TestSelectActionOk" ) );
				app.Do( "scan CYL00002" );
				Assert.Contains( "activity TestSelectActionActivity", app.Do( "click TestScanContainerComplete" ) );
				Assert.Equal( "01.06.2035", Cylinder( app, "000000100002" )["NEXTIMPDATE"] );

				app.Do( "check TestSelectActionAssignTestDate" );
				app.Do( "check TestSelectActionTestPassed" );
				string list = app.Do( "click TestSelectActionOk" );
				Assert.Contains( "0: label_0=\"Barcode\" value_0=\"CYL00004\"", list );
				Assert.Contains( "1: label_0=\"Barcode\" value_0=\"CYL00043\"", list );
				app.Do( "row TestContainerListItems 1" );
				Assert.Contains( "MdmShowCylinderDataBarcodeValue TextView \"CYL00043\"", app.Do( "click TestContainerListOk" ) );
				Assert.Contains( "activity MdmChangeBarcodeActivity", app.Do( "click MdmShowCylinderDataOk" ) );
				Assert.Contains( "activity TestContainerListActivity", app.Do( "scan CYL00043" ) );
				Assert.Equal( "01.06.2035", Cylinder( app, "000000100043" )["NEXTIMPDATE"] );
				Assert.Contains( "dialog \"Move the tested containers to the warehouse?\"", app.Do( "click TestContainerListCancel" ) );
				Assert.Contains( "activity TestSelectActionActivity", app.Do( "dialog Yes" ) );
				Assert.Equal( "0001", app.Sap.First( "CONTAINDATA", "BARCODE", "CYL00043" )["STORAGELOC"] );

				app.Do( "check TestSelectActionTestPassed" );
				Assert.DoesNotContain( "CYL00043", app.Do( "click TestSelectActionOk" ) );
				app.Do( "row TestContainerListItems 0" );
				app.Do( "click TestContainerListOk" );
				Assert.Contains( "activity TestContainerListActivity", app.Do( "click MdmShowCylinderDataOk" ) );
				Assert.Equal( "X", app.Sap.First( "CONTAINDATA", "BARCODE", "CYL00004" )["DELETIONFLAG"] );
			}
		}

		private static Row Cylinder( AppRun app, string containerId )
		{
			return app.Sap.First( "CYLINDDATA", "CONTAINERID", containerId );
		}
	}
}
