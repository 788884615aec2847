namespace Vallalor.Babel.BO {
	using System;
	using System.Resources;
	
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Util;
	
	
	/// <summary>
	/// Goods movement of reserved containers into claimed stock.
	/// </summary>
	internal class ToClaimedStockMovement : AGoodsMovement {

		/// <summary>
		/// See Base Class. Overrides method to fill in object specific properties.
		/// </summary>
		protected override void PopulateNewItem(GMItem item) {
			// An empty storage location defaults to "0001", and the move location is set to the
			// same value.
			if(item.StorageLocation==null || item.StorageLocation.Equals(string.Empty)) {
				item.StorageLocation = "0001";
			}
			item.Plant = this.session.Plant.Werks;
			item.MovePlant = this.session.Plant.Werks;
			item.MoveStoreLoc = item.StorageLocation;
            item.MoveType = this.Number;
            // Stock type "4" marks the target stock; a sales order also sets special stock "E".
            item.StockType = "4";
			if(!item.SalesOrder.Equals(string.Empty)) {
				item.SpecStock = "E"; //Sonderbestandskennzeichen E für Vertriebsbeleg
			} 
		}
		
		/// <summary>
		/// Accessor to Number- Property
		/// </summary>
		public override string Number {
            get { return ToClaimed; }
			set {;}
		}
		
		/// <summary>
		/// See Base Class
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		public override gmAllowsError AllowsContainer(IContainer container) {
			// Only containers in stock type "1" can be moved.
			if(!container.StockType.Equals("1")) {
				return gmAllowsError.stocktype;
			} else {
				return gmAllowsError.none;
			}
		}

	}
}
