using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Visibility and mandatory setting of one field of the master data screens. The field is named
    /// by its SAP field name; the constants below are the names the screens ask for.
    /// </summary>
    public class MdmScreenConfig
    {
        #region Field names

        public const string Barcode = "BARCODE";
        public const string ContainerNumb = "CONTAINERNUMB";
        public const string CustomerNumber = "CUSTOMERNUMBER";
        public const string OriginCode = "ORIGINCODE";
        public const string ProductNumber = "PRODUCTNUMBER";
        public const string ProductDescription = "PRODUCTDESCRIPTION";
        public const string StampedFor = "STAMPEDFOR";
        public const string TextOnCyl = "TEXTONCYL";
        public const string NextImpDate = "NEXTIMPDATE";
        public const string Valvesernumber = "VALVESERNUMBER";
        public const string CleanDate = "CLEANDATE";
        public const string CertifNumber = "CERTIFNUMBER";
        public const string ManufacturerId = "MANUFACTURERID";
        public const string ManufCylNumber = "MANUFCYLNUMBER";
        public const string ManufBatch = "MANUFBATCH";
        public const string ManufDate = "MANUFDATE";
        public const string MaxCylQty = "MAXCYLQTY";
        public const string PorousMass = "POROUSMASS";
        public const string TestPressure = "TESTPRESSURE";
        public const string WorkingPressure = "WORKINGPRESSURE";
        public const string WaterCapa = "WATERCAPA";
        public const string Weight = "WEIGHT";
        public const string ActualTare = "ACTUALTARE";
        public const string CompleteTare = "COMPLETETARE";

        #endregion

        /// <summary>
        /// Screen configuration as delivered by SAP
        /// </summary>
        private ZMCT_S_MDM_SCREENCONFIG screenConfig;

        /// <summary>
        /// constructor for type MdmScreenConfig
        /// </summary>
        /// <param name="screenConfig"></param>
        public MdmScreenConfig(ZMCT_S_MDM_SCREENCONFIG screenConfig)
        {
            this.screenConfig = screenConfig;
        }

        public string FieldName
        {
            get { return this.screenConfig.FIELDNAME; }
        }

        /// <summary>
        /// "X" when the field is shown.
        /// </summary>
        public string Visibility
        {
            get { return this.screenConfig.VISIBILITY; }
        }

        /// <summary>
        /// "X" when the field must be filled.
        /// </summary>
        public string Mandatory
        {
            get { return this.screenConfig.MANDATORY; }
        }
    }
}
