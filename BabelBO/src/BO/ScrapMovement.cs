/*
 * Builds a goods movement whose movement type and stock type are fixed at construction and stamped
 * onto every new item. Add first sends ice bins to AddIcebin when the movement type equals
 * GoodsReceipt. Every other container joins the first existing item that accepts it; if none does,
 * a new item is built from the container's material, batch, order and storage location. Full ice
 * bins also book their content as an untracked mass product. AllowsContainer decides admission
 * unless allowAllContainers is set.
 */
namespace Vallalor.Babel.BO {
	using System;
	using System.Resources;
	
	using Vallalor.Babel.BO;
	using Vallalor.Babel.Util;
	
	
	/// <summary>
	/// Goods movement with a configurable movement type and stock type.
	/// </summary>
	internal class ScrapMovement : AGoodsMovement {
		private string moveType;
		private string stockType;
		/// <summary>
		/// When true, AllowsContainer admits every container without the batch or empty checks.
		/// </summary>
		private bool allowAllContainers;

		public ScrapMovement(string moveType, string stockType, bool allowAllContainers) : base() {
			this.moveType = moveType;
			this.stockType = stockType;
			this.allowAllContainers = allowAllContainers;
		}
		
		/// <summary>
		/// See Base Class. Overrides method to fill in object specific properties.
		/// </summary>
		/// <param name="item"></param>
		protected override void PopulateNewItem(GMItem item) {
			// Source and target plant are both the session plant, so the movement stays within one
			// plant.
			item.Plant = this.session.Plant.Werks;
			item.MovePlant = this.session.Plant.Werks;			
			// An empty or null storage location defaults to "0001"; the target storage location
			// then copies it, so source and target always match.
			if(item.StorageLocation==null || item.StorageLocation.Equals(string.Empty)) {
				item.StorageLocation = "0001";
			}		
			item.MoveStoreLoc = item.StorageLocation;
			item.MoveType = this.moveType;
			item.StockType = this.stockType;
		}

		/// <summary>
		/// See Base Class
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		public override gmAllowsError AllowsContainer(IContainer container) {
			if(this.allowAllContainers) {
				return gmAllowsError.none;
			}
			// Checks run in order: a non-batchable container gives notFillable before emptiness is
			// looked at, and an empty batchable one gives status.
			if(!(container is IBatchable)) {
				return gmAllowsError.notFillable;
			}
            if (container.IsEmpty)
            {
				return gmAllowsError.status;
			}
			return gmAllowsError.none;
		}
		
		/// <summary>
		/// Accessor to Number- Property
		/// </summary>
		public override string Number {
			get { return this.moveType; }
			// Number only reflects the movement type passed to the constructor; assigning it
			// always throws.
			set {throw new Exception("The method or operation is not implemented.");}
		}
		
		public string StockType {
			get {return this.stockType;}
		}

        public override void Add(IContainer container) {

            // Such ice bins are handled entirely by AddIcebin and the method returns, so they skip
            // both item grouping and the content booking below.
            if (container is IceBin && moveType.Equals(GoodsReceipt)) {
                this.AddIcebin(container as IceBin);
                return;
            }

            // A container goes into at most one item, the first whose Accepts returns true.
            bool added = false;
            foreach (GMItem gmItem in this.Items) {
                if (gmItem.Accepts(container)) {
                    gmItem.AddPickedContainer(container);
                    added = true;
                    break;
                }
            }
            if (!added) {
                // Only cylinders and bundles carry a batch here; any other container type gets an
                // empty batch.
                string cBatch = string.Empty;
                if (container is Cylinder) {
                    cBatch = ((Cylinder)container).BatchNumber;
                }
                else if (container is Bundle) {
                    cBatch = ((Bundle)container).BatchNumber;
                }
                // The material depends on fill state, for example a full container uses MatNrFull
                // and an empty one MatNrEmpty.
                GMItem item = new GMItem(this.GetNextItemNumber(), container.IsFull ? container.MatNrFull : container.MatNrEmpty, container.IsFull, cBatch, container.AufNr, container.PosNr, container.StorageLoc);
                this.PopulateNewItem(item);
                // This runs after PopulateNewItem, so for ice bins "1" replaces the stock type
                // passed to the constructor.
                if (container is IceBin) {
                    item.StockType = "1";
                }
                item.AddPickedContainer(container);
                this.Items.Add(item);
            }
            // Runs whether the ice bin joined an existing item or a new one; the content is booked
            // under the ice bin's batch number.
            if (container is IceBin && container.IsFull) {
                IceBin icb = container as IceBin;
                MassProduct mProduct = new MassProduct(Vallalor.Babel.Session.BabelSession.Instance.GetProduct(icb.ContentMatNr));
                // The actual amount is booked as is, without rounding.
                mProduct.Quantity = icb.ActualAmount;
                mProduct.Unit = icb.AmountUnit;
                this.AddUntracked(mProduct, icb.BatchNumber);
            }
        }


		public bool AllowAllContainers {
			get {return this.allowAllContainers;}
		}
	}
}
