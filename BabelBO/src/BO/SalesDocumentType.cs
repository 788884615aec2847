/*
 * Turns a two-character sales document type code into localized display text and compares type
 * values by that code alone. ToString maps the code through the resource manager. Equals and
 * GetHashCode both use only the code, so two instances with the same code act as the same key in
 * hash-based collections.
 */
using System;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO {
    public class SalesDocumentType {

        private string type;

        /// <summary>
        /// The manager is read from BabelContext when the instance is created, so BabelContext.Init
        /// must have run before any SalesDocumentType is constructed.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public SalesDocumentType(string type) {
            this.type = type;
        }

        public String Type {
            get {
                return type;
            }
        }

        /// <summary>
        /// Each listed code maps to one resource key, for example "06" to DELIVERYTYPE_CASH_SALES.
        /// Matching is exact, and an unlisted code such as "10" returns an empty string.
        /// </summary>
        public override string ToString() {
            if (type.Equals("01")) {
                return manager.GetString("DELIVERYTYPE_DELIVER");
            } else if (type.Equals("02")) {
                return manager.GetString("DELIVERYTYPE_CLAIM");
            } else if (type.Equals("03")) {
                return manager.GetString("DELIVERYTYPE_STOCK");
            } else if (type.Equals("04")) {
                return manager.GetString("DELIVERYTYPE_COMPONENT");
            } else if (type.Equals("05")) {
                return manager.GetString("DELIVERYTYPE_COSTCENTER");
            } else if (type.Equals("06")) {
                return manager.GetString("DELIVERYTYPE_CASH_SALES");
            } else if (type.Equals("07")) {
                return manager.GetString("DELIVERYTYPE_STOCK_CC");
            } else if (type.Equals("08")) {
                return manager.GetString("DELIVERYTYPE_PRODUCTION_ORDER");
            } else if (type.Equals("66")) {
                return manager.GetString("DELIVERYTYPE_CASH_SALES_EC");
            } else if (type.Equals("11")) {
                return manager.GetString("DELIVERYTYPE_RETURN_EMPTIES");
            } else if (type.Equals("09")) {
                return manager.GetString("DELIVERYTYPE_BLANK_VOUCHER");
            } else if (type.Equals("13")) {
                return manager.GetString("DELIVERYTYPE_FREE_OF_CHARGE");
            } else if (type.Equals("14")) {
                return manager.GetString("DELIVERYTYPE_WITH_TRANSPORT");
            } else {
                return string.Empty;
            }
        }

        public override bool Equals(object obj) {
            if (obj == null || !(obj is SalesDocumentType)) {
                return false;
            }
            // Two instances are equal when their codes match exactly; an instance of a subclass
            // also passes the type test.
            return Type.Equals((obj as SalesDocumentType).Type);
        }

        public override int GetHashCode() {
            // Hashes the same code string that Equals compares, so equal instances share a hash.
            return Type.GetHashCode();
        }
    }
}
