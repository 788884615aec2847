using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// container bo for ice bin: a container whose content is an untracked product (e.g. dry ice),
    /// held as amount and unit of the content material.
    /// </summary>
    public class IceBin : AContainer, IBatchable
    {
        private ZMCT_ICEBINDATA iceBinData;
        private Product contentProduct;
        private bool containerMapped;
        private bool contentMapped;

        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="IceBin"/> (called by SAP delivery document)
        /// </summary>
        /// <param name="iceBinData"><see cref="IceBinData"/></param>
        /// <param name="containerData"><see cref="AContainer.ContainerData"/></param>
        public IceBin(ZMCT_ICEBINDATA iceBinData, ZMCT_CONTAINDATA containerData)
            : base(containerData)
        {
            // Copied field by field, so the setters below write to this ice bin's own instance.
            this.iceBinData = new ZMCT_ICEBINDATA();
            this.iceBinData.MANDT = iceBinData.MANDT;
            this.iceBinData.CONTAINERID = iceBinData.CONTAINERID;
            this.iceBinData.BATCHNUMBER = iceBinData.BATCHNUMBER;
            this.iceBinData.BESTBEFOREDATE = iceBinData.BESTBEFOREDATE;
            this.iceBinData.CLAIMLABEL = iceBinData.CLAIMLABEL;
            this.iceBinData.CONTENTMATNR = iceBinData.CONTENTMATNR;
            this.iceBinData.ACTUALAMOUNT = iceBinData.ACTUALAMOUNT;
            this.iceBinData.AMOUNTUNIT = iceBinData.AMOUNTUNIT;
            this.iceBinData.CLEANDATE = iceBinData.CLEANDATE;
            this.iceBinData.NEXTIMPDATE = iceBinData.NEXTIMPDATE;
            this.iceBinData.FILLDATE = iceBinData.FILLDATE;
            this.iceBinData.FILLCOUNTER = iceBinData.FILLCOUNTER;
        }

        /// <summary>
        /// Creates a new instance of <see cref="IceBin"/> but without data
        /// </summary>
        public IceBin()
        {
            this.iceBinData = new ZMCT_ICEBINDATA();
            this.ContainerType = AContainer.ContainerTypeIceBin;
            this.iceBinData.MANDT = string.Empty;
            this.iceBinData.CONTAINERID = string.Empty;
            this.iceBinData.BATCHNUMBER = string.Empty;
            this.iceBinData.BESTBEFOREDATE = string.Empty;
            this.iceBinData.CLAIMLABEL = string.Empty;
            this.iceBinData.CONTENTMATNR = string.Empty;
            this.iceBinData.AMOUNTUNIT = string.Empty;
            this.iceBinData.CLEANDATE = string.Empty;
            this.iceBinData.NEXTIMPDATE = string.Empty;
            this.iceBinData.FILLDATE = string.Empty;
            this.iceBinData.FILLCOUNTER = -1;
        }
        #endregion

        #region Properties
        /// <summary>
        /// <see cref="ZMCT_ICEBINDATA"/> holds data used for communication with SAP
        /// </summary>
        public ZMCT_ICEBINDATA IceBinData
        {
            get { return this.iceBinData; }
        }

        public string ClaimLabel
        {
            get { return iceBinData.CLAIMLABEL; }
            set
            {
                if (value == null || !value.Equals(iceBinData.CLAIMLABEL))
                {
                    iceBinData.CLAIMLABEL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string BatchNumber
        {
            get { return iceBinData.BATCHNUMBER; }
            set
            {
                if (value == null || !value.Equals(iceBinData.BATCHNUMBER))
                {
                    iceBinData.BATCHNUMBER = value != null ? value.ToUpper() : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string BestBeforeDate
        {
            get { return iceBinData.BESTBEFOREDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.BESTBEFOREDATE))
                {
                    iceBinData.BESTBEFOREDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string NextImpDate
        {
            get { return iceBinData.NEXTIMPDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.NEXTIMPDATE))
                {
                    // As for bundles, a new test date asks for every retest again.
                    CheckResult.Retest = CheckResult.RetestFilling = CheckResult.RetestMdm = CheckResult.RetestSto = 1;
                    iceBinData.NEXTIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string CleanDate
        {
            get { return iceBinData.CLEANDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.CLEANDATE))
                {
                    iceBinData.CLEANDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        public string FillDate
        {
            get { return iceBinData.FILLDATE; }
            set
            {
                if (value == null || !value.Equals(iceBinData.FILLDATE))
                {
                    iceBinData.FILLDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Amount of content in the bin, in AmountUnit.
        /// </summary>
        public decimal ActualAmount
        {
            get { return iceBinData.ACTUALAMOUNT; }
            set
            {
                if (value != iceBinData.ACTUALAMOUNT)
                {
                    iceBinData.ACTUALAMOUNT = value;
                    this.PropertyChanged = true;
                }
            }
        }

        public string AmountUnit
        {
            get { return iceBinData.AMOUNTUNIT; }
            set
            {
                if (value == null || !value.Equals(iceBinData.AMOUNTUNIT))
                {
                    iceBinData.AMOUNTUNIT = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Material number of the content
        /// </summary>
        public string ContentMatNr
        {
            get { return iceBinData.CONTENTMATNR; }
            set
            {
                if (value == null || !value.Equals(iceBinData.CONTENTMATNR))
                {
                    iceBinData.CONTENTMATNR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Oid of the content product (see Product.Oid).
        /// </summary>
        public string ContentMatNrOid
        {
            get { return this.CompanyCode + "#" + this.ContentMatNr; }
        }

        /// <summary>
        /// Setting the content product also sets ContentMatNr; null keeps the material number.
        /// </summary>
        public Product ContentProduct
        {
            get { return this.contentProduct; }
            set
            {
                this.contentProduct = value;
                if (value != null)
                {
                    this.ContentMatNr = value.ProductNumber;
                }
            }
        }

        /// <summary>
        /// The content as untracked product: content product and batch of the bin, quantity and
        /// unit from ActualAmount and AmountUnit. Setting it takes these over from the given
        /// product.
        /// </summary>
        public MassProduct Content
        {
            get
            {
                MassProduct content = new MassProduct(this.contentProduct, this.BatchNumber);
                content.BestBeforeDate = this.BestBeforeDate;
                content.Quantity = this.ActualAmount;
                content.Unit = this.AmountUnit;
                return content;
            }
            set
            {
                this.ContentProduct = value.Product;
                this.BatchNumber = value.BatchNumber;
                this.BestBeforeDate = value.BestBeforeDate;
                this.ActualAmount = value.Quantity;
                this.AmountUnit = value.Unit;
            }
        }

        /// <summary>
        /// Set while the bin itself is mapped to a delivery item.
        /// </summary>
        public bool ContainerMapped
        {
            get { return this.containerMapped; }
            set { this.containerMapped = value; }
        }

        /// <summary>
        /// Set while the content of the bin is mapped to a delivery item.
        /// </summary>
        public bool ContentMapped
        {
            get { return this.contentMapped; }
            set { this.contentMapped = value; }
        }

        /// <summary>
        /// Best-before date minus the minimum remaining shelf life of the content product (see
        /// Bundle.MinShelfLifeUnderRunDate); DateTime.MaxValue when there is nothing to check.
        /// </summary>
        public DateTime MinShelfLifeUnderRunDate
        {
            get
            {
                return MinShelfLifeUnderRunDateOf(this.iceBinData.BESTBEFOREDATE, this.contentProduct);
            }
        }

        /// <summary>
        /// fill counter
        /// </summary>
        public int FillCounter
        {
            get { return iceBinData.FILLCOUNTER; }
            set { iceBinData.FILLCOUNTER = value; }
        }

        /// <summary>
        /// always false for an ice bin
        /// </summary>
        public bool IsBundle
        {
            get { return false; }
        }

        /// <summary>
        /// always false for an ice bin
        /// </summary>
        public bool IsCylinder
        {
            get { return false; }
        }

        /// <summary>
        /// always true for an ice bin
        /// </summary>
        public bool IsIceBin
        {
            get { return true; }
        }

        /// <summary>
        /// sets a container to empty: the content amount, batch and best-before date are cleared
        /// </summary>
        public void SetEmpty()
        {
            BatchNumber = String.Empty;
            BestBeforeDate = String.Empty;
            ActualAmount = 0;

            AufNr = String.Empty;
            PosNr = String.Empty;
            Status = ABabelObjectConst.MovementStatusValid;
        }
        #endregion
    }
}
