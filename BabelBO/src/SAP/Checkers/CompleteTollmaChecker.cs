/*
 * Asks SAP whether the complete-tollma process can run for one container and material. The
 * constructor hands the RFC service, session and default timeout and retry counts to the base
 * checker. RunSoapCheck calls the RFC function with container ID, material number and session ID
 * and returns its string answer.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.SAP.Checkers
{
    public class CompleteTollmaChecker : ASoapProcessChecker
    {
        private string containerId = string.Empty;
        private string materialNumber = string.Empty;

        public CompleteTollmaChecker(RfcService sapwas, string sessionId, string containerId, string materialNumber,
                                        int defaultTimeout, int defaultRetry)
            : base(sapwas, sessionId, defaultTimeout, defaultRetry)
        {
            this.containerId = containerId;
            this.materialNumber = materialNumber;
        }

        public string ContainerId
        {
            get { return containerId; }
        }

        public string MaterialNumber
        {
            get { return materialNumber; }
        }

        public override string SoapCheckerName
        {
            get { return SOAP_COMPLETE_TOLLMA_CHECKER; }
        }

        protected override string LogInfo
        {
            // For container C1 and material M7 this gives "<checker name>: (Parameters
            // ContainerId:C1, MaterialNumber:M7).".
            get { return string.Format("{0}: (Parameters ContainerId:{1}, MaterialNumber:{2}).", SoapCheckerName, ContainerId, MaterialNumber); }
        }

        protected override string RunSoapCheck()
        {
            return sapwas.Z_MCT_SOAP_CHECK_TOLLM_PROCESS(ContainerId, MaterialNumber, SessionId);
        }
    }
}
