/*
 * Turns a search hit into a row of display strings whose columns depend on the container type. The
 * session singleton supplies product descriptions and manufacturer names, and its current search
 * criteria choose the cylinder columns.
 */
using System;

namespace Vallalor.Babel.BO.Util
{
    public class SearchResultConverter
    {
        /// <summary>
        /// Captured once for each converter; its SearchCriterium also decides how cylinder rows are
        /// laid out.
        /// </summary>
        Vallalor.Babel.Session.BabelSession session = Vallalor.Babel.Session.BabelSession.Instance;
        public SearchResultConverter()
        {
        }

        /// <summary>
        /// Returns null for any container type the switch does not list. The index passed in always
        /// becomes the first column.
        /// </summary>
        public string[] ConvertToStringArray(string index, SearchResult result, ContainerType type)
        {
            string[] values = null;
            ProductDescription description = null;
            Product product = null;

            switch (type)
            {
                // Produces three columns: index, customer number, and material number. The
                // material number is replaced by the product description in the current UI
                // language when both the product and that description exist.
                case ContainerType.Bundle:
                case ContainerType.IceBin:
                case ContainerType.Pallet:
                case ContainerType.Generic:

                    values = new string[3];
                    values[0] = index;
                    values[1] = result.CustomerNumber;
                    values[2] = result.MatNr;
                    product = session.GetProduct(result.MatNr);
                    if (product != null)
                    {
                        description = product.GetProductDescription(Vallalor.Babel.BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
                        if (description != null)
                        {
                            values[2] = description.Description;
                        }
                    }
                    break;

                case ContainerType.Cylinder:

                    bool showCylNr = false;

                    // Both criteria must be non-null strings. When both were entered, neither
                    // identifier is shown and the row has four columns. Otherwise a fifth column
                    // shows the identifier that was not searched by.
                    if (!session.SearchCriterium.ManufCylNumber.Equals(string.Empty)  &&
                        !session.SearchCriterium.ContainerNumb.Equals(string.Empty))
                    {
                        showCylNr = true;
                        values = new string[4];
                    }
                    else
                    {
                        values = new string[5];
                        
                    }

                    values[0] = index;
                    values[1] = session.GetManufacturerName(result.ManufacturerId);

                    if (showCylNr)
                    {
                        values[2] = result.WaterCapa + " " + result.WaterVolUnit;
                        values[3] = result.Weight.ToString();
                    }
                    else
                    {
                        
                        // With no manufacturer cylinder number among the criteria, the row shows
                        // the hit's manufacturer cylinder number. Otherwise it shows the container
                        // number.
                        if (session.SearchCriterium.ManufCylNumber.Equals(string.Empty))
                        {
                            values[2] = result.ManufCylNumber;
                        }
                        else
                        {
                            values[2] = result.ContainerNumb;
                        }

                        values[3] = result.WaterCapa + " " + result.WaterVolUnit;
                        values[4] = result.Weight.ToString();
                    }
                    break;
            }

            return values;
        }
    }
}
