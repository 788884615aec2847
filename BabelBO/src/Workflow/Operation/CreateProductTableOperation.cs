/*
 * Builds a two-column DataTable of products for the product search dialog, filtered by the
 * criteria passed to the constructor. The constructor only stores those criteria and the session
 * instance. ProductTable holds results only after operate runs, and each call replaces the table.
 * Each matching product becomes a row whose value is the product number and whose display text is
 * its description in the current UI language.
 */
using System;
using System.Data;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// CreateProductTableOperation
	/// </summary>
	internal class CreateProductTableOperation
	{
		private string containerType;
		private bool customerOwned;
		private bool full;
		private bool tracked;
		private bool untracked;
		private BabelSession session;
		private DataTable productTable;

		public DataTable ProductTable
		{
			get{return productTable;}
			set{productTable = value;}
		}

		public CreateProductTableOperation(string containerType, bool customerOwned, bool full, bool tracked, bool untracked)
		{
			this.containerType = containerType;
			this.customerOwned = customerOwned;
			this.full = full;
			this.tracked = tracked;
			this.untracked = untracked;
            this.session = BabelSession.Instance;

		}

		/// <summary>
		/// This method loads the matching products from the databases and fills them in the 
		/// productTable.
		/// </summary>
		public void operate() 
		{
			
			this.productTable = new DataTable(ProductSearchDialog.tableName);
			this.productTable.Columns.Add(new DataColumn (ProductSearchDialog.displayMember, typeof(string)));
			this.productTable.Columns.Add(new DataColumn (ProductSearchDialog.valueMember, typeof(string)));

			
				// load products from database and fill the datatable for the productDialog
				System.Collections.Hashtable prodHash = PersistenceConnection.Instance.GetProducts();
				foreach (object product in prodHash.Values) 
				{
					Product prod = product as Product;
                    // A product matches when its type is FERT for full or LEER otherwise, its
                    // CustomerOwned is non-empty exactly when customerOwned is true, its container
                    // type equals the requested one, and it is tracked with tracked set or
                    // untracked with untracked set; with both flags false nothing matches.
                    if (((full && prod.ProductType.Equals("FERT")) || (!full && prod.ProductType.Equals("LEER"))) && 
                        ((prod.CustomerOwned.Equals(string.Empty) == !this.customerOwned) && prod.ContainerType.Equals(containerType)) &&
                        ((tracked && prod.IsTracked) || (untracked && prod.IsUntracked)))
					{
						DataRow row = this.productTable.NewRow();
					
						row[ProductSearchDialog.valueMember] = prod.ProductNumber;

						// The row is added only once a description in the current culture's
						// language is found, so products lacking one are left out of the table.
						foreach (ProductDescription desc in prod.ProductDescriptions)
						{
							if (desc.Language.Equals(BabelContext.Languages.GetSapConnector(BabelContext.CultureInfo.TwoLetterISOLanguageName)))
							{
								row[ProductSearchDialog.displayMember] = desc.Description;
								this.productTable.Rows.Add(row);
								break;
							}
						}
					}
				}
			
		}
	}
}
