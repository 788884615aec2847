/*
 * Toggles a testable in an extended test by product. A product not yet listed is added; for a
 * product already listed, the user is asked, and Yes removes the earlier entry while any other
 * answer leaves the list untouched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
namespace Vallalor.Babel.Workflow.Operation
{
    public class TestAddTestableOperation
    {
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(ExtendedTesting extendedTesting, ITestable testable)
        {
            ITestable existingTestable = null;
            // The first entry whose Product equals the new one is used, so only one duplicate is
            // ever handled per call.
            foreach (ITestable t in extendedTesting.Testables)
            {
                if (t.Product.Equals(testable.Product))
                {
                    existingTestable = t;
                    break;
                }
            }

            if (existingTestable != null)
            {
                BabelDialogResult dialogResult = BabelContext.Dialog.Show(String.Format(manager.GetString("SERVICE_ALREADY_SCANNED"), testable.Product.ProductNumber), string.Empty, BabelMessageBoxButtons.YesNo);
                if (dialogResult != BabelDialogResult.Yes)
                    return;
                // On Yes only the earlier entry is removed.
                extendedTesting.Testables.Remove(existingTestable);
            }
            else
            {
                extendedTesting.Testables.Add(testable);
            }
        }
    }
}
