/*
 * Adjusts the CpclPrintLayoutFr layout. The header always includes plant address and user info,
 * the footer is always printed and the user signature never. A seller legend line is inserted
 * before non-empty company information. For plant P206, a qualifying delivery prints a fixed plant
 * name and description.
 */
using System;
using System.Globalization;
using System.Text;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.Printing.Layout {
	public class CpclPrintLayoutPl : CpclPrintLayoutFr {

        private const string P206_Plant = "P206";
        private const string P206_MedicalName = "HURTOWNIA FARMACEUTYCZNA";
        private const string P206_MedicalDescription = "Zakręt";

        private const string P206_Product_0002 = "0002";    //Medical
        private const string P206_Product_0381 = "0381";    //Medical
        private const string P206_Product_0379 = "0379";    //Medical
        private const string P206_Product_0523 = "0523";    //Medical
        private const string P206_Halb_9003 = "9003";

        protected override string PrintedPlantDescription {
            get {
                if (UseDifferentP206()) {
                    // Prints e.g. "P206 - Zakręt", since this branch runs only when the session
                    // plant is P206.
                    return session.Plant.Werks + " - " + P206_MedicalDescription;
                }
                else {
                    return base.PrintedPlantDescription;
                }
            }
        }

        protected override string PrintedPlantName {
            get {
                if (UseDifferentP206()) {
                    return P206_MedicalName;
                }
                else {
                    return base.PrintedPlantName;
                }
            }
        }

        protected override void AddHeader(bool plantAddress,
             bool userInfo) {

            // Both flags are forced to true whatever the caller passes.
            base.AddHeader(true, true);
        }

        protected override void AddSignature(bool customer, 
            bool footer, 
            bool footerLast,
            bool userSignature) {

            // Keeps the caller's customer and last-footer choices only.
            base.AddSignature(customer, true, footerLast, false);
        }

        /// <summary>
        /// True only for a customer or replenishment delivery in plant P206 with an outbound item
        /// at storage location 0001. That item must either have IsFert set with product group 0002,
        /// 0381, 0379 or 0523, or have IsHalb set with product number 9003; e.g. IsFert with group
        /// 0381 at 0001 qualifies. It is evaluated afresh on every property read.
        /// </summary>
        private bool UseDifferentP206() {
            if (session.Plant.Werks.Equals(P206_Plant)) {
                if (delivery.IsCustomerDelivery || delivery.IsReplenishment) {
                    foreach (DeliveryItem item in delivery.GetDeliveryItems(DeliveryItemType.Outbound)) {
                        if (item.LgOrt.Equals("0001")) {
                            if ((item.Product.IsFert && (
                                P206_Product_0002.Equals(item.Product.ProductGroup) ||
                                P206_Product_0381.Equals(item.Product.ProductGroup) ||
                                P206_Product_0379.Equals(item.Product.ProductGroup) ||
                                P206_Product_0523.Equals(item.Product.ProductGroup))) ||
                                (item.Product.IsHalb && (item.Product.ProductNumber.Equals(P206_Halb_9003)))
                            ) {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        protected override void AddCompanyInfoLines(string companyText) {
            if (!string.IsNullOrEmpty(companyText)) {
                // The legend is looked up in the layout's culture and inserted before the base
                // adds the company lines.
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_SELLER", CultureInfo));
            }
            base.AddCompanyInfoLines(companyText);
        }

    }
}
