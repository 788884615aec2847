/*
 * Wraps one ZMCT_TEST_CONFIG row describing a column of a test list view: its position, its width
 * and the property shown. The property name selects both the localized column header and the
 * TestSearchCriteria used when searching by that column. Names outside the six known ones give an
 * empty header and fall back to a barcode search.
 */
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using System;

namespace Vallalor.Babel.BO.Util {
    public class TestingListViewConfigItem {

        private const string propertyBarcode = "BARCODE";
        private const string propertyContainerNumb = "CONTAINERNUMB";
        private const string propertyCustomerNumber = "CUSTOMERNUMBER";
        private const string propertyManufacturerId = "MANUFACTURERID";
        private const string propertyManufcylnumber = "MANUFCYLNUMBER";
        private const string propertyStampedFor = "STAMPEDFOR";

        private ZMCT_TEST_CONFIG config;
        /// <summary>
        /// Read from BabelContext at construction, so BabelContext.Init must already have run.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public TestingListViewConfigItem(ZMCT_TEST_CONFIG config) {
            this.config = config;
        }

        public int ColumnIndex {
            get {
                return config.COLUMN_INDEX;
            }
        }

        public int ColumnWidth {
            get {
                return config.COLUMN_WIDTH;
            }
        }

        public string PropertyName {
            get {
                return config.PROPERTY_NAME;
            }
        }

        public string PropertyText {
            get {
                // BARCODE, CUSTOMERNUMBER and STAMPEDFOR serve directly as resource keys, while
                // the other three names map to TESTING_ keys. Matching is exact and
                // case-sensitive, so "barcode" in lower case yields an empty header.
                switch (PropertyName) {
                    case propertyBarcode:
                        return manager.GetString(propertyBarcode);
                    case propertyContainerNumb:
                        return manager.GetString("TESTING_OWNER_CYLNUM");
                    case propertyCustomerNumber:
                        return manager.GetString(propertyCustomerNumber);
                    case propertyManufacturerId:
                        return manager.GetString("TESTING_MANUFACTURER");
                    case propertyManufcylnumber:
                        return manager.GetString("TESTING_MANUF_CYLNUM");
                    case propertyStampedFor:
                        return manager.GetString(propertyStampedFor);
                }
                return string.Empty;
            }
        }

        public bool IsBarcodeColumn {
            get {
                // The switches treat a null name as unknown, but this calls Equals on the name and
                // throws NullReferenceException when it is null.
                return PropertyName.Equals(propertyBarcode);
            }
        }

        public TestSearchCriteria SearchCriteria {
            get {
                switch (PropertyName) {
                    case propertyBarcode:
                        return TestSearchCriteria.Barcode;
                    case propertyContainerNumb:
                        return TestSearchCriteria.Containernumb;
                    case propertyCustomerNumber:
                        return TestSearchCriteria.CustomerNumber;
                    case propertyManufacturerId:
                        return TestSearchCriteria.ManufacturerId;
                    case propertyManufcylnumber:
                        return TestSearchCriteria.ManufCylNumber;
                    case propertyStampedFor:
                        return TestSearchCriteria.StampedFor;
                }
                // Unknown names search the same way as a BARCODE column.
                return TestSearchCriteria.Barcode;
            }
        }
    }
}
