using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Process
{
    /// <summary>
    /// Base calss for the analysing process.
    /// </summary>
    public class Analysing
    {
        /// <summary>
        /// Codes for the analysis result.
        /// </summary>
        public const string Passed = "01";
        public const string Downgrade = "02";
        public const string ScrapGas = "03";
        public const string ScrapAll = "04";
        public const string ConfOnProductionLevel = "05";
        public const string PackagingRelease = "06";

        private Product product;
        private string batchNumber;
        /// <summary>
        /// Lot containers keyed by barcode. A barcode should sit in only one of the two
        /// dictionaries at a time.
        /// </summary>
        private Dictionary<string, IBatchable> validContainer;
        private Dictionary<string, IBatchable> invalidContainer;
        private string fillingStation;
        private string date;
        private string user;
        private string analyseResult;
        private string downgradeProduct;
        private IGoodsMovement goodsMovement; 
        private IContainer scannedContainer;
        private string analysisValue;
        private string dewPoint;
        private List<UntrackedFillingInfo> untrackedInfo;
        private List<AnalysisCharacteristic> analysisCharacteristics;
        private decimal analysisValueLowerLimit;
        private decimal analysisValueUpperLimit;
        private decimal dewPointLowerLimit;
        private decimal dewPointUpperLimit; 
        private bool isControlAnalysis;
        private bool qmActive;
        private bool packagingRelease;

        private readonly String valueContainerOk;
        private readonly String valueContainerNotOk;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="product">Product that is analyzed</param>
        public Analysing(Product product)
        {
            this.batchNumber = string.Empty;
            this.validContainer = new Dictionary<string, IBatchable>();
            this.invalidContainer = new Dictionary<string, IBatchable>();
            this.analysisValue = string.Empty;
            this.dewPoint = string.Empty;
            this.untrackedInfo = new List<UntrackedFillingInfo>();
            this.analysisCharacteristics = new List<AnalysisCharacteristic>();

            // Default limits, both inclusive: analysis value 99.5 to 100.0 and dew point -271.0 to
            // 0.0. For example, 99.5 passes and 99.4 fails.
            this.analysisValueLowerLimit = 99.5M;
            this.analysisValueUpperLimit = 100.0M;
            this.dewPointLowerLimit = -271.0M;
            this.dewPointUpperLimit = 0.0M;

            // Characteristic values written for valid ("0001") and invalid ("0002") containers.
            this.valueContainerOk = "0001";
            this.valueContainerNotOk = "0002";
            this.product = product;
        }

        /// <summary>
        /// Gets or sets the batch number.
        /// </summary>
        /// <value>Batch number.</value>
        public string BatchNumber
        {
            get { return this.batchNumber; }
            set { this.batchNumber = value; }
        }

        /// <summary>
        /// Returns the scanned product. Might not match the exact lot product. See
        /// ProductDescription.
        /// </summary>
        /// <value>Scanned product.</value>
        public Product Product
        {
            get { return this.product; }
        }

        /// <summary>
        /// Returns the lot product. Not necessarily the product scanned for lot analysis.
        /// </summary>
        /// <value>Product description.</value>
        public string ProductDescription
        {
            get 
            {
                ProductGroup productGroup = ProductGroupUtil.Instance.GetProductGroup(this.product);

                // A lot holding more than one product is described by its product group, when one
                // exists.
                if (productGroup != null && IsGroupFilling)
                {
                    return productGroup.GetDescription();
                }
                else
                {
                    return this.product.GetProductDescription().Description; 
                }
                
            }
        }

        /// <summary>
        /// Returns the lot analysis.
        /// </summary>
        /// <value>Analysis.</value>
        public Analysis Analysis
        {
            get { return this.product.Analysis; }
        }

        /// <summary>
        /// Gets or sets the filling station of the mixture.
        /// </summary>
        /// <value>Filling station.</value>
        public string FillingStation
        {
            get { return this.fillingStation; }
            set { this.fillingStation = value; }
        }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>Date.</value>
        public string Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>User.</value>
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        /// <summary>
        /// Gets or sets the analysis result.
        /// </summary>
        /// <value>Analysis result.</value>
        public string AnalysisResult
        {
            get { return this.analyseResult; }
            set { this.analyseResult = value; }
        }

        /// <summary>
        /// Gets or sets the downgrade product.
        /// </summary>
        /// <value>Downgrade product.</value>
        public string DowngradeProduct
        {
            get { return this.downgradeProduct; }
            set { this.downgradeProduct = value; }
        }

        /// <summary>
        /// Gets or sets the goods movement.
        /// </summary>
        /// <value>Goods movement.</value>
        public IGoodsMovement GoodsMovement
        {
            get { return this.goodsMovement; }
            set { this.goodsMovement = value; }
        }

        /// <summary>
        /// Gets or sets the scanned container.
        /// </summary>
        /// <value>Scanned container.</value>
        public IContainer ScannedContainer
        {
            get { return this.scannedContainer; }
            set { this.scannedContainer = value; }
        }

        /// <summary>
        /// Gets or sets the lot analysis value.
        /// </summary>
        /// <value>Analysis value.</value>
        public string AnalysisValue
        {
            get { return this.analysisValue; }
            set { this.analysisValue = value; }
        }

        /// <summary>
        /// Gets or sets the lot dew point.
        /// </summary>
        /// <value>Dew point.</value>
        public string DewPoint
        {
            get { return this.dewPoint; }
            set { this.dewPoint = value; }
        }

        /// <summary>
        /// Returns untracked containers.
        /// </summary>
        /// <value>Lsit of UntrackedFillingInfo.</value>
        public List<UntrackedFillingInfo> UntrackedInfo
        {
            get { return this.untrackedInfo; }
        }
    
        /// <summary>
        /// Proves whether containers are untracked.
        /// </summary>
        /// <value>True if untracked, false if not.</value>
        public bool IsUntracked
        {
            get { return this.UntrackedInfo.Count > 0; }
        }

        /// <summary>
        /// Gets the lot size.
        /// </summary>
        /// <value>Lot size.</value>
        public string BatchSize
        {
            get
            {
                if (IsUntracked)
                {
                    // For untracked fillings the size is the sum of the recorded quantities, for
                    // example 3 + 2.5 gives "5.5". Otherwise it is the number of valid and invalid
                    // containers together.
                    decimal size = 0;

                    foreach (UntrackedFillingInfo info in this.UntrackedInfo)
                    {
                        size += info.Quantity;
                    }

                    return size.ToString();
                }
                else
                {
                    return (this.validContainer.Count + this.invalidContainer.Count).ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the analysis characteristics.
        /// </summary>
        /// <value>Analysis characteristics.</value>
        public List<AnalysisCharacteristic> AnalysisCharacteristics
        {
            get { return this.analysisCharacteristics; }
            set { this.analysisCharacteristics = value; }
        }

        /// <summary>
        /// Gets or sets whether filling station analysis or control analysis
        /// process.
        /// </summary>
        /// <value>True if control analysis, false if filling station analysis.</value>
        public bool IsControlAnalysis
        {
            get { return this.isControlAnalysis; }
            set { this.isControlAnalysis = value; }
        }

        /// <summary>
        /// Proves whether different batchables in the lot.
        /// </summary>
        /// <value>True if more than one batchable, false if not.</value>
        public bool IsGroupFilling
        {
            // Distinct products are counted across both dictionaries together, so one product found
            // in both dictionaries counts once. For example, A valid and A invalid makes 1, which
            // does not count as group filling.
            get { return GetNumberOfProducts(this.AllContainer) > 1; }
        }

        /// <summary>
        /// Proves whether QM system is active.
        /// </summary>
        /// <value>True if qm is active, false if not.</value>
        public bool QmActive
        {
            get { return this.qmActive; }
            set { this.qmActive = value; }
        }

        /// <summary>
        /// Gets or sets whether the filling result is packaging release.
        /// </summary>
        /// <value>True if packaging release, false if not.</value>
        public bool IsPackagingRelease
        {
            get { return this.packagingRelease; }
            set { this.packagingRelease = value; }
        }

        /// <summary>
        /// Gets whether individual ananlysis or qualitative value
        /// </summary>
        /// <value>True if one of these types is given in search key, false if not.</value>
        public bool HasAutomaticallySetChars
        {
            // True only when the product is not individually analysed and at least one
            // characteristic is set automatically.
            get { return this.product.Analysis != Analysis.IndividualAnalyses && GetIndividualQualitativeChars().Count > 0; }
        }

        public ICollection<string> ValidBarcodes
        {
            get { return validContainer.Keys; }
        }

        public ICollection<string> InvalidBarcodes
        {
            get { return invalidContainer.Keys; }
        }

        public ICollection<IBatchable> ValidContainer
        {
            get { return validContainer.Values; }
        }

        public ICollection<IBatchable> InvalidContainer
        {
            get { return invalidContainer.Values; }
        }

        /// <summary>
        /// Returns a new list, so adding to it does not change the lot.
        /// </summary>
        public ICollection<IBatchable> AllContainer
        {
            get
            {
                List<IBatchable> containers = new List<IBatchable>();
                containers.AddRange(ValidContainer);
                containers.AddRange(InvalidContainer);

                return containers;
            }
        }

        /// <summary>
        /// Only manually entered values are cleared; automatically set characteristics keep theirs.
        /// </summary>
        public void ResetCharacteristicValues()
        {
            foreach (AnalysisCharacteristic characteristic in this.analysisCharacteristics)
            {
                if (!characteristic.IsSetAutomatically)
                {
                    characteristic.ResetMeanValues();
                }
            }
        }

        /// <summary>
        /// Automatically set characteristics get "0001" for valid barcodes and "0002" for invalid
        /// ones. ScannedContainer must be set before this is called.
        /// </summary>
        public void SetInvalidContainerValues()
        {
            foreach (AnalysisCharacteristic characteristic in this.analysisCharacteristics)
            {
                if (characteristic.IsSetAutomatically)
                {
                    characteristic.ResetMeanValues();

                    if (this.ValidBarcodes.Count > 0)
                    {
                        characteristic.SetMeanValue(this.valueContainerOk, this.ValidBarcodes, this.scannedContainer.Barcode, false);
                    }

                    if (this.InvalidBarcodes.Count > 0)
                    {
                        characteristic.SetMeanValue(this.valueContainerNotOk, this.InvalidBarcodes, this.scannedContainer.Barcode, false);
                    }
                }
            }
        }

        /// <summary>
        /// Proves whether the given dew point value fits the limit value.
        /// </summary>
        /// <param name="value">Dew point value.</param>
        public bool IsValidDewPoint(decimal value)
        {
            if (value >= this.dewPointLowerLimit &&
                value <= this.dewPointUpperLimit)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Proves whether the given analysis value fits the limit values.
        /// </summary>
        /// <param name="value">Analysis value.</param>
        public bool IsValidAnalysisValue(decimal value)
        {
            if (value >= this.analysisValueLowerLimit &&
                value <= this.analysisValueUpperLimit)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows a message box with a warning, that the analysis value does
        /// not fit the limit values.
        /// </summary>
        public void ShowInvalidValue4PassingInfo()
        {
            BabelContext.Dialog.Show(string.Format(BabelContext.BabelResourceManager.GetString("ERROR_INVALID_ANALYSIS_VALUES"),
                this.analysisValueLowerLimit,
                this.analysisValueUpperLimit,
                this.dewPointLowerLimit,
                this.dewPointUpperLimit));
        }

        /// <summary>
        /// Shows a message box with a warning, that the analysis value does
        /// fit the limit values.
        /// </summary>
        public void ShowInvalidValue4ScrappingInfo()
        {
            BabelContext.Dialog.Show(string.Format(BabelContext.BabelResourceManager.GetString("ERROR_VALID_ANALYSIS_VALUES"),
                this.analysisValueLowerLimit,
                this.analysisValueUpperLimit,
                this.dewPointLowerLimit,
                this.dewPointUpperLimit));
        }

        /// <summary>
        /// Moves a barcode to the other dictionary. Returns false if the barcode is in neither
        /// dictionary, or in both.
        /// </summary>
        public bool SwitchContainerValidity(string barcode)
        {
            if (this.validContainer.ContainsKey(barcode) && !this.invalidContainer.ContainsKey(barcode))
            {
                this.invalidContainer.Add(barcode, this.validContainer[barcode]);
                this.validContainer.Remove(barcode);
                return true;
            }
            else if (this.invalidContainer.ContainsKey(barcode) && !this.validContainer.ContainsKey(barcode))
            {
                this.validContainer.Add(barcode, this.invalidContainer[barcode]);
                this.invalidContainer.Remove(barcode);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A duplicate barcode is ignored, and the first container added is kept.
        /// </summary>
        public void AddValidContainer(IBatchable container)
        {
            if (!this.validContainer.ContainsKey(container.Barcode))
            {
                this.validContainer.Add(container.Barcode, container);
            }
        }

        public void AddValidContainer(List<IBatchable> containers)
        {
            foreach (IBatchable item in containers)
            {
                AddValidContainer(item);
            }
        }

        public void RemoveValidContainer(IBatchable container)
        {
            if (this.validContainer.ContainsKey(container.Barcode))
            {
                this.validContainer.Remove(container.Barcode);
            }
        }

        public bool IsValidContainer(string barcode)
        {
            return this.validContainer.ContainsKey(barcode);
        }

        private List<AnalysisCharacteristic> GetIndividualQualitativeChars()
        {
            List<AnalysisCharacteristic> characteristics = new List<AnalysisCharacteristic>();

            foreach (AnalysisCharacteristic characteristic in this.analysisCharacteristics)
            {
                if (characteristic.IsSetAutomatically)
                {
                    characteristics.Add(characteristic);
                }
            }

            return characteristics;
        }

        /// <summary>
        /// Ice bins count by their content product; other containers count by their full product.
        /// </summary>
        private int GetNumberOfProducts(ICollection<IBatchable> containers)
        {
            List<Product> products = new List<Product>();

            foreach (IBatchable container in containers)
            {
                Product product = container is Vallalor.Babel.BO.IceBin ? (container as Vallalor.Babel.BO.IceBin).ContentProduct : container.FullProduct;
                
                if (!products.Contains(product))
                {
                    products.Add(product);
                }
            }

            return products.Count;
        }
    }
}
