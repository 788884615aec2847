namespace Vallalor.Babel.BO
{
    using Vallalor.Babel.SapWas;

    /// <summary>
    /// Bo for untracked filling info
    /// </summary>
    public class UntrackedFillingInfo : IMultipleChoiceItem
    {
        private ZMCT_FILLUNTRACK filluntrack;

        /// <summary>
        /// Starts with an empty transfer object so the getters below read its default fields
        /// instead of failing on null.
        /// </summary>
        public UntrackedFillingInfo()
        {
            this.filluntrack = new ZMCT_FILLUNTRACK();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filluntrack"></param>
        public UntrackedFillingInfo(ZMCT_FILLUNTRACK filluntrack)
        {
            this.filluntrack = filluntrack;
        }

        /// <summary>
        /// SAP-Data transfer object
        /// </summary>
        public ZMCT_FILLUNTRACK FillUntrack
        {
            get { return this.filluntrack; }
        }

        /// <summary>
        /// Internal Batch
        /// </summary>
        public string InternalBatch
        {
            get { return this.filluntrack.INTERNALBATCH; }
        }

        /// <summary>
        /// Company code
        /// </summary>
        public string CompanyCode
        {
            get { return this.filluntrack.COMPANYCODE; }
        }

        /// <summary>
        /// Material number
        /// </summary>
        public string MaterialNumber
        {
            get { return this.filluntrack.MATNR; }
        }

        /// <summary>
        /// return the fill station
        /// </summary>
        public string FillStation
        {
            get { return this.filluntrack.FILLSTATION; }
        }

        /// <summary>
        /// return the quantity
        /// </summary>
        public decimal Quantity
        {
            get { return this.filluntrack.QUANTITY; }
        }

        /// <summary>
        /// return the unit
        /// </summary>
        public string Unit
        {
            get { return this.filluntrack.UNIT; }
        }

        /// <summary>
        /// return the batch number
        /// </summary>
        public string Batchnumber
        {
            get { return this.filluntrack.BATCHNUMBER; }
        }

        /// <summary>
        /// return the fill date
        /// </summary>
        public string FillDate
        {
            get { return this.filluntrack.FILLDATE; }
        }

        /// <summary>
        /// return the fill time
        /// </summary>
        public string FillTime
        {
            get { return this.filluntrack.FILLTIME; }
        }

        /// <summary>
        /// return the fill user
        /// </summary>
        public string FillUser
        {
            get { return this.filluntrack.FILLUSER; }
        }

        /// <summary>
        /// return the analyse date
        /// </summary>
        public string AnalysisDate
        {
            get { return this.filluntrack.ANALYSISDATE; }
        }

        /// <summary>
        /// return the analyse time
        /// </summary>
        public string AnalysisTime
        {
            get { return this.filluntrack.ANALYSISTIME; }
        }

        /// <summary>
        /// return the analyse user
        /// </summary>
        public string AnalysisUser
        {
            get { return this.filluntrack.ANALYSISUSER; }
        }

        /// <summary>
        /// return the approval date
        /// </summary>
        public string ApprovalDate
        {
            get { return this.filluntrack.APPROVALDATE; }
        }

        /// <summary>
        /// return the approval time
        /// </summary>
        public string ApprovalTime
        {
            get { return this.filluntrack.APPROVALTIME; }
        }

        /// <summary>
        /// return the approval user
        /// </summary>
        public string ApprovalUser
        {
            get { return this.filluntrack.APPROVALUSER; }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceText
        {
            // Each part is concatenated as it stands, so a null field simply leaves a gap between
            // the commas.
            get { return this.FillStation + ", " + this.Batchnumber + ", " + this.FillDate + ", " + this.FillTime; }
        }

        /// <summary>
        /// Displayed Multiple Choice Text
        /// </summary>
        public string MultipleChoiceTextLineSeparated
        {
            // Same parts as MultipleChoiceText, one per line, for narrow list displays.
            get { return this.FillStation + "\n" + this.Batchnumber + "\n" + this.FillDate + "\n" + this.FillTime; }
        }

    }
}
