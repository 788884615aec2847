/*
 * Looks up hardware for a product number and stores its product in the session as an untracked
 * mass product. ScannedUntracked is cleared first, so null hardware leaves it null.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.DataAccess;
using Vallalor.Babel.Session;


namespace Vallalor.Babel.Workflow.Operation
{
    public class GetHardwareOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(string productNumber)
        {
            session.ScannedUntracked = null;
            Hardware hardware = session.GetHardware(productNumber);

            if (hardware != null)
            {
                session.ScannedUntracked = new MassProduct(hardware.Product);
            }
        }
    }
}
