/*
 * Fills the blank fields of a container with defaults. Stock type, storage location and status get
 * fixed codes, while plant and company code come from the shared BabelSession instance.
 */
using System;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
    public static class ContainerDataAutoCompletion
    {
        private static BabelSession session = BabelSession.Instance;

        public static void Complete(IContainer container)
        {
            // Only an exact empty string counts as blank; any other value is kept.
            if (container.StockType.Equals(string.Empty))
            {
                container.StockType = "1";
            }
            if (container.StorageLoc.Equals(string.Empty))
            {
                container.StorageLoc = "0001";
            }
            // Filling the plant also sets the company code from the session user, replacing any
            // company code the container already had.
            if (container.Plant.Equals(string.Empty))
            {
                container.Plant = session.Plant.Werks;
                container.CompanyCode = session.User.CompanyCode;
            }
            if (container.Status.Equals(string.Empty))
            {
                container.Status = "01";
            }
            // This branch can still act only when the plant was already set, since an empty plant
            // has set the company code above.
            if (container.CompanyCode.Equals(string.Empty))
            {
                container.CompanyCode = session.User.CompanyCode;
            }
        }
    }
}
