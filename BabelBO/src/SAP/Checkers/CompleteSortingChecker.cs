using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.SAP.Checkers
{
    /// <summary>
    /// SoapProcess Wrapper for Z_MCT_SOAP_CHECK_SORT_PROCESS
    /// </summary>
    public class CompleteSortingChecker : ASoapProcessChecker
    {
        /// <summary>
        /// The containerId of the checked container
        /// </summary>
        private string containerId = string.Empty;

        /// <summary>
        /// The materialNumber of the checked container
        /// </summary>
        private string materialNumber = string.Empty;

        /// <summary>
        /// Constructor to a checker of SAP.
        /// </summary>
        /// <param name="sapwas">SAPWAS</param>
        /// <param name="sessionId">The current sessionId</param>
        /// <param name="containerId">The current containerId</param>
        /// <param name="materialNumber">The current materialNumber</param>
        /// <param name="defaultTimeout">Default timeout</param>
        /// <param name="defaultRetry">Default retry</param>
        public CompleteSortingChecker(RfcService sapwas, string sessionId,string containerId, string materialNumber, int defaultTimeout, int defaultRetry)
            : base(sapwas, sessionId, defaultTimeout, defaultRetry)
        {
            // The container ID and material number are passed unchanged to the SAP check, together
            // with the session ID.
            this.containerId = containerId;
            this.materialNumber = materialNumber;
        }

        /// <summary>
        /// Gets the containerId
        /// </summary>
        public string ContainerId
        {
            get { return containerId; }
        }

        /// <summary>
        /// Gets the materialNumber
        /// </summary>
        public string MaterialNumber
        {
            get { return materialNumber; }
        }
        /// <summary>
        /// Name of the Soap Checker.
        /// </summary>
        public override string SoapCheckerName
        {
            get { return SOAP_COMPLETE_SORTING_CHECKER; }
        }

        /// <summary>
        /// Info.
        /// </summary>
        protected override string LogInfo
        {
            // Example: "Z_MCT_SOAP_CHECK_SORT_PROCESS: (Parameters ContainerId:C1,
            // MaterialNumber:M1)."
            get { return string.Format("{0}: (Parameters ContainerId:{1}, MaterialNumber:{2}).", SoapCheckerName, ContainerId, MaterialNumber); }
        }

        /// <summary>
        /// This returns the raw code from SAP, which Check maps through the CHECKER_RESULT
        /// constants.
        /// </summary>
        protected override string RunSoapCheck()
        {
            // The argument order is container, material, then session, which differs from the
            // constructor's order.
            return sapwas.Z_MCT_SOAP_CHECK_SORT_PROCESS(ContainerId, MaterialNumber, SessionId);
        }
    }
}
