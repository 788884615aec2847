/*
 * Wraps one ZMCT_LIST_CONFIG record and exposes its fields as typed properties that read and write
 * the record directly. Transaction turns the TCODE string into a ProductListTransaction, which is
 * how User.GetProductListConfig finds the config for a transaction. Columns turns the numeric
 * settings into an ordered list of ProductListColumn objects. A value above zero both switches a
 * column on and is passed along with it. The Oid is held apart from the record and starts at -1.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// ProductListConfig class which is containing the configuration settings for each ProductListControl.
    /// </summary>
    public class ProductListConfig
    {
        /// <summary>
        /// Transaction codes matched by Transaction; the comparison is exact and case-sensitive, so
        /// "picking" would not match PICKING.
        /// </summary>
        private const string picking = "PICKING";
        private const string deliveryDeliver = "DELIVERY_DELIVER";
        private const string deliveryReturn = "DELIVERY_RETURN";
        private const string deliveryClaim = "DELIVERY_CLAIM";
        private const string palletisation = "PALLETISATION";
        private const string sorting = "SORTING";
        private const string stockTaking = "STOCK_TAKING";
        private const string tollManufacturing = "TOLL_MANUFACTURING";
        private const string deliveryExtraservice = "DELIVERY_EXTRASERV";
        private const string unloading = "UNLOADING";

        /// <summary>
        /// Fixed value passed with the material number column, which has no number of its own in
        /// the record, only the "X" flag in MATERIAL_DESC.
        /// </summary>
        private const int materialNumberWidth = 66;

        /// <summary>
        /// Backing record; every property except Oid reads from and writes to it, so values set
        /// through the setters land here.
        /// </summary>
        private ZMCT_LIST_CONFIG listConfig;
        /// <summary>
        /// Stays -1 until set through Oid; it is not part of the record.
        /// </summary>
        private long oid = -1;

        #region Cosntruction/ destruction

        /// <summary>
        /// Wraps the record as delivered; Transaction, BoldTextBool and Columns call Equals on its
        /// string fields, so those must not be null.
        /// </summary>
        public ProductListConfig(ZMCT_LIST_CONFIG listConfig)
        {
            this.listConfig = listConfig;
        }

        /// <summary>
        /// Starts from an empty record with every string set to empty and every number to zero, so
        /// the getters that call Equals on strings work, Transaction yields None and Columns yields
        /// only the description column.
        /// </summary>
        public ProductListConfig()
        {
            this.listConfig = new ZMCT_LIST_CONFIG();
            this.listConfig.BOLD_TEXT = String.Empty;
            this.listConfig.COMPANYCODE = String.Empty;
            this.listConfig.EXTRALOAD = String.Empty;
            this.listConfig.ITEM_INFO = String.Empty;
            this.listConfig.ITEMTYPE = 0;
            this.listConfig.MANDT = String.Empty;
            this.listConfig.MATERIAL_DESC = String.Empty;
            this.listConfig.QUANTITY_ACTUAL = 0;
            this.listConfig.QUANTITY_ORDERED = 0;
            this.listConfig.QUANTITY_UNIT = 0;
            this.listConfig.SORTINGTYPE = String.Empty;
            this.listConfig.STATUS = 0;
            this.listConfig.STOCKTYPE = 0;
            this.listConfig.STORAGELOC = 0;
            this.listConfig.TCODE = String.Empty;
            this.listConfig.VOLUME = 0;
            this.listConfig.VOLUME_UNIT = 0;
        }

        #endregion Cosntruction/ destruction

        #region Properties

        public ProductListTransaction Transaction
        {
            get
            {
                // Codes are tested in order and the first match wins; any other value, including
                // empty, falls through to None.
                if (this.listConfig.TCODE.Equals(picking))
                {
                    return ProductListTransaction.Picking;
                }
                else if (this.listConfig.TCODE.Equals(deliveryDeliver))
                {
                    return ProductListTransaction.DeliveryDeliver;
                }
                else if (this.listConfig.TCODE.Equals(deliveryClaim))
                {
                    return ProductListTransaction.DeliveryClaim;
                }
                else if (this.listConfig.TCODE.Equals(deliveryReturn))
                {
                    return ProductListTransaction.DeliveryReturn;
                }
                else if (this.listConfig.TCODE.Equals(deliveryExtraservice))
                {
                    return ProductListTransaction.DeliveryExtraservice;
                }
                else if (this.listConfig.TCODE.Equals(palletisation))
                {
                    return ProductListTransaction.Palletisation;
                }
                else if (this.listConfig.TCODE.Equals(sorting))
                {
                    return ProductListTransaction.Sorting;
                }
                else if (this.listConfig.TCODE.Equals(stockTaking))
                {
                    return ProductListTransaction.StockTacking;
                }
                else if (this.listConfig.TCODE.Equals(tollManufacturing))
                {
                    return ProductListTransaction.TollManufacturing;
                }
                else if (this.listConfig.TCODE.Equals(unloading))
                {
                    return ProductListTransaction.Unloading;
                }

                return ProductListTransaction.None;
            }
        }

        /// <summary>
        /// Oid for the PersistentObject interface.
        /// </summary>
        public long Oid
        {
            get { return this.oid; }
            set { this.oid = value; }
        }

        public string CompanyCode
        {
            get { return this.listConfig.COMPANYCODE; }
            set { this.listConfig.COMPANYCODE = value; }
        }

        public string Mandt
        {
            get { return this.listConfig.MANDT; }
            private set { this.listConfig.MANDT = value; }
        }

        public string MaterialDescription
        {
            get { return this.listConfig.MATERIAL_DESC; }
            set { this.listConfig.MATERIAL_DESC = value; }
        }

        public int QuantityActual
        {
            // The record holds decimals; reading truncates toward zero, so 12.7 reads as 12, and
            // the int setter can only store whole numbers.
            get { return (int)this.listConfig.QUANTITY_ACTUAL; }
            set { this.listConfig.QUANTITY_ACTUAL = (decimal)value; }
        }

        public int QuantityOrdered
        {
            get { return (int)this.listConfig.QUANTITY_ORDERED; }
            set { this.listConfig.QUANTITY_ORDERED = (decimal)value; }
        }

        public int QuantityUnit
        {
            get { return (int)this.listConfig.QUANTITY_UNIT; }
            set { this.listConfig.QUANTITY_UNIT = (decimal)value; }
        }

        public int Volume
        {
            get { return (int)this.listConfig.VOLUME; }
            set { this.listConfig.VOLUME = (decimal)value; }
        }

        public int VolumeUnit
        {
            get { return (int)this.listConfig.VOLUME_UNIT; }
            set { this.listConfig.VOLUME_UNIT = (decimal)value; }
        }

        public int Status
        {
            get { return (int)this.listConfig.STATUS; }
            // Status, StorageLocation, StockType and ItemType take the int directly and read it
            // back with a cast.
            set { this.listConfig.STATUS = value; }
        }

        public int StorageLocation
        {
            get { return (int)this.listConfig.STORAGELOC; }
            set { this.listConfig.STORAGELOC = value; }
        }

        public int StockType
        {
            get { return (int)this.listConfig.STOCKTYPE; }
            set { this.listConfig.STOCKTYPE = value; }
        }

        public int ItemType
        {
            get { return (int)this.listConfig.ITEMTYPE; }
            set { this.listConfig.ITEMTYPE = value; }
        }

        public string ItemInfo
        {
            get { return this.listConfig.ITEM_INFO; }
            set { this.listConfig.ITEM_INFO = value; }
        }

        /// <summary>
        /// Changing this code changes what Transaction returns.
        /// </summary>
        public string TransactionCode
        {
            get { return this.listConfig.TCODE; }
            set { this.listConfig.TCODE = value; }
        }

        public string SortingType
        {
            get { return this.listConfig.SORTINGTYPE; }
            set { this.listConfig.SORTINGTYPE = value; }
        }

        public string Extraload
        {
            get { return this.listConfig.EXTRALOAD; }
            set { this.listConfig.EXTRALOAD = value; }
        }

        public string BoldText
        {
            get { return this.listConfig.BOLD_TEXT; }
            set { this.listConfig.BOLD_TEXT = value; }
        }

        #region Convenience Properties

        public bool BoldTextBool
        {
            // Any non-empty value counts as bold, for example "X" or even a single space.
            get { return !listConfig.BOLD_TEXT.Equals(string.Empty); }
        }

        public int SortingTypeInt
        {
            get
            {
                try
                {
                    // Parses the stored string: "03" gives 3, while empty, null, non-numeric or
                    // out-of-range text is caught and gives 0.
                    return int.Parse(this.listConfig.SORTINGTYPE);
                }
                catch
                {
                    return 0;
                }
            }
        }

        public int ExtraloadTypeInt
        {
            get
            {
                try
                {
                    // Same rule as SortingTypeInt: EXTRALOAD text that does not parse yields 0.
                    return int.Parse(this.listConfig.EXTRALOAD);
                }
                catch
                {
                    return 0;
                }
            }
        }

        #endregion Convenience Properties
        
        /// <summary>
        /// List of active columns according to the current configuration in table ZBABEL_LIST_CONFIG.
        /// </summary>
        public List<ProductListColumn> Columns
        {
            get
            {
                // Columns are added in a fixed order whatever the configuration. The list is
                // rebuilt on every read, so changes to it do not affect this config.
                List<ProductListColumn> columnList = new List<ProductListColumn>();

                //Description Column. Cannot be deactivated.
                columnList.Add(new ProductListColumn(ProductListColumnType.Description, 0));

                //Material Number Column.
                if (this.MaterialDescription.Equals("X"))
                {
                    // Only the exact value "X" enables this column, and it gets
                    // materialNumberWidth instead of a stored number.
                    columnList.Add(new ProductListColumn(ProductListColumnType.MaterialNumber, materialNumberWidth));
                }

                //Status Column.
                if (this.Status > 0)
                {
                    // From here on each column is enabled by a value above zero, and that same
                    // value is passed to the column; zero or negative leaves it out. Example:
                    // MaterialDescription empty, Status 40, QuantityOrdered 0, QuantityActual 55
                    // gives Description, Status(40), ActualQuantity(55).
                    columnList.Add(new ProductListColumn(ProductListColumnType.Status, this.Status));
                }

                //Ordered Quantity Column.
                if (this.QuantityOrdered > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.OrderedQuantity, this.QuantityOrdered));
                }

                //Actual Quantity Column.
                if (this.QuantityActual > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.ActualQuantity, this.QuantityActual));
                }

                //Sales Unit Column.
                if (this.QuantityUnit > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.SalesUnit, this.QuantityUnit));
                }

                //Volume Colimn.
                if (this.Volume > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.Volume, this.Volume));
                }

                //Volume Unit Column.
                if (this.VolumeUnit > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.VolumeUnit, this.VolumeUnit));
                }

                //Item Type Column.
                if (this.ItemType > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.ItemType, this.ItemType));
                }

                //Storage Location Column.
                if (this.StorageLocation > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.StorageLocation, this.StorageLocation));
                }

                //Stock Type Column.
                if (this.StockType > 0)
                {
                    columnList.Add(new ProductListColumn(ProductListColumnType.StockType, this.StockType));
                }

                // Always holds at least the description column.
                return columnList;
            }
        }

        #endregion Properties

    }
}
