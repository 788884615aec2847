/*
 * Loads a filling station, checks that it belongs to the session plant and lists the user, and
 * then assigns it to the session's fill batch. Every failure throws ActionAbortedException, and
 * showErrors decides whether an explanatory dialog appears first.
 */
using System;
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
    public class ReadFillingStationOperation : Action.Operation.IWorkflowOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(string fillingStation , User user, bool showErrors)
        {
            FillingStation fillstat = session.GetFillingStation(fillingStation, false, true, showErrors);
            // A station that cannot be loaded aborts with no dialog of its own here; showErrors is
            // passed to the lookup instead.
            if (fillstat == null)
            {
                throw new ActionAbortedException();
            }

            bool userFound = false;
            bool plantEqual = fillstat.Plant.Equals(session.Plant.Werks);
            if (plantEqual)
            {

                // The loop does not stop at a match, so a duplicated user id changes nothing.
                foreach (String id in fillstat.UserIds)
                {
                    if (id.Equals(user.UserId))
                    {
                        userFound = true;    
                    }
                }
                if (!userFound)
                {
                    if (showErrors)
                    {
                        BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_FILLSTATION_USER"), user.UserId, fillingStation));
                    }
                    throw new ActionAbortedException();
                }
            }
            else
            {
                if (showErrors)
                {
                    BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_FILLSTATION_PLANT"), fillstat.Plant, session.Plant.Werks));
                }
                throw new ActionAbortedException();
            }

            // Reached only after both the plant and the user checks pass.
            session.FillBatch.FillingStation = fillstat;
            
        }
    }
}
