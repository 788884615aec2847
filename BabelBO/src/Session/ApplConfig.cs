/*
 * Holds the folder names for config and data files and builds a fresh NetworkCredential from two
 * fixed constants on every Credentials read.
 */
using System.Net;

namespace Vallalor.Babel.Session
{
    public class ApplConfig
    {
        public const string pathConfig = "Config";
        public const string pathData = "Data";

        private const string sapUsr = "<SAP_USER>";
        private const string sapPwd = "<SAP_PASSWORD>";

        public ApplConfig()
        {
        }

        internal ICredentials Credentials
        {
            get
            {
                return new NetworkCredential(sapUsr, sapPwd);
            }
        }
    }
}
