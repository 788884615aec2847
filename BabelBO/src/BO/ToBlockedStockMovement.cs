/*
 * Goods movement that reposts containers from stock type 1 to stock type 3 within the same plant
 * and storage location, using the ToBlocked constant as move type.
 */
using System;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.BO {
    internal class ToBlockedStockMovement : AGoodsMovement {

        protected override void PopulateNewItem(GMItem item) {
        	// An item without a storage location defaults to 0001 before that value is copied into
        	// MoveStoreLoc.
        	if (item.StorageLocation == null || item.StorageLocation.Equals(string.Empty)) {
				item.StorageLocation = "0001";
        	}
            item.Plant = session.Plant.Werks;
			item.MovePlant = session.Plant.Werks;
			item.MoveStoreLoc = item.StorageLocation;
			item.MoveType = Number;
			item.StockType = "3";	
            // Items tied to a sales order get special stock E.
            if (!item.SalesOrder.Equals(string.Empty)) {
                item.SpecStock = "E";
            }
        }

		public override string Number {
			get { return ToBlocked; }
			set {}
		}

		public override gmAllowsError AllowsContainer(IContainer container) {
		   	if (!container.StockType.Equals("1")) {
		    	return gmAllowsError.stocktype;
		    }
		    return gmAllowsError.none;
		}
    }
}
