using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.SAP.Checkers
{
    /// <summary>
    /// Soap Abstract Class to handle delayed to starts in SAP in sync processes.
    /// </summary>
    public abstract class ASoapProcessChecker : ISoapProcessChecker
    {
        #region Definition of Module Consts
        /// <summary>
        /// Consts used in Z_MCT_SOAP_XXX_XXXX
        /// NOT OK
        /// </summary>
        public const string FM_COMPLETE_SORTING = "";

        /// <summary>
        /// Result of Check Function. 
        /// Process Complete.
        /// </summary>
        public const string CHECKER_RESULT_OK = "X";

        /// <summary>
        /// Result of Check Function.
        /// Process Still Incomplete.
        /// </summary>
        public const string CHECKER_RESULT_NOT_OK = "";

        /// <summary>
        /// Result of Check Function.
        /// Process still running in SAP. Don't start it again.
        /// </summary>
        public const string CHECKER_RESULT_PROCESS_RUNS = "R";

        /// <summary>
        /// Result of Check Function.
        /// Session not found!
        /// </summary>
        public const string CHECKER_RESULT_SESSION_NOT_FOUND = "S";

        /// <summary>
        /// Checker is still dummy. 
        /// </summary>
        public const string CHECKER_RESULT_DUMMY = "D";

        /// <summary>
        /// Data Flow is imcomplete.
        /// </summary>
        public const string CHECKER_RESULT_DATA_MISSING = "M";

        /// <summary>
        /// Name of the SOAP Checker for Complete Sorting. 
        /// </summary>
        public const string SOAP_COMPLETE_SORTING_CHECKER = "Z_MCT_SOAP_CHECK_SORT_PROCESS";
        /// <summary>
        /// Name of the SOAP Checker for Complete Filling. 
        /// </summary>
        public const string SOAP_COMPLETE_FILLING_CHECKER = "Z_MCT_SOAP_CHECK_FILL_PROCESS";
        /// <summary>
        /// Name of the SOAP Checker for Complete Tollmanufacturing. 
        /// </summary>
        public const string SOAP_COMPLETE_TOLLMA_CHECKER = "Z_MCT_SOAP_CHECK_TOLLM_PROCESS";

        /// <summary>
        /// Name of the SAP Checker for a Delivery (Push Delivery) Behaviour.
        /// </summary>
        public const string SOAP_SET_DELIVERY_CHECKER = "Z_MCT_SOAP_CHECK_DELIVERY";

        /// <summary>
        /// Name of the SAP Checker for a Shipment (Ship) Behaviour.
        /// </summary>
        public const string SOAP_SET_SHIPMENT_CHECKER = "Z_MCT_SOAP_CHECK_SHIPMENT";

        /// <summary>
        /// Name of the SOAP Checker for Send a Delivery Request. 
        /// </summary>
        public const string SOAP_SET_DELIVERY = "Z_MCT_SOAP_SET_DELIVERY";

        /// <summary>
        /// Name of the SOAP Checker for Send a Shipment Request. 
        /// </summary>
        public const string SOAP_SET_SHIPMENT = "Z_MCT_SOAP_SET_SHIPMENT";

        #endregion

        #region Properties and Attributes for SoapChecker

        /// <summary>
        /// This is set by the constructor and used by subclasses in RunSoapCheck.
        /// </summary>
        protected RfcService sapwas;

        /// <summary>
        /// This Countdown is used so that only a predefined amount is allowed. 
        /// </summary>
        private int retryCountdown = 10;
        /// <summary>
        /// Abstract Name of the soap checker, this is later or now the FM Name in SAP.
        /// </summary>
        public abstract string SoapCheckerName { get; }
        /// <summary>
        /// This Logger is private.
        /// </summary>
        private readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Defaulttimeout of each check.
        /// </summary>
        private int defaultTimeout = 6000;
        /// <summary>
        /// Default retry count.
        /// </summary>
        private int defaultRetry = 10;

        /// <summary>
        /// The sessionId of the running session
        /// </summary>
        private string sessionId = string.Empty;

        #endregion

        /// <summary>
        /// Constuctor.
        /// </summary>
        /// <param name="sapwas">The instance of a rfc service in babel.</param>
        /// <param name="sessionId">The current sessionId</param>
        /// <param name="defaultTimeout">Default timeout</param>
        /// <param name="defaultRetry">Default retry</param>
        public ASoapProcessChecker(RfcService sapwas, string sessionId, int defaultTimeout, int defaultRetry)
        {
            this.sapwas = sapwas;
            this.defaultTimeout = defaultTimeout;
            this.defaultRetry = defaultRetry;
            this.retryCountdown = defaultRetry;
            this.sessionId = sessionId;
        }

        #region Properties of ISoapChecker
        /// <summary>
        /// Gets the session id
        /// </summary>
        public string SessionId
        {
            get { return sessionId; }
        }

        /// <summary>
        /// In the standard the check is always available. 
        /// </summary>
        public virtual bool IsAvailable
        {
            get { return true; }
        }
        #endregion

        #region Abstract methods

        /// <summary>
        /// This Info is used for the tracking of the soap. 
        /// </summary>
        protected abstract string LogInfo { get; }

        #endregion

        #region Properties of ASoapChecker

        /// <summary>
        /// This is the delay in milliseconds before each check; it is 6000 unless the constructor
        /// supplies another value.
        /// </summary>
        protected virtual int DefaultTimeout
        {
            get { return defaultTimeout; }
            set { defaultTimeout = value; }
        }

        /// <summary>
        /// ResetCountdownToDefault uses this value. The first countdown also starts at the
        /// defaultRetry passed to the constructor.
        /// </summary>
        protected virtual int DefaultRetry
        {
            get { return defaultRetry; }
            set { defaultRetry = value; }
        }

        #endregion

        /// <summary>
        /// Wrapper to handle the soap check functions.
        /// The Result in function has been changed to an enum.
        /// </summary>
        /// <returns>
        /// Result of the tested "process". 
        /// </returns>
        public virtual SoapProcessCheckerResult Check()
        {
            // Each call uses up one retry, sleeps, and then queries SAP once. The caller loops
            // while the result calls for it.
            try
            {
                // handle countdown 
                if (retryCountdown == 0)
                {
                    // At zero the call returns at once, without sleeping or calling SAP, until
                    // ResetCountdownToDefault is called.
                    return SoapProcessCheckerResult.RetryLimitReached;
                }
                retryCountdown--;

                // delay for the PI sync process
                System.Threading.Thread.Sleep(DefaultTimeout);
                // Start the Check
                log.InfoFormat("Start: {0}.", LogInfo);
                // This blocks the calling thread for the timeout plus the length of the remote
                // call.
                var checkResult = RunSoapCheck();
                // Stop logging
                log.Debug(string.Format("End: {0}.", LogInfo));
                // CHECKER_RESULT_NOT_OK is the empty string, so an empty reply maps to NotOk. A
                // null reply or an unknown code falls to DummyChecker.
                switch (checkResult)
                {
                    case CHECKER_RESULT_DUMMY: return SoapProcessCheckerResult.DummyChecker; 
                    case CHECKER_RESULT_OK: return SoapProcessCheckerResult.Ok;
                    case CHECKER_RESULT_NOT_OK: return SoapProcessCheckerResult.NotOk;
                    case CHECKER_RESULT_PROCESS_RUNS: return SoapProcessCheckerResult.ProcessStillRun;
                    case CHECKER_RESULT_SESSION_NOT_FOUND: return SoapProcessCheckerResult.SessionNotFound;
                    case CHECKER_RESULT_DATA_MISSING: return SoapProcessCheckerResult.DataMissing;
                    default: return SoapProcessCheckerResult.DummyChecker;
                }
            }
            catch (System.Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }

        /// <summary>
        /// Is used to reset the count by an outer call, like when the button is pressed to try it again. 
        /// </summary>
        public void ResetCountdownToDefault()
        {
            // This restores the count to the constructor's defaultRetry, the same limit the
            // first run starts with.
            retryCountdown = defaultRetry;
        }

        /// <summary>
        /// Executes the soap query in SAP.
        /// </summary>
        /// <returns>Result in form of Srting, using same consts as wrapper.</returns>
        protected abstract string RunSoapCheck();
    }
}
