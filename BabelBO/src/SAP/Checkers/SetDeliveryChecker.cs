/*
 * Runs a delivery check through the SOAP call Z_MCT_SOAP_CHECK_DELIVERY for one action and
 * delivery number, as a checker built on ASoapProcessChecker, and keeps the delivery number the
 * call returns.
 */
namespace Vallalor.Babel.SAP.Checkers
{
    using Vallalor.Babel.SapWas;
    using Vallalor.Babel.Session;

    public class SetDeliveryChecker : ASoapProcessChecker
    {
        private string actionId = string.Empty;
        private string deliveryNumber = string.Empty;

        public SetDeliveryChecker(RfcService sapwas, string sessionId, string actionId, string deliveryNumber, int defaultTimeout, int defaultRetry) : base(sapwas, sessionId, defaultTimeout, defaultRetry)
        {
            this.actionId = actionId;
            // A delivery number of "." is stored as an empty string.
            this.deliveryNumber = deliveryNumber == "." ? string.Empty : deliveryNumber;
        }

        public string ActionId
        {
            get
            {
                return this.actionId;
            }
        }

        public string DeliveryNumber
        {
            get
            {
                return this.deliveryNumber;
            }
            set
            {
            }
        }

        public override string SoapCheckerName
        {
            get
            {
                return SOAP_SET_DELIVERY_CHECKER;
            }
        }

        protected override string LogInfo
        {
            get
            {
                return string.Format("{0}: (Parameters ActionId:{1}, DeliveryNmuber?:{2}).", this.SoapCheckerName, this.ActionId, this.DeliveryNumber);
            }
        }

        protected override string RunSoapCheck()
        {
            string returnedDeliveryNumber = this.deliveryNumber;
            string result = this.sapwas.Z_MCT_SOAP_CHECK_DELIVERY(this.ActionId, this.DeliveryNumber, this.SessionId, out returnedDeliveryNumber);
            // For any action other than BabelSession.ActionUpdate the returned number replaces the
            // stored one, so DeliveryNumber and LogInfo show it afterwards; on update the passed
            // number is kept.
            if (this.ActionId != BabelSession.ActionUpdate)
            {
                this.deliveryNumber = returnedDeliveryNumber;
            }
            return result;
        }
    }
}
