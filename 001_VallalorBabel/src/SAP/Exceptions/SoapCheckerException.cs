using System;
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.SAP.Checkers;

namespace Vallalor.Babel.SAP.Exceptions
{
    public class SoapCheckerException : Exception
    {
        private IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;
        private SoapProcessCheckerResult result = SoapProcessCheckerResult.NotOk;
        private string message = string.Empty;

        public SoapCheckerException(SoapProcessCheckerResult result) 
            : base()
        {
            this.result = result;
            SetMessage();
        }

        public SoapProcessCheckerResult Result 
        { 
            get { return result; }
        }

        public string Message 
        {
            get { return message; }
            set { message = value; }
        }

        private void SetMessage()
        {
            switch (result)
            {
                case SoapProcessCheckerResult.Ok:
                    Message = string.Empty;
                    break;
                case SoapProcessCheckerResult.NotOk:
                    Message = manager.GetString("ERR_SOAP_CHECKER_PROCCESS_CANT_RUN");
                    break;
                case SoapProcessCheckerResult.SessionNotFound:
                    Message = manager.GetString("ERR_SOAP_CHECKER_SESSION_NOT_FOUND");
                    break;
                case SoapProcessCheckerResult.ProcessStillRun:
                    Message = manager.GetString("ERR_SOAP_CHECKER_TIMEOUT");
                    break;
                case SoapProcessCheckerResult.DataMissing:
                    Message = manager.GetString("ERR_SOAP_CHECKER_DATA_MISSING");
                    break;
                case SoapProcessCheckerResult.RetryLimitReached:
                    Message = manager.GetString("ERR_SOAP_CHECKER_AUTORETRY_LIMIT");
                    break;
                default:
                    Message = manager.GetString("ERR_SOAP_CHECKER_CONF");
                    break;
            }
        }
    }
}
