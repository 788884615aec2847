using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Purchase order of a toll manufacturing (subcontracting) job. Its items are
    /// PurchaseOrderItems; containers picked for them are also collected in a stock correction
    /// movement that rebooks them to the material of the order.
    /// </summary>
    public class PurchaseOrder : ADeliverable
    {
        private ZMCT_S_PO_HEADER poHeader;
        private List<PurchaseOrderItem> incompleteItems = new List<PurchaseOrderItem>();
        private PurchaseOrderItem selectedItem;
        private SubcontractorStockCorrectionMovement stockCorrectionMvt = new SubcontractorStockCorrectionMovement();
        private bool picked;

        public PurchaseOrder(ZMCT_S_PO_HEADER poHeader)
        {
            this.poHeader = poHeader;
        }

        #region Header data

        public override string Number
        {
            get { return poHeader.PO_NUMBER; }
            set { poHeader.PO_NUMBER = value; }
        }

        /// <summary>
        /// Booking date of the toll manufacturing (SAP date string).
        /// </summary>
        public string Date
        {
            get { return poHeader.PO_DATE; }
            set { poHeader.PO_DATE = value; }
        }

        /// <summary>
        /// Reference document number entered with the order.
        /// </summary>
        public string RefDocNo
        {
            get { return poHeader.REF_DOC_NO; }
            set { poHeader.REF_DOC_NO = value; }
        }

        public string Vendor
        {
            get { return poHeader.VENDOR; }
        }

        public string VendorName
        {
            get { return poHeader.VENDOR_NAME; }
        }

        public string CreatedBy
        {
            get { return poHeader.CREATED_BY; }
        }

        public string ValidationStart
        {
            get { return poHeader.VALIDITY_START; }
        }

        public string ValidationEnd
        {
            get { return poHeader.VALIDITY_END; }
        }

        /// <summary>
        /// True ("X") when the vendor is a company of the group: its containers come locked to
        /// this order and are used as they are.
        /// </summary>
        public bool IsCrossCompany
        {
            get { return "X".Equals(poHeader.CROSS_COMPANY); }
        }

        public override bool IsPicked
        {
            get { return this.picked; }
            set { this.picked = value; }
        }

        /// <summary>
        /// Highest item number of the order, "0" without items.
        /// </summary>
        public override string MaxItemNumber
        {
            get
            {
                int max = 0;
                foreach (PurchaseOrderItem item in Items)
                {
                    int number;
                    if (int.TryParse(item.ItemNumber, out number) && number > max)
                    {
                        max = number;
                    }
                }
                return max.ToString();
            }
        }

        #endregion

        #region Items

        /// <summary>
        /// Items whose batch data still has to be entered.
        /// </summary>
        public List<PurchaseOrderItem> IncompleteItems
        {
            get { return this.incompleteItems; }
        }

        /// <summary>
        /// The item the user checked in the picking list; null when none is checked.
        /// </summary>
        public PurchaseOrderItem SelectedItem
        {
            get { return this.selectedItem; }
            set { this.selectedItem = value; }
        }

        /// <summary>
        /// Unit of the first item of the product; the product's sales unit when the order has no
        /// such item.
        /// </summary>
        public string GetProductUnit(Product product)
        {
            foreach (PurchaseOrderItem item in Items)
            {
                if (item.MatNr.Equals(product.ProductNumber))
                {
                    return item.Unit;
                }
            }
            return product.SalesUnit;
        }

        public bool HasConfigurablePos()
        {
            foreach (PurchaseOrderItem item in Items)
            {
                if (item.Product != null && item.Product.IsConfigurable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picked cylinders that are not on a pallet yet.
        /// </summary>
        public List<Cylinder> GetCylinders2Palletise()
        {
            List<Cylinder> cylinders = new List<Cylinder>();
            foreach (PurchaseOrderItem item in Items)
            {
                foreach (IContainer container in item.PickedContainer)
                {
                    if (container is Cylinder && (container as Cylinder).Pallet == null)
                    {
                        cylinders.Add(container as Cylinder);
                    }
                }
            }
            return cylinders;
        }

        public bool HasCylinders2Palletise()
        {
            return GetCylinders2Palletise().Count > 0;
        }

        #endregion

        #region Stock correction

        /// <summary>
        /// Rebooking of the picked containers, completed together with the order.
        /// </summary>
        public IGoodsMovement StockCorrectionMvt
        {
            get { return this.stockCorrectionMvt; }
        }

        public void AddContainer2StockCorrectionMvt(IContainer container, PurchaseOrderItem poItem)
        {
            this.stockCorrectionMvt.Add(container, poItem);
        }

        /// <summary>
        /// Takes the container out of the stock correction; an item left without containers is
        /// dropped.
        /// </summary>
        public void RemoveContainerFromStockCorrectionMvt(IContainer container)
        {
            foreach (GMItem item in this.stockCorrectionMvt.Items)
            {
                if (item.ContainerIsAlreadyPicked(container))
                {
                    item.RemovePickedContainer(container);
                    if (item.PickedContainerCount == 0)
                    {
                        this.stockCorrectionMvt.Items.Remove(item);
                    }
                    return;
                }
            }
        }

        #endregion
    }
}
