/*
 * Applies the session fill batch's product correction, then gives each container in the passed
 * list the batch's storage location number and raises its fill counter by one.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using System;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Commits the changes made on the fill batch to the product.
    /// </summary>
    public class FillScanBarcodeCompleteOperation
    {
        #region Attributes

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion Attributes

        #region methods

        public void Operate(List<IBatchable> container)
        {
            this.session.FillBatch.PerformProductCorrection();    

            String storageLocation =
                this.session.FillBatch.StorageLocation.Number;
            // An empty list still runs the product correction but changes no container.
            foreach (IBatchable cont in container)
            {
                cont.StorageLoc = storageLocation;
                // A counter of 3 becomes 4, so calling Operate twice on the same list counts the
                // fill twice.
                cont.FillCounter = cont.FillCounter + 1;
            }
        }
        
        #endregion methods
    }
}
