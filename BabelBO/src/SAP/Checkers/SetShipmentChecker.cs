/*
 * Runs a shipment check for one action and session through the SOAP RFC service, passing timeout
 * and retry defaults on to the base checker. RunSoapCheck calls the service and returns its call
 * status. For any action other than update, it also replaces the stored shipment number with the
 * one the service returns, so ShipmentNumber can read differently after a run.
 */
using System;
using System.Web.Services;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.SAP.Checkers
{
    public class SetShipmentChecker : ASoapProcessChecker
    {
        #region PrivateMembers
        private string actionId = string.Empty;
        private string shipmentNumber = string.Empty;
        #endregion PrivateMembers

        public SetShipmentChecker(RfcService sapwas, string sessionId, String actionId,
                string shipmentNumber, int defaultTimeout, int defaultRetry)
            : base(sapwas, sessionId, defaultTimeout, defaultRetry)
        {
            this.actionId = actionId;
            this.shipmentNumber = shipmentNumber;
        }

        public String ActionId
        {
            get { return actionId; }
        }

        public String ShipmentNumber
        {
            get { return shipmentNumber; }
        }

        public override string SoapCheckerName
        {
            get { return SOAP_SET_SHIPMENT_CHECKER; }
        }

        protected override string LogInfo
        {
            get
            {
                return String.Format("{0}: (Parameters ActionId:{1}, ShipmentNmuber?:{2}).",
                                       SoapCheckerName, ActionId, ShipmentNumber);
            }
        }

        protected override string RunSoapCheck()
        {
                string result = shipmentNumber;
                string callStatus = sapwas.Z_MCT_SOAP_CHECK_SHIPMENT(ActionId, SessionId, ShipmentNumber, out result);
                // Under the update action the number given at construction is kept. Any other
                // action takes the number the service returned, which LogInfo then shows.
                if (ActionId != BabelSession.ActionUpdate)
                {
                    shipmentNumber = result;
                }
                return callStatus;
        }
    
    }
}
