/*
 * Holds mutable SAP protocol settings, three retry and connection flags plus a SOAP process
 * checker; the constructor calls Reset, so a new instance starts with every flag false and a
 * DummyChecker.
 */
using Vallalor.Babel.SAP.Checkers;

namespace Vallalor.Babel.Session.http {
    public class SapProtocolOptions {

        public const int RetryDelayDuration = 120000;

        private bool delayRetry;
        private bool extendRetryMessage;
        private bool ignoreConnectionError;
        private ISoapProcessChecker checker;


        public SapProtocolOptions() {
            Reset();
        }

        public bool DelayRetry {
            get { return delayRetry; }
            set { delayRetry = value; }
        }

        public bool ExtendRetryMessage {
            get { return extendRetryMessage; }
            set { extendRetryMessage = value; }
        }

        public bool IgnoreConnectionError {
            get { return ignoreConnectionError; }
            set { ignoreConnectionError = value; }
        }

        public ISoapProcessChecker SoapProcessChecker {
            get { return checker; }
            // The setter has no null check, so a caller can store null here.
            set { checker = value; }
        }

        /// <summary>
        /// Calling this again returns a reused instance to its defaults and discards any checker
        /// set earlier.
        /// </summary>
        public void Reset() {
            delayRetry = false;
            extendRetryMessage = false;
            ignoreConnectionError = false;
            // A fresh DummyChecker, not null, keeps SoapProcessChecker non-null after construction
            // or Reset.
            checker = new DummyChecker();
        }
    }

}
