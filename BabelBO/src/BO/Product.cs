using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// This class provides attributes to describe a product. You can retrieve a product
    /// via the SAP system with the method GetProduct from BabelSession with a given product 
    /// number.
    /// </summary>
    public class Product : Vallalor.Babel.Persistence.APersistentObject, IMultipleChoiceItem
    {
        private const string ctCylinder = "01";
		private const string ctBundle   = "02";
		private const string ctPallet   = "03";
		private const string ctIceBin   = "04";
		private const string ctGeneric  = "05";
       
        private const string analysisChargeBatchGroup = "04";
		private const string analysisIndividual       = "03";
		private const string analysisSingleBatch      = "02";
		private const string analysisChargeBatch      = "01";

		private const string productTypeFert         = "FERT";
		private const string productTypeHalb         = "HALB";
		private const string productTypeLeer         = "LEER";
        private const string productTypeErsa         = "ERSA";

		private const string segmentHealthCare       = "01";
		private const string segmentFood             = "02";
		private const string segmentCuttingWelding    = "03";
		private const string segmentNotAllocated     = "04";
        private const string segmentPharma           = "05";

        private const int standardProductNumberLength = 9;
        private const int gasCodeDigitIndex = 1;
		
		private const int pressureDigitIndex          = 5;
		private const int sizeDigitIndex              = 6;

        private const string pressure300bar           = "300";
		private const string pressure200bar           = "200";
		private const string pressure150bar           = "150";
		private const string pressureOther            = "001";
		private const string pressureDissolved        = "002";
        private const string pressureNotApplicable    = "003";

        private const string unknownCylinderMatnr    = "219017071";
		private const string unknownCylinderCustomerMatnr = "419017071";
		private const string unknownBundleMatnr      = "219017081";
		private const string unknownBundleCustomerMatnr = "419017081";
		private const string unknownIcebinMatnr      = "219017111"; 
		private const string unknownIcebinCustomerMatnr = "419017111"; 
		private const string unknownPalletMatnr      = "219017091";
        private const string unknownPalletCustomerMatnr = "419017091";
        private const string unknownGenericMatnr     = "219011121";
        private const string unknownGenericCustomerMatnr = "419011121";

        private const string ctCylinderCustomer = "91";
        private const string ctBundleCustomer = "92";
        private const string ctPalletCustomer = "93";
        private const string ctIcebinCustomer = "94";
        private const string ctGenericCustomer = "95";

        private const string unknownProductOwnFlag = "01";
		private const string unknownProductCustomerFlag = "02";
        private const string productCodeSerinox       = "0523";

		private Vallalor.Babel.SapWas.ZMCT_S_PRODUCT product                    = null;
		private List<ProductDescription> productDescriptions     = new List<ProductDescription>();
		private bool isUnknownProduct                            = false;

        public Product()
        {
            // The parameterless constructor starts from an empty ERP structure, so its string
            // fields keep their defaults until they are assigned. The Is* checks call Equals on
            // these fields and throw if a field is null.
            this.product                    = new Vallalor.Babel.SapWas.ZMCT_S_PRODUCT();
        }
        
        /// <summary>
        /// Creates a product from the given SAP product structure.
        /// </summary>
        public Product(Vallalor.Babel.SapWas.ZMCT_S_PRODUCT product)
        {
            this.product = product;
        }

        /// <summary>
        /// ID of the persistent object in the Oid persistence map
        /// </summary>
        public string Oid
        {
            // The Oid combines the company code and the material number, so the same number under
            // two companies gives two distinct keys. The setter ignores its value because the Oid
            // is always derived.
            get { return this.BuKrs + "#" + this.ProductNumber; }
            set { }
        }

        /// <summary>
        /// Company code
        /// </summary>
        public string BuKrs
        {
            get { return this.product.BUKRS; }
            set { this.product.BUKRS = value; }
        }

        /// <summary>
        /// Product number (= material number) [10]
        /// </summary>
        public string ProductNumber
        {
            get { return this.product.PRODUCTNUMBER; }
            set { this.product.PRODUCTNUMBER = value; }
        }

        /// <summary>
        /// Product type [4]
        /// </summary>
        public string ProductType
        {
            get { return this.product.PRODUCTTYPE; }
            set { this.product.PRODUCTTYPE = value; }
        }

        /// <summary>
        /// Sales unit (= base unit of measure) [3]
        /// </summary>
        public string SalesUnit
        {
            get { return this.product.SALESUNIT; }
            set { this.product.SALESUNIT = value; }
        }

        /// <summary>
        /// Product division [2]
        /// </summary>
        public string Spart
        {
            get { return this.product.SPART; }
            set { this.product.SPART = value; }
        }

        /// <summary>
        /// Number of days before expiration date
        /// </summary>
        public decimal BestBefore
        {
            get { return this.product.BESTBEFORE; }
            set { this.product.BESTBEFORE = value; }
        }

        /// <summary>
        /// Tracking status of product [2]
        /// </summary>
        public string Tracked
        {
            get { return this.product.TRACKED; }
            set { this.product.TRACKED = value; }
        }

        /// <summary>
        /// Indicator for "Batch Management" [1]
        /// </summary>
        public string Batch
        {
            get { return this.product.BATCH; }
            set { this.product.BATCH = value; }
        }

        /// <summary>
        /// Analysis type [2]
        /// </summary>
        public string AnalysisType
        {
            get { return this.product.ANALYSISTYPE; }
            set { this.product.ANALYSISTYPE = value; }
        }
        
        /// <summary>
        /// Indicator if container is of customer type [1]
        /// </summary>
        public string CustomerOwned
        {
            get { return this.product.CUSTOMEROWNED; }
            set { this.product.CUSTOMEROWNED = value; }
        }

        /// <summary>
        /// Indicator if product is configurable [1]
        /// </summary>
        public string Configurable
        {
            get { return this.product.CONFIGURABLE; }
            set { this.product.CONFIGURABLE = value; }
        }

        /// <summary>
        /// Unit volume
        /// </summary>
        public decimal Volum
        {
            get { return this.product.VOLUM; }
            set { this.product.VOLUM = value; }
        }

        /// <summary>
        /// Dimension of volume [3]
        /// </summary>
        public string VolEh
        {
            get { return this.product.VOLEH; }
            set { this.product.VOLEH = value; }
        }

        /// <summary>
        /// Period after which test is necessary 
        /// (left-aligned = gas exchange, right-aligned = tub exchange) [3]
        /// </summary>
        public decimal MhdRz
        {
            get { return this.product.MHDRZ; }
            set { this.product.MHDRZ = value; }
        }

        /// <summary>
        /// Weight
        /// </summary>
        public decimal BrGew
        {
            get { return this.product.BRGEW; }
            set { this.product.BRGEW = value; }
        }

        /// <summary>
        /// Test pressure for the product
        /// </summary>
        public decimal TestPressure
        {
            get { return this.product.ZZ_PRESS; }
            set { this.product.ZZ_PRESS = value; }
        }

        /// <summary>
        /// Indicator for period unit for retest dates [1]
        /// </summary>
        public string Iprkz
        {
            get { return this.product.IPRKZ; }
            set { this.product.IPRKZ = value; }
        }


        /// <summary>
        /// Product Group [2]
        /// </summary>
        public string ProductGroup
        {
            get { return this.product.ZZ_PRODU; }
            set { this.product.ZZ_PRODU = value; }
        }

        /// <summary>
        /// Product category [2]
        /// </summary>
        public string ProductCategory
        {
            get { return this.product.ZZ_QUALI; }
            set { this.product.ZZ_QUALI = value; }
        }

        /// <summary>
        /// Material segment [2]
        /// </summary>
        public string ProductSegment
        {
            get { return this.product.ZZ_MASEG; }
            set { this.product.ZZ_MASEG = value; }
        }

        /// <summary>
        /// Filling pressure
        /// </summary>
        public string FillPressure
        {
            get { return this.product.ZZ_FILL_PRESSURE; }
            set { this.product.ZZ_FILL_PRESSURE = value; }
        }
        /// <summary>
        /// Valuation category [1]
        /// </summary>
        public string ValuationCategory
        {
            get { return this.product.BWTTY; }
            set { this.product.BWTTY = value; }
        }

		/// <summary>
		/// If container is customer owned
		/// </summary>
		public bool IsCustomerOwned
		{
			get { return this.product.CUSTOMEROWNED.Equals("X"); }
		}

		/// <summary>
		/// Indicator for FERT
		/// </summary>
		public bool IsFert
		{
			get { return this.ProductType.Equals(productTypeFert); }
		}

		/// <summary>
		/// Indicator for HALB and FERT
		/// </summary>
		public bool IsFull
		{
			get { return this.ProductType.Equals(productTypeFert) || this.ProductType.Equals(productTypeHalb); }
		}

		/// <summary>
		/// Indicator for HALB
		/// </summary>
		public bool IsHalb
		{
			get { return this.ProductType.Equals(productTypeHalb); }
		}

        /// <summary>
        /// Indicator for leased products
        /// </summary>
        public bool IsErsa
        {
            get { return this.ProductType.Equals(productTypeErsa); }
        }

		/// <summary>
		/// Indicator for LEER
		/// </summary>
		public bool IsEmpty
		{
			get { return this.ProductType.Equals(productTypeLeer); }
		}
		
		/// <summary>
		/// Indicating if product is tracked
		/// </summary>
		public bool IsTracked
		{
			get { return this.product.TRACKED.Equals("01");}
		}

		/// <summary>
		/// Indication if product is container product
		/// </summary>
		public bool IsContainerProduct
		{
			// A container product must be tracked and have a non-empty container type. Tracked
			// products with an empty type are ice bin content.
			get { return this.product.TRACKED.Equals("01") && !this.product.CONTAINERTYPE.Equals(string.Empty);}
		}

		/// <summary>
		/// Indication if product is mass product
		/// </summary>
		public bool IsMassproduct
		{
			get { return this.product.TRACKED.Equals("02");}
		}

		/// <summary>
		/// Indication if product is offline service
		/// </summary>
		public bool IsServiceOffline
		{
			get { return this.product.TRACKED.Equals("03");}
		}

		/// <summary>
		/// Indication if product is online service
		/// </summary>
		public bool IsServiceOnline
		{
			get { return this.product.TRACKED.Equals("04");}
		}

		/// <summary>
		/// Indicator for container of type cylinder
		/// </summary>
		public bool IsCylinder
		{
			get { return this.product.CONTAINERTYPE.Equals(ctCylinder); }
		}

		/// <summary>
		/// Indicator for container of type pallet
		/// </summary>
		public bool IsPallet
		{
			get { return this.product.CONTAINERTYPE.Equals(ctPallet); }
		}

		/// <summary>
		/// Indicator for container of type bundle
		/// </summary>
		public bool IsBundle
		{
			get { return this.product.CONTAINERTYPE.Equals(ctBundle); }
		}

        /// <summary>
        /// Indicator for container type generic
        /// </summary>
        public bool IsGeneric
        {
            get { return this.product.CONTAINERTYPE.Equals(ctGeneric);}
        }

		/// <summary>
		/// Indicator for container of type iceBin
		/// </summary>
		public bool IsIceBin
		{
			get { return this.product.CONTAINERTYPE.Equals(ctIceBin); }
		}
		
		/// <summary>
		/// Indicating products for IceBins
		/// </summary>
		public bool IsIceBinContent
		{
			get { return this.product.TRACKED.Equals("01") && this.product.CONTAINERTYPE.Equals(string.Empty); }
		}

		/// <summary>
		/// Indication if product is untracked
		/// </summary>
		public bool IsUntracked
		{
			get { return this.product.TRACKED.Equals("02");}
		}

		/// <summary>
		/// Indication if product is either batchmanaged OR splitvaluated.
		/// Attention! To check whether a product is batch-managed, use the method IsBatchManagement!
		/// </summary>
		public bool IsBatchOrSplitValuation
		{
			get { return this.product.BATCH.Equals("X"); }
		}

		/// <summary>
		/// Indication if product is batch managed.<br> 
		/// If the valuation category is not filled, product is batch but not split-valuated.
		/// </summary>
		public bool IsBatchManaged
		{
			// Split valuation is decided only by a non-empty valuation category. The batch flag
			// alone cannot tell batch management apart from split valuation.
			get { return this.IsBatchOrSplitValuation && !this.IsSplitValuation; }
		}

		/// <summary>
		/// Indication if product is split-valuated.<br>
		/// If the valuation category is not filled, product is batch but not split-valuated.
		/// </summary>
		public bool IsSplitValuation
		{
			get { return !this.product.BWTTY.Equals(string.Empty); }
		}

		/// <summary>
		/// Indication if product is food type
		/// </summary>
		public bool IsFood
		{
			get { return this.product.ZZ_MASEG.Equals(segmentFood); }
		}

        public bool IsPharma
        {
            get { return this.product.ZZ_MASEG.Equals(segmentPharma); }
        }

		/// <summary>
		/// Indication if product is product is 9 digit product (old noMenclatura)
		/// </summary>
		public bool Is9Digit
		{
			get { return this.ProductNumber.Length.Equals(standardProductNumberLength); }
		}

		/// <summary>
		/// Container Type
		/// </summary>
		public string ContainerType
		{
			get { return this.product.CONTAINERTYPE; }
			set { this.product.CONTAINERTYPE = value; }
		}


		/// <summary>
		/// Returns the container type for unknown product with additional info if it is user or customer type.
		/// </summary>
		public string ContainerTypeUnknownProduct
		{
			get 
			{
				// Customer-owned containers report the 9x variant of their type, for example 01
				// becomes 91. An unmapped type, or any container that is not customer owned,
				// reports the raw type.
				if(this.IsCustomerOwned)
				{
					switch(this.product.CONTAINERTYPE)
					{
						case ctCylinder:
							return ctCylinderCustomer;
						case ctBundle:
							return ctBundleCustomer;
						case ctPallet:
							return ctPalletCustomer;
						case ctIceBin:
							return ctIcebinCustomer;
					    case ctGeneric:
					        return ctGenericCustomer;
							default:
							break;
					}
				}
				return this.product.CONTAINERTYPE;
			}
		}

		/// <summary>
		/// List with product descriptions
		/// </summary>
		public List<ProductDescription> ProductDescriptions
		{
			get { return productDescriptions; }
			set { productDescriptions = value; }
		}

		/// <summary>
		///If product is configurable
		/// </summary>
		public bool IsConfigurable
		{
			get { return this.product.CONFIGURABLE.Equals("X"); }
		}
		
		/// <summary>
		/// Analysis type
		/// </summary>
		public Analysis Analysis
		{
			get 
			{
				if(this.AnalysisType.Equals(analysisChargeBatch))
				{
					return Analysis.R3BatchAnalysis;
				} 
				else if(this.AnalysisType.Equals(analysisIndividual))
				{
					return Analysis.IndividualAnalyses;
				} 
				else if(this.AnalysisType.Equals(analysisSingleBatch))
				{
					return Analysis.FillingStationBatchAnalysis;
				} 
				else if(this.AnalysisType.Equals(analysisChargeBatchGroup))
				{
					return Analysis.R3BatchGroupAnalysis;
				}
				else 
				{
					return Analysis.NoAnalysis;
				} 
			}
		}

		/// <summary>
		/// Type of Container
		/// </summary>		
		public ContainerType TypeOfContainer
		{
			get 
			{
				switch(this.ContainerType)
				{
					case ctCylinder:
						return Vallalor.Babel.BO.ContainerType.Cylinder;
					case ctBundle:
						return Vallalor.Babel.BO.ContainerType.Bundle;
                    case ctGeneric:
                        return Vallalor.Babel.BO.ContainerType.Generic;
					case ctIceBin:
						return Vallalor.Babel.BO.ContainerType.IceBin;
					case ctPallet:
						return Vallalor.Babel.BO.ContainerType.Pallet;
					default:
						// Tracked products without a container type are treated as ice bin
						// content, so they report IceBin even though no ice bin code is set.
						if(this.IsIceBinContent)
							return Vallalor.Babel.BO.ContainerType.IceBin;

						return Vallalor.Babel.BO.ContainerType.None;
				} 
			}
		}

		/// <summary>
		/// product pressure
		/// </summary>
		public Pressure Pressure
		{
			get 
			{
				// Fill pressure is read only for 9-digit numbers. Other lengths report
				// NotApplicable whatever the field holds.
				if(!this.Is9Digit)
					return Pressure.NotApplicable;
		
				switch(this.product.ZZ_FILL_PRESSURE)
				{
					case pressure300bar:
						return Pressure.Bar300;

					case pressure200bar:
						return Pressure.Bar200;

					case pressure150bar:
						return Pressure.Bar150;

					case pressureOther:
						return Pressure.OtherPressure;

					case pressureDissolved:
						return Pressure.Dissolved;

					case pressureNotApplicable:
						return Pressure.NotApplicable;

					// A fill pressure value that matches no known code, including an empty one,
					// maps to Empty rather than NotApplicable.
					default:
						return Pressure.Empty;
				}
			}
		}

		/// <summary>
		/// Flag for indicating unknown products
		/// </summary>
		public bool IsUnknownProduct
		{
			get { return this.isUnknownProduct; }
		}

		/// <summary>
		/// UnknownProductFlag
		/// </summary>
		public string UnknownProductFlag
		{
			get 
			{
				if(!this.isUnknownProduct)
					return string.Empty;

				if(this.IsCustomerOwned)
					return unknownProductCustomerFlag;
				else
					return unknownProductOwnFlag;
			}
		}


		/// <summary>
		/// For checking whether the productNumber has 9 digits or not.
		/// </summary>
		public bool IsStandardProductNumberLength
		{
			get 
			{
				return this.product.PRODUCTNUMBER.Length.Equals(standardProductNumberLength);
			}
		}


		/// <summary>
		/// Text for multiple choice: include Product number and product description
		/// </summary>
		public string MultipleChoiceText
		{
			get { return this.ProductNumber + " - " + this.GetProductDescription().Description;}
		}
		/// <summary>
		/// Text for multiple choice but in different lines: include Product number and product description
		/// </summary>
		public string MultipleChoiceTextLineSeparated
		{
			get { return this.ProductNumber + "\n" + this.GetProductDescription().Description;}

			
		}

		/// <summary>
		/// Indicator if products should be provided to backend via makeBooking command
		/// </summary>
		/// <returns></returns>
		public bool IsRelevantStatusForAutoService(string containerStatus)
		{
			// && binds tighter than ||, so this reads as: a FERT product in status 02, or an empty
			// product in status 01 that is not a pallet (type 03).
			return this.IsFert && containerStatus.Equals("02") || this.IsEmpty && containerStatus.Equals("01") && ! this.ContainerType.Equals(ctPallet);
		}

		#region methods for description
		/// <summary>
		/// Method delivering the product description in the language code (twom letters)
		/// </summary>
		/// <param name="lang">ISO-code of language (2-letter)</param>
		/// <returns>description text</returns>
		public ProductDescription GetProductDescription(string lang)
		{
			//Lang from 2-letter ISO-code to SAP-Code
			lang = BabelAppContext.BabelContext.Languages.GetSapConnector(lang);

			// Languages are compared case-insensitively against the ERP code converted above.
			foreach (ProductDescription productDescription in productDescriptions)
			{
				if(productDescription.Language.ToUpper().Equals(lang.ToUpper()))
				{
					return productDescription;
				}
			}

			// If the requested language is missing, any stored description is preferred over the
			// missing-text resource. Only an empty list produces a synthetic description.
			if(productDescriptions.Count > 0) 
			{
				// return first product description if language not found
				return productDescriptions[0];
			}
			return new ProductDescription() 
			{
				Language      = lang, 
				ProductNumber = this.ProductNumber, 
				Description   = BabelAppContext.BabelContext.BabelResourceManager.GetString("PRODUCT_DESC_MISSING"),
				Unit          = string.Empty
			};
		}

		/// <summary>
		/// Method delivering the product description in the current language code
		/// </summary>
		/// <returns>product description</returns>
		public ProductDescription GetProductDescription()
		{
			return this.GetProductDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
		}

		/// <summary>
		/// Method delivering the product description in the language code (twom letters)
		/// </summary>
		/// <param name="lang">ISO-code of language (2-letter)</param>
		/// <returns>description text</returns>
		public string GetUnitDescription(string lang)
		{
			// As in GetProductDescription, lang is converted to the ERP code before comparison.
			lang = BabelAppContext.BabelContext.Languages.GetSapConnector(lang);
			foreach (ProductDescription productDescription in productDescriptions)
			{
				if(productDescription.Language.ToUpper().Equals(lang.ToUpper()))
				{
					return productDescription.Unit;
				}
			}

			if(productDescriptions.Count > 0) 
			{
				// return first product description if language not found
				return productDescriptions[0].Unit;
			}
			// With no descriptions at all, the raw sales unit is returned as the unit text.
			return this.SalesUnit;
		}

		/// <summary>
		/// Method delivering the product description in the current language code
		/// </summary>
		/// <returns>product description</returns>
		public string GetUnitDescription()
		{
			return this.GetUnitDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
		}
		#endregion

		/// <summary>
		/// Returns the identifier of this product, built from its type name and Oid.
		/// </summary>
		public override object GetIdentifier()
		{
			// The type name is prefixed to the Oid so that identifiers stay distinct across object
			// types that use the same Oid scheme.
			return this.GetType().ToString() + "#" + this.Oid;
		}

		/// <summary>
		/// Checks if size of product is compatible, to be able to change the product.
		/// </summary>
		/// <param name="newProductNumber">Product Number of product which should be checked</param>
		public bool CheckSize(string newProductNumber)
		{
			try
			{
				// Only the first size digit is parsed. A non-numeric digit or a number shorter
				// than 7 characters throws here, and the catch below reports the pair as not
				// compatible.
				int digitSizeNew     = int.Parse(newProductNumber.Substring(sizeDigitIndex, 1));
				int digitSizeCurrent = int.Parse(this.ProductNumber.Substring(sizeDigitIndex, 1));

				string currentGasCode = this.GetGasCode(this.ProductNumber);
				string newGasCode     = this.GetGasCode(newProductNumber);

                // A Serinox gas code on either side skips the size check completely. For example,
                // 105230200 can be swapped with any 9-digit number of any size.
                if (currentGasCode.Equals(productCodeSerinox) ||
                    newGasCode.Equals(productCodeSerinox))
                {
                    return true;
                }

				// Check size: if both sizes are 3 or below, both sizes must be the same.
				if(digitSizeNew <= 3 && digitSizeCurrent <= 3)
				{
					// digit sizeNew and sizeCurrent are not the same --> size needs to be the same, not compatible
					if(!newProductNumber.Substring(sizeDigitIndex, 2).Equals(this.ProductNumber.Substring(sizeDigitIndex, 2)))
					{
						return false;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks if the given product has the same graspsolv code and the same size
		/// </summary>
		/// <param name="newProductNumber"></param>
		public bool ProductIsCompatible(string newProductNumber, bool pressureCheck, CompatibilityCheck checkType)
		{
            int productNumberLength = this.ProductNumber.Length;
			// don't know how to handle products of various length
			if(!productNumberLength.Equals(standardProductNumberLength) || ! newProductNumber.Length.Equals(standardProductNumberLength))
			{
				return true;
			}

			// The size check runs before the gas code comparison. A size mismatch rejects the pair
			// even when the gas codes are equal.
			if(!this.CheckSize(newProductNumber))
			{
				return false;
			}

			string currentGasCode = this.GetGasCode(this.ProductNumber);
			string newGasCode     = this.GetGasCode(newProductNumber);

			//if gas codes are the same, no exchange needs to be applied.
			if(currentGasCode.Equals(newGasCode))
			{
				return true;
			}
            // The pressureCheck parameter is not used anywhere in this method.
            return BabelSession.Instance.GasCodeUtil.GasCodesCompatible(currentGasCode, newGasCode, checkType);
        }

		/// <summary>
		/// gets and sets the special unknown Product for given container containertype
		/// </summary>
		/// <param name="containertype">containertype: attention! not alphanum key but clear type of container 01 - bundle </param>
		/// <param name="ownerFlag"></param>
		public static Product getUnknownProduct(string containertype, string ownerFlag)
		{
			// Only flag 02 means customer owned. Any other flag, including 01, asks for the own
			// placeholder, and a null flag throws.
			return getUnknownProduct(containertype, ownerFlag.Equals(unknownProductCustomerFlag));
		}

		/// <summary>
		/// gets and sets the special unknown Product for given container containertype
		/// </summary>
		public static Product getUnknownProduct(string containertype)
		{
			// Customer codes 91 to 95 are mapped back to own types 01 to 05 and flagged as
			// customer owned. Any other code is passed through unchanged as an own container.
			string type = string.Empty;

			switch (containertype)
			{
				case ctCylinderCustomer:
				    type = ctCylinder;
				    break;
				case ctBundleCustomer: 
				    type = ctBundle;
				    break;
				case ctPalletCustomer: 
				    type = ctPallet;
				    break;
				case ctIcebinCustomer: 
				    type = ctIceBin;
				    break;
				case ctGenericCustomer:
					type = ctGeneric;
					break;
				default:
				    type = containertype;
				    break;
			}
			return getUnknownProduct(type, containertype.Equals(ctCylinderCustomer)
												|| containertype.Equals(ctBundleCustomer)
												|| containertype.Equals(ctPalletCustomer)
												|| containertype.Equals(ctIcebinCustomer)
												|| containertype.Equals(ctGenericCustomer));
		}

		/// <summary>
		/// gets and sets the special unknown Product for given container containertype
		/// </summary>
		/// <param name="containertype">containertype: attention! not alphanum key but clear type of container 01 - bundle </param>
		/// <param name="customerOwned">if true, special product for customer flaschen</param>
		public static Product getUnknownProduct(string containertype, bool customerOwned)
		{
			// With no logged-on user there is no company code for the placeholder, so null is
			// returned before anything is built.
			if (BabelSession.Instance.User == null)
			{
				return null;
			}

            Product prod = null;

            switch (containertype)
            {
                case ctCylinder :
                    prod = customerOwned == false
                               ? InitUnknownProduct(ctCylinder, "UNKNOWN_CYLINDER_DESCRIPTION",
                                                    unknownCylinderMatnr, customerOwned)
                               : InitUnknownProduct(ctCylinder, "UNKNOWN_CYLINDER_CUSTOMER_DESCRIPTION",
                                                    unknownCylinderCustomerMatnr, customerOwned);
                    break;

                case ctBundle :
                    prod = customerOwned == false
                               ? InitUnknownProduct(ctBundle, "UNKNOWN_BUNDLE_DESCRIPTION", unknownBundleMatnr,
                                                    customerOwned)
                               : InitUnknownProduct(ctBundle, "UNKNOWN_BUNDLE_CUSTOMER_DESCRIPTION",
                                                    unknownBundleCustomerMatnr, customerOwned);
                    break;

                case ctPallet :
                    prod = customerOwned == false
                               ? InitUnknownProduct(ctPallet, "UNKNOWN_PALLET_DESCRIPTION", unknownPalletMatnr,
                                                    customerOwned)
                               : InitUnknownProduct(ctPallet, "UNKNOWN_PALLET_CUSTOMER_DESCRIPTION",
                                                    unknownPalletCustomerMatnr, customerOwned);
                    break;

                case ctIceBin :
                    prod = customerOwned == false
                               ? InitUnknownProduct(ctIceBin, "UNKNOWN_ICEBIN_DESCRIPTION", unknownIcebinMatnr,
                                                    customerOwned)
                               : InitUnknownProduct(ctIceBin, "UNKNOWN_ICEBIN_CUSTOMER_DESCRIPTION",
                                                    unknownIcebinCustomerMatnr, customerOwned);
                    break;

                case ctGeneric:
                    prod = customerOwned == false
                               ? InitUnknownProduct(ctGeneric, "UNKNOWN_GENERIC_DESCRIPTION", unknownGenericMatnr,
                                                    customerOwned)
                               : InitUnknownProduct(ctGeneric, "UNKNOWN_GENERIC_CUSTOMER_DESCRIPTION",
                                                    unknownGenericCustomerMatnr, customerOwned);
                    break;

                // Only the five own container types are accepted here. Customer codes such as 91
                // must first be mapped by the single-argument overload, or null is returned.
                default:
                    return null;
            }
            return prod;
		}

		/// <summary>
		/// Method for Initialising unknown Product
		/// </summary>
		/// <param name="containertype"></param>
		/// <param name="descriptionResource"></param>
		/// <param name="matnr"></param>
		/// <param name="customerOwned"></param>
		private static Product InitUnknownProduct(string containertype, string descriptionResource, string matnr, bool customerOwned)
		{
			// try to load unknown product
			Product product = BabelSession.Instance.GetProduct(matnr);
			if(product != null   && product.IsTracked && product.IsEmpty
				                 && product.ContainerType.Equals(containertype))
			{
				// product already found, return this product
				return product;
			}
			// no product found so create the unknown product.
			product = new Product();
			product.Batch           = string.Empty;
			product.BestBefore      = 0;
			//company code for unknown product must be same as for logged on customer!
			product.BuKrs           = BabelSession.Instance.User.CompanyCode;
			product.Configurable    = string.Empty;
			product.ContainerType   = containertype;
			
			ZMCT_S_PRODUCTDESCRIPTION description = new ZMCT_S_PRODUCTDESCRIPTION();
			description.PRODUCTNUMBER   = matnr;
			// An empty language never equals a looked-up language code, so GetProductDescription
			// returns this entry through its first-entry fallback.
			description.LANGUAGE        = string.Empty;
			description.DESCRIPTION     = BabelAppContext.BabelContext.BabelResourceManager.GetString(descriptionResource);
			description.UNIT            = "ST";
			product.ProductDescriptions.Add(new ProductDescription(description));

			product.ProductNumber   = matnr;
			product.ProductType     = productTypeLeer;
			product.SalesUnit       = "ST";
			product.Tracked         = "01";

			product.CustomerOwned   = customerOwned ? "X" : string.Empty;
			product.Spart           = string.Empty;
			product.VolEh           = string.Empty;
			product.Volum           = 0;
            
			// Only placeholders built here are flagged as unknown. A placeholder loaded from the
			// ERP above keeps the flag false, so its UnknownProductFlag is empty.
			product.isUnknownProduct = true;
			return product;
		}

		/// <summary>
		/// Exchanges the incompatible product with a compatible one
		/// </summary>
		/// <param name="productGroup">Product group of product</param>
		public Product ExchangeGasCode(ProductGroup productGroup)
		{
			// Only 9-digit numbers can be rebuilt. Any other length, or a null group, returns
			// null, which callers must handle.
			if(this.ProductNumber.Length.Equals(standardProductNumberLength) && productGroup != null)
			{
				// provide matnr beginning with new gascode and following the rest of the current product number
				string matnr = this.ProductNumber.Substring(0, 1) + productGroup.GasCode + this.ProductNumber.Substring(5, 4);

				// if the product is not compatible
				Product exchangeProduct = BabelSession.Instance.GetProduct(matnr);

                // An incompatible exchange product is refused only when all of these hold: it
                // exists, it is not ice bin content, and FILLING_USE_GASCODES is active for the
                // user. If any of them fails, the exchange product or null is returned without a
                // compatibility check.
                if (exchangeProduct != null
                    && !exchangeProduct.IsIceBinContent
                    && BabelSession.Instance.User.ParameterActive("FILLING_USE_GASCODES")
                    && !this.ProductIsCompatible(exchangeProduct.ProductNumber, true, CompatibilityCheck.filling))
                {
					throw new Babel.Exceptions.ProductIncompatibleException(this, exchangeProduct);
				}
                
				return exchangeProduct;
			}
			return null;
		}
	
		/// <summary>
		/// method calculates bestBefore date (Now + BestBefore [days] or next retest date
		/// </summary>
		public DateTime GetBestBeforeDate()
		{
			// BestBefore is a decimal, so comparing it with string.Empty is always false. Only the
			// batch or split valuation flag leads to this early return.
			if(this.IsBatchOrSplitValuation || this.BestBefore.Equals(string.Empty))
			{
				// no best before for batch or split-valuated product
				return DateTime.Now;
			}

			try
			{
				
				// Iprkz sets the unit of BestBefore: empty for days, 1 for weeks, 2 for months, 3
				// for years. For example, BestBefore 3 with Iprkz "1" gives now plus 21 days, and
				// with "2" it gives now plus 3 months.
				switch(this.Iprkz)
				{
					case ABabelObjectConst.PeriodIndicatorDay :
						return DateTime.Now.AddDays(decimal.ToDouble(this.BestBefore));

					case ABabelObjectConst.PeriodIndicatorWeek :
						// weeks
						return DateTime.Now.AddDays(decimal.ToDouble(this.BestBefore) * 7);

					case ABabelObjectConst.PeriodIndicatorMonth :
						// months
						return DateTime.Now.AddMonths(decimal.ToInt32(this.BestBefore));

					case ABabelObjectConst.PeriodIndicatorYear :
						// year
						return DateTime.Now.AddYears(decimal.ToInt32(this.BestBefore));

					// An unknown unit indicator gives today as the date, so the product expires at
					// once.
					default :
						return DateTime.Now;
				}
			}
			catch 
			{
				return DateTime.Now;
			}
		}

        private string GetGasCode(string productNumber)
        {
            try
            {
                // The gas code is the four characters after the first one (indices 1 to 4). A
                // number shorter than 5 characters gives an empty string here, and two such empty
                // codes count as equal gas codes.
                return productNumber.Substring(gasCodeDigitIndex, 4);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
