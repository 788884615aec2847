/*
 * Builds the product list for a delivery product-selection screen and stores the chosen product in
 * the session. The DataSource getter filters the cached products by the session's search parameter
 * and adds one item per match, holding the product number and its description in the current UI
 * language. The list is bound by ProductDescription for display and MatNr as value. On OK, a
 * selected number is resolved to a product before navigating on.
 */
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Summary description for DeliverySearchProductAction.
    /// </summary>
    class DeliverySearchProductAction : ASelectProductAction
    {
        protected override object DataSource
        {
            get
            {
                List<QuantityCacheItem> searchResults = new List<QuantityCacheItem>();

                ProductSearchParameter param = session.ActualProductSearchParameter;
                // With no search parameter set, an empty list is returned, so the bound control
                // shows nothing.
                if (param == null)
                {
                    return searchResults;
                }

                Hashtable products = PersistenceConnection.Instance.GetProducts();

                foreach (Product product in products.Values)
                {
                    // Full keeps type "FERT" and not full keeps "LEER"; any other type never
                    // matches.
                    if ((param.Full && product.ProductType.Equals("FERT"))
                        || (!param.Full && product.ProductType.Equals("LEER")))
                    {
                        // A product passes when "CustomerOwned is empty" differs from
                        // param.CustomerOwned: true keeps products with an owner, and false keeps
                        // those without one.
                        if (product.CustomerOwned.Equals(string.Empty) != param.CustomerOwned
                            && product.ContainerType.Equals(param.ContainerType)
                            && product.IsTracked)
                        {
                            foreach (ProductDescription desc in product.ProductDescriptions)
                            {
                                // Products without a description in the mapped current language
                                // are left out, and the break keeps it to at most one item per
                                // product.
                                if (desc.Language.Equals(BabelContext.Languages.GetSapConnector(BabelContext.CultureInfo.TwoLetterISOLanguageName)))
                                {
                                    searchResults.Add(new QuantityCacheItem(product.ProductNumber, string.Empty, 0, desc.Description, string.Empty, string.Empty, string.Empty, false, string.Empty, string.Empty, string.Empty, false));
                                    break;
                                }
                            }
                        }
                    }
                }
                return searchResults;
            }
        }

        protected override string DisplayMember => "ProductDescription";

        protected override string ValueMember => "MatNr";

        protected override void OkClicked()
        {
            // With nothing selected, SelectedProduct is left unchanged, but navigation still
            // happens.
            if (!view.SelectedMatNr.Equals(string.Empty))
            {
                session.SelectedProduct = session.GetProduct(view.SelectedMatNr);
            }
            Navigate("deliverySelectProductClassView");
        }

        protected override void BarcodeScanned(string barcode)
        {
        }
    }
}
