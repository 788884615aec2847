/*
 * Goods movement that sends ice bins to AddIcebin and other containers to the base Add. It fills
 * each new movement item with fixed values: plant and target plant from the session plant, a
 * target storage location equal to the source, the constructor's movement type and material,
 * container status "02" and stock type "1".
 */
using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO {
    class OutOfQualityStockMovement : AGoodsMovement {

        string moveType;
        string moveMat;

        public OutOfQualityStockMovement(string moveType) {
            this.moveType = moveType;
            this.moveMat = string.Empty;
        }

        public OutOfQualityStockMovement(string moveType, string moveMat) {
            this.moveType = moveType;
            this.moveMat = moveMat;
        }

        public override void Add(IContainer container) {
            if (container is IceBin) {
                AddIcebin(container as IceBin);
            } else {
			    base.Add(container);
            }
        }

        protected override void PopulateNewItem(GMItem item) {
            item.Plant = session.Plant.Werks;
            item.MovePlant = session.Plant.Werks;
            // An empty or missing storage location defaults to "0001" before it is copied to the
            // target, so source and target always match.
            if (item.StorageLocation == null || item.StorageLocation.Equals(string.Empty)) {
                item.StorageLocation = "0001";
            }
            item.MoveStoreLoc = item.StorageLocation;
			item.MoveType = moveType;
			item.MoveMatNr = moveMat;
            item.ContainerStatus = "02";
            item.StockType = "1";
        }

        public override gmAllowsError AllowsContainer(IContainer container) {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string Number {
            get {
                throw new Exception("The method or operation is not implemented.");
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }
    }
}
