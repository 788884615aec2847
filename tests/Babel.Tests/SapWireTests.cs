using System;
using Vallalor.Babel.SapWas;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// The client's text protocol (SapHttpClientProtocol under RfcService) against a fixed reply from
	/// the 127.0.0.1 endpoint, called as the reduce-content job calls it.
	/// </summary>
	[Collection( "core" )]
	public class SapWireTests
	{
		private readonly CoreHost host;

		public SapWireTests( CoreHost host )
		{
			this.host = host;
		}

		/// <summary>One structure line: every field followed by the delimiter, then a bare CR.</summary>
		private static string Row( params string[] fields )
		{
			return string.Join( "°", fields ) + "°\r";
		}

		/// <summary>ZMCT_S_GM_ITEM_SOAP in wire order (names sorted, '_' before letters).</summary>
		private static string ItemRow( string quantity, string salesOrderItem, string salesOrder )
		{
			// BATCH CONTAINERSTATUS CORRESPONDING_MATNR COSTCENTER ENTRY_QNT ENTRY_UOM GL_ACCOUNT ITEM_NUMBER
			// MATERIAL MOVE_MAT MOVE_PLANT MOVE_STLOC MOVE_TYPE ORDERID PLANT S_ORD_ITEM SALES_ORD SPEC_STOCK
			// STCK_TYPE STGE_LOC UPDATEFLAG VENDOR
			return Row( "", "", "", "", quantity, "ST", "", "", "GAS1", "", "", "", "", "", "P100", salesOrderItem, salesOrder, "", "", "", "", "" );
		}

		private string CallReduceContent( out ZMCT_S_GM_ITEM_SOAP[] items, out BAPIRET2[] messages )
		{
			RfcService rfc = new RfcService();
			rfc.Url = host.Url + "DE";
			items = new[] { new ZMCT_S_GM_ITEM_SOAP { MATERIAL = "GAS1", ENTRY_QNT = 2, ENTRY_UOM = "ST", PLANT = "P100", S_ORD_ITEM = "10", SALES_ORD = "4711" } };
			messages = new BAPIRET2[0];
			ZMCT_ICEBINDATA iceBin = new ZMCT_ICEBINDATA { CONTAINERID = "IB01", ACTUALAMOUNT = 12, FILLCOUNTER = 3 };
			return rfc.Z_MCT_SOAP_COMPLETE_REDUCE_QTY( iceBin, "551", string.Empty, "S1", ref items, ref messages );
		}

		[Fact]
		public void StructureTablesGoOutInNameOrderAndTheReplyIsReadWithGermanDecimals()
		{
			host.Reset( "^^^^PE_MATERIALDOCUMENT\r4900000815°\r^^^^PT_ITEMS\r" + ItemRow( "1.250,5", "20", "4712" ) + "^^^^PT_RETURN\r" );

			ZMCT_S_GM_ITEM_SOAP[] items;
			BAPIRET2[] messages;
			string document = CallReduceContent( out items, out messages );

			// ACTUALAMOUNT AMOUNTUNIT BATCHNUMBER BESTBEFOREDATE CLAIMLABEL CLEANDATE CONTAINERID CONTENTMATNR
			// FILLCOUNTER FILLDATE MANDT NEXTIMPDATE; the empty posting date is left out.
			Assert.Equal(
				"^!!^Z_MCT_SOAP_COMPLETE_REDUCE_QTY\r" +
				"^^^^PI_ICEBINDATA\r" + Row( "12", "", "", "", "", "", "IB01", "", "3", "", "", "" ) +
				"^^^^PI_MOVEMENTTYPE\r551°\r" +
				"^^^^PI_SESSIONID\rS1°\r" +
				"^^^^PT_ITEMS\r" + ItemRow( "2", "10", "4711" ) +
				"^^^^PT_RETURN\r" +
				"!^^!\r",
				Assert.Single( host.Requests ) );

			Assert.Equal( "4900000815", document );
			ZMCT_S_GM_ITEM_SOAP item = Assert.Single( items );
			Assert.Equal( 1250.5m, item.ENTRY_QNT );
			Assert.Equal( "20", item.S_ORD_ITEM );
			Assert.Equal( "4712", item.SALES_ORD );
			Assert.Equal( "P100", item.PLANT );
			Assert.Empty( messages );
		}

		[Fact]
		public void AReplyRowWithTheWrongColumnCountIsTakenAsAChangedInterface()
		{
			string shortRow = ItemRow( "1", "10", "4711" ).Substring( 1 );
			host.Reset( "^^^^PE_MATERIALDOCUMENT\r4900000816°\r^^^^PT_ITEMS\r" + shortRow + "^^^^PT_RETURN\r" );

			ZMCT_S_GM_ITEM_SOAP[] items;
			BAPIRET2[] messages;
			// The app is shut down; the call itself gets no results back.
			Record.Exception( () => CallReduceContent( out items, out messages ) );

			Assert.Equal( new[] { "ERROR_INTERFACE_CHANGE" }, host.Dialog.Messages );
			Assert.Equal( 1, host.Navigator.Shutdowns );
		}
	}
}
