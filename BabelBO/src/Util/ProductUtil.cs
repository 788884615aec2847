/*
 * Fills a container's empty and full material numbers and product objects from a single material
 * number. It uses the session's product lookup and its empty/full mapper. The container type of
 * the found product decides whether the other half of the pair is looked up or whether the same
 * material serves as both. Types 01 and 02 differ only in the user parameter used as the default
 * full material.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Util
{
    public class ProductUtil
    {
        private BabelSession session = BabelSession.Instance;

        private static readonly ProductUtil instance = new ProductUtil();

        public static ProductUtil Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Both numbers are cleared first, so an unknown material or an unlisted container type
        /// leaves them as empty strings. The product properties are assigned only in the cases
        /// below and otherwise keep whatever the container already held.
        /// </summary>
        public void FindProductMapping(string matNr, IContainer container)
        {
            container.MatNrEmpty = String.Empty;
            container.MatNrFull = String.Empty;
            Product product = session.GetProduct(matNr);
            if (product == null)
            {
                return;
            }

            switch (product.ContainerType)
            {
                // For an empty product the full counterpart comes from the mapper; when the mapper
                // returns an empty string, DEFAULT_CONF_MATNR_BUNDLE is used instead. For example,
                // an empty product "E1" with no mapping gets that parameter's value as MatNrFull
                // and its product as FullProduct. A null from the mapper skips both the fallback
                // and the product lookup.
                case "02":
                    if (product.IsEmpty)
                    {
                        container.MatNrEmpty = matNr;
                        container.EmptyProduct = product;
                        container.MatNrFull = session.ProductMapper.GetFull(matNr);
                        if (String.Empty.Equals(container.MatNrFull))
                        {
                            container.MatNrFull = session.User.GetParameterValue("DEFAULT_CONF_MATNR_BUNDLE");
                        }
                        if (container.MatNrFull != null)
                        {
                            container.FullProduct = session.GetProduct(container.MatNrFull);
                        }
                    }
                    else
                    {
                        // A full product is paired with its empty counterpart, and no default
                        // parameter is consulted on this side.
                        container.MatNrFull = matNr;
                        container.FullProduct = product;
                        container.MatNrEmpty = session.ProductMapper.GetEmpty(matNr);
                        if (container.MatNrEmpty != null)
                        {
                            container.EmptyProduct = session.GetProduct(container.MatNrEmpty);
                        }
                    }
                    break;
                // Same pairing as type 02, with DEFAULT_CONF_MATNR_CYLINDER as the default full
                // material.
                case "01":
                    if (product.IsEmpty)
                    {
                        container.MatNrEmpty = matNr;
                        container.EmptyProduct = product;
                        container.MatNrFull = session.ProductMapper.GetFull(matNr);
                        if (String.Empty.Equals(container.MatNrFull))
                        {
                            container.MatNrFull = session.User.GetParameterValue("DEFAULT_CONF_MATNR_CYLINDER");
                        }
                        if (container.MatNrFull != null)
                        {
                            container.FullProduct = session.GetProduct(container.MatNrFull);
                        }
                    }
                    else
                    {
                        container.MatNrFull = matNr;
                        container.FullProduct = product;
                        container.MatNrEmpty = session.ProductMapper.GetEmpty(matNr);
                        if (container.MatNrEmpty != null)
                        {
                            container.EmptyProduct = session.GetProduct(container.MatNrEmpty);
                        }
                    }
                    break;
                // For these container types the scanned material stands for both the empty and the
                // full state.
                case "04":
                    container.MatNrEmpty = matNr;
                    container.EmptyProduct = product;
                    container.MatNrFull = matNr;
                    container.FullProduct = product;
                    break;
                case "03":
                    container.MatNrEmpty = matNr;
                    container.EmptyProduct = product;
                    container.MatNrFull = matNr;
                    container.FullProduct = product;
                    break;
                case "05":
                    container.MatNrEmpty = matNr;
                    container.EmptyProduct = product;
                    container.MatNrFull = matNr;
                    container.FullProduct = product;
                    break;
            }

            // Turns null mapper results into empty strings, so callers can compare with
            // String.Empty without a null check.
            if (container.MatNrEmpty == null)
            {
                container.MatNrEmpty = String.Empty;
            }
            if (container.MatNrFull == null)
            {
                container.MatNrFull = String.Empty;
            }
        }
    }
}
