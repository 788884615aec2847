using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO.Util; 
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// container bo for bundle
    /// </summary>
    public class Bundle : AContainer, IBatchable
    {
        /// <summary>
        /// cylCount holds the cylinder count from the last PropertyChanged = false. It starts at 0,
        /// so any cylinders in the list report a change until that reset.
        /// </summary>
        private CylinderList cylinder;
        private ZMCT_BUNDLEDATA bundleData;
        private int cylCount;
        #region Constructors
        /// <summary>
        /// Creates a new instance of <see cref="Bundle"/> (called by SAP delivery document)
        /// </summary>
        /// <param name="bundleData"><see cref="BundleData"/></param>
        /// <param name="containerData"><see cref="AContainer.ContainerData"/></param>
        public Bundle(ZMCT_BUNDLEDATA bundleData, ZMCT_CONTAINDATA containerData)
            : base(containerData)
        {
            // Every field is copied into a new ZMCT_BUNDLEDATA, so the setters below write to this
            // bundle's own instance and not to the one passed in. A field added to ZMCT_BUNDLEDATA
            // must also be copied here, or it keeps its default.
            this.bundleData = new ZMCT_BUNDLEDATA();
            this.bundleData.BATCHNUMBER = bundleData.BATCHNUMBER;
            this.bundleData.BESTBEFOREDATE = bundleData.BESTBEFOREDATE;
            this.bundleData.CLAIMLABEL = bundleData.CLAIMLABEL;
            this.bundleData.CONTAINERID = bundleData.CONTAINERID;
            this.bundleData.MANDT = bundleData.MANDT;
            this.bundleData.NEXTIMPDATE = bundleData.NEXTIMPDATE;
            this.bundleData.STAMPEDFOR = bundleData.STAMPEDFOR;
            this.bundleData.TEXTONCYL = bundleData.TEXTONCYL;
            this.bundleData.TOXIC = bundleData.TOXIC;
            this.bundleData.VALVESERNUMBER = bundleData.VALVESERNUMBER;
            this.bundleData.FILLCOUNTER = bundleData.FILLCOUNTER;
            this.bundleData.IMEI = bundleData.IMEI;
            this.cylinder = new CylinderList(null, this);
        }

        /// <summary>
        /// Creates a new instance of <see cref="Bundle"/> but without data
        /// </summary>
        public Bundle()
        {
            // Strings start empty rather than null because MinShelfLifeUnderRunDate calls Equals
            // on BESTBEFOREDATE outside its try block.
            this.bundleData = new ZMCT_BUNDLEDATA();
            this.ContainerType = AContainer.ContainerTypeBundle;
            this.bundleData.BATCHNUMBER = string.Empty;
            this.bundleData.BESTBEFOREDATE = string.Empty;
            this.bundleData.CLAIMLABEL = string.Empty;
            this.bundleData.CONTAINERID = string.Empty;
            this.bundleData.MANDT = string.Empty;
            this.bundleData.NEXTIMPDATE = string.Empty;
            this.bundleData.STAMPEDFOR = string.Empty;
            this.bundleData.TEXTONCYL = string.Empty;
            this.bundleData.TOXIC = string.Empty;
            this.bundleData.VALVESERNUMBER = string.Empty;
            this.bundleData.FILLCOUNTER = -1;
            this.bundleData.IMEI = string.Empty;

            this.cylinder = new CylinderList(null, this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// <see cref="PropertyChanged"/> is set automatically when one of the fields changes
        /// </summary>
        public new bool PropertyChanged
        {
            // This hides the base property with new. Code that holds the object as AContainer
            // therefore reads only the base flag and misses changes in the cylinder count.
            get
            {
                if (cylCount != this.cylinder.Count)
                    return true;
                return base.PropertyChanged;
            }
            set
            {
                // Clearing the flag also snapshots the cylinder count; setting it to true leaves
                // the snapshot as it is.
                if (value == false)
                {
                    cylCount = this.cylinder.Count;
                }
                base.PropertyChanged = value;
            }
        }
        /// <summary>
        /// <see cref="ZMCT_BUNDLEDATA"/> holds data used for communication with SAP
        /// </summary>
        public ZMCT_BUNDLEDATA BundleData
        {
            get
            {
                return this.bundleData;
            }
        }
        /// <summary> 
        /// @HINT This property is FINAL
        /// </summary> 
        /// <value>ClaimLabel from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.CLAIMLABEL"/></value> 
        public System.String ClaimLabel
        {
            get { return bundleData.CLAIMLABEL; }
            set
            {
                // A null value always counts as a change and is stored as an empty string. The
                // other string setters follow the same pattern, except BatchNumber.
                if (value == null || !value.Equals(bundleData.CLAIMLABEL))
                {
                    bundleData.CLAIMLABEL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        ///  @HINT This property is FINAL
        /// </summary>
        /// <value>StampedFor from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.STAMPEDFOR"/></value> 
        public System.String StampedFor
        {
            get { return bundleData.STAMPEDFOR; }
            set
            {
                if (value == null || !value.Equals(bundleData.STAMPEDFOR))
                {
                    bundleData.STAMPEDFOR = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// @HINT This property is FINAL
        /// </summary>
        /// <value>BestBeforeDate from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.BESTBEFOREDATE"/></value> 
        public System.String BestBeforeDate
        {
            get { return bundleData.BESTBEFOREDATE; }
            set
            {
                if (value == null || !value.Equals(bundleData.BESTBEFOREDATE))
                {
                    bundleData.BESTBEFOREDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        /// Based on <see cref="BestBeforeDate"/> that means <see cref="FullProduct"/> attribute MHD_RZ and IPRKZ (is converted acordingly IPRKZ(<see cref="Product.MhdRz"/><see cref="Product.Iprkz"/>) = Y->YEARS, M->MONTHS, W->WEEKS, D->DAYS)  
        /// <example>BestBeforeDate = "20070621", FullProduct.Iprkz = "M", FullProduct.MhdRz = 3
        /// returned date would be "20070321"
        /// </example>
        /// </summary>
        public DateTime MinShelfLifeUnderRunDate
        {
            get
            {
                return MinShelfLifeUnderRunDateOf(this.bundleData.BESTBEFOREDATE, this.FullProduct);
            }
        }
        /// <summary>
        ///  @HINT This property is FINAL
        /// </summary>
        /// <value>NextImpDate from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.NEXTIMPDATE"/></value> 
        public System.String NextImpDate
        {
            get { return bundleData.NEXTIMPDATE; }
            set
            {
                if (value == null || !value.Equals(bundleData.NEXTIMPDATE))
                {
                    // Every change, including assigning null, sets all four retest flags on
                    // CheckResult to 1 before the new date is stored.
                    CheckResult.Retest = CheckResult.RetestFilling = CheckResult.RetestMdm = CheckResult.RetestSto = 1;
                    bundleData.NEXTIMPDATE = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        ///  @HINT This property is FINAL
        /// </summary>
        /// <value>TextOnCyl from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.TEXTONCYL"/></value> 
        public System.String TextOnCyl
        {
            get { return bundleData.TEXTONCYL; }
            set
            {
                if (value == null || !value.Equals(bundleData.TEXTONCYL))
                {
                    bundleData.TEXTONCYL = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        ///  @HINT This property is FINAL
        /// </summary>
        /// <value>BatchNumber from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.BATCHNUMBER"/></value> 
        public System.String BatchNumber
        {
            get { return bundleData.BATCHNUMBER; }
            set
            {
                // value must not be null, because ToUpper is called on it. The comparison uses the
                // upper-cased text, so assigning "ab12" over a stored "AB12" is not a change.
                string strInput = value.ToUpper();

                if (!strInput.Equals(bundleData.BATCHNUMBER))
                {
                    bundleData.BATCHNUMBER = strInput;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        ///  @HINT This property is FINAL
        /// </summary>
        /// <value>Toxic from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.TOXIC"/></value> 
        public System.String Toxic
        {
            get { return bundleData.TOXIC; }
            set
            {
                if (value == null || !value.Equals(bundleData.TOXIC))
                {
                    bundleData.TOXIC = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }
        /// <summary>
        ///  @HINT This property is FINAL
        /// </summary>
        /// <value>ValveSerNumber from <see cref="SAP_Messages"/> as ZMCT_BUNDLEDATA.<see cref="ZMCT_BUNDLEDATA.VALVESERNUMBER"/></value> 
        public System.String ValveSerNumber
        {
            get { return bundleData.VALVESERNUMBER; }
            set
            {
                if (value == null || !value.Equals(bundleData.VALVESERNUMBER))
                {
                    bundleData.VALVESERNUMBER = value != null ? value : string.Empty;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// @HINT This property is FINAL
        /// </summary>
        /// <value>our cylinders</value>
        public CylinderList Cylinder
        {
            get { return cylinder; }
            // Replacing the list leaves cylCount as it was, so PropertyChanged compares the new
            // list's count against the old snapshot.
            set { cylinder = value; }
        }
        /// <summary>
        /// always true for a bundle
        /// </summary>
        public bool IsBundle
        {
            get { return true; }
        }
        /// <summary>
        /// always false for a bundle
        /// </summary>
        public bool IsCylinder
        {
            get { return false; }
        }

        /// <summary>
        /// always false for a bundle
        /// </summary>
        public bool IsIceBin
        {
            get { return false; }
        }

        /// <summary>
        /// fill counter
        /// </summary>
        public int FillCounter
        {
            get { return bundleData.FILLCOUNTER; }
            set
            {
                // Unlike the string setters, this one does not set PropertyChanged.
                bundleData.FILLCOUNTER = value;
            }
        }

        /// <summary>
        /// sets a container to empty
        /// </summary>
        public void SetEmpty()
        {
            // BatchNumber and BestBeforeDate go through their setters, so each raises
            // PropertyChanged only if it held a different value.
            BatchNumber = String.Empty;
            BestBeforeDate = String.Empty;

            AufNr = String.Empty;
            PosNr = String.Empty;
            Status = ABabelObjectConst.MovementStatusValid;
        }
        #endregion

      
    }
}
