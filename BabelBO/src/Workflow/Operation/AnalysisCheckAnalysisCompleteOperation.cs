/*
 * Checks that analysis values can be fetched for the analysis in progress and aborts the workflow
 * with ActionAbortedException when the lookup returns null.
 */
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Helper class for checking whether the analysis of a container is complete.
    /// </summary>
    class AnalysisCheckAnalysisCompleteOperation
    {
        BabelSession session = BabelSession.Instance;
        IBabelResourceManager manager = BabelContext.BabelResourceManager;

        internal void Operate()
        {
            string wasMessage = string.Empty;
            // With no analysis in the session, nothing is checked and the method returns normally.
            if (session.Analysing != null)
            {
                // Values are looked up by product number, batch number and scanned barcode.
                // wasMessage is filled by ref but is not used afterwards.
                List<AnalysisCharacteristic> characteristics = session.GetAnalysisValues(session.Analysing.Product.ProductNumber,
                    session.Analysing.BatchNumber, session.Analysing.ScannedContainer.Barcode, ref wasMessage, false);

                if (characteristics == null)
                {
                    throw new ActionAbortedException();
                }
            }
        }
    }
}
