/*
 * Placeholder checker: it reports itself as unavailable, names itself as no checker and returns
 * CHECKER_RESULT_DUMMY without doing any SOAP work.
 */
namespace Vallalor.Babel.SAP.Checkers
{
    public class DummyChecker : ASoapProcessChecker
    {
        /// <summary>
        /// Null references and zero numbers go to the base, since this checker never runs a real
        /// check.
        /// </summary>
        public DummyChecker()
            : base(null, null, 0, 0)
        {
        }

        public override bool IsAvailable
        {
            get
            {
                return false;
            }
        }

        public override string SoapCheckerName
        {
            get
            {
                return "!DummyChecker / No checker!";
            }
        }

        protected override string LogInfo
        {
            get
            {
                return SoapCheckerName;
            }
        }

        protected override string RunSoapCheck()
        {
            return CHECKER_RESULT_DUMMY;
        }
    }
}
