/*
 * Persistent view of a product offered as an extra service; it keeps the product together with
 * copies of its product number and BuKrs. The copies are refreshed whenever a product is assigned,
 * and Oid is built from them. Description and ToString both return the product's description in
 * the current UI language, or else the product number, so both need a product.
 */
namespace Vallalor.Babel.BO {
	using Vallalor.Babel.Persistence;
	using Vallalor.Babel.Transaction;

	public class AvailableExtraService : APersistentObject {
		private Product product;
        private string productNumber;
        private string buKrs;

		public AvailableExtraService() { }

		/// <summary>
		/// With a null product the number and BuKrs copies stay null, not empty.
		/// </summary>
		public AvailableExtraService(Product product) {
			this.product = product;
			if ( product != null ) {
                ProductNumber = product.ProductNumber;
                BuKrs = product.BuKrs;
			}
		}

		public string ProductNumber {
            get { return productNumber; }
            set { productNumber = value; }
		}

		public string BuKrs {
            get { return buKrs; }
            set { buKrs = value; }
		}

		public Product Product {
            get { return product; }
            // Setting a product also refreshes the copied fields; clearing it sets both to empty
            // strings.
            protected set {
                product = value;
                if (product != null)
                {
                    ProductNumber = product.ProductNumber;
                    buKrs = product.BuKrs;
                }
                else
                {
                    ProductNumber = string.Empty;
                    buKrs = string.Empty;
                }
            }
		}

		public string Description {
			get {
				ProductDescription description = product.GetProductDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
				if ( description != null ) {
					return description.Description;
				}

				return product.ProductNumber;
			}
		}

        /// <summary>
        /// A service is uniquely identified by the combination of
        /// * bu (e.g. BED01, BED0C)
        /// * productnumber (e.g. 980161)
        /// </summary>
        public string Oid {
            get { return BuKrs + "#" + ProductNumber; }
            // The setter discards its value, so Oid always reflects the current BuKrs and
            // ProductNumber.
            private set { }
        }

        public bool IsOfflineService {
            get {
                return product.IsServiceOffline;
            }
        }

		public override object GetIdentifier() {
            // Unlike Oid, this key adds the type name and reads the product's own fields, so it
            // needs a non-null product and ignores values set directly on ProductNumber or BuKrs.
            return GetType() + "#" + product.BuKrs + "#" + product.ProductNumber;
		}

		public override string ToString() {
			ProductDescription description = product.GetProductDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
			if ( description != null ) {
				return description.Description;
			}

			return product.ProductNumber;
		}
	}
}
