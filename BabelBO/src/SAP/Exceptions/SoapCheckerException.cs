/*
 * Turns a SOAP process checker result into an exception whose text comes from the application's
 * resource manager. The constructor resolves the text once for the base Exception and again into
 * its own Message property, so both carry the same localized string.
 */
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

        /// <summary>
        /// ResolveMessage is static because the base-constructor argument is evaluated before the
        /// instance exists, so it cannot use the instance field manager.
        /// </summary>
        public SoapCheckerException(SoapProcessCheckerResult result) 
            : base(ResolveMessage(result))
        {
            this.result = result;
            SetMessage();
        }

        public SoapProcessCheckerResult Result 
        { 
            get { return result; }
        }

        /// <summary>
        /// Declared without override, this property hides Exception.Message; code holding the
        /// object as Exception reads the base text, which the constructor set to the same value.
        /// </summary>
        public string Message 
        {
            get { return message; }
            set { message = value; }
        }

        private void SetMessage()
        {
            Message = ResolveMessage(result);
        }

        private static string ResolveMessage(SoapProcessCheckerResult result)
        {
            IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;
            // Ok maps to an empty string. Any value outside the listed cases, including one cast
            // from an unknown number, falls back to the configuration error text.
            switch (result)
            {
                case SoapProcessCheckerResult.Ok:
                    return string.Empty;
                case SoapProcessCheckerResult.NotOk:
                    return manager.GetString("ERR_SOAP_CHECKER_PROCCESS_CANT_RUN");
                case SoapProcessCheckerResult.SessionNotFound:
                    return manager.GetString("ERR_SOAP_CHECKER_SESSION_NOT_FOUND");
                case SoapProcessCheckerResult.ProcessStillRun:
                    return manager.GetString("ERR_SOAP_CHECKER_TIMEOUT");
                case SoapProcessCheckerResult.DataMissing:
                    return manager.GetString("ERR_SOAP_CHECKER_DATA_MISSING");
                case SoapProcessCheckerResult.RetryLimitReached:
                    return manager.GetString("ERR_SOAP_CHECKER_AUTORETRY_LIMIT");
                default:
                    return manager.GetString("ERR_SOAP_CHECKER_CONF");
            }
        }
    }
}
