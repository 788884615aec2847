/*
 * Drives the password-change screen. Perform fills the view's labels from the resource manager,
 * binds both the OK button and the Enter key to OkClicked and Escape to the inherited
 * CancelClicked, then shows the view and focuses the input. OkClicked builds a ChangePasswd
 * command from the session user and the two typed passwords, runs it through a workflow
 * controller, and moves on to the application selection view only when processing succeeds.
 */
using System;
using System.Text;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Command;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Provides change password handling.
    /// </summary>
    public class GlChangePasswdAction : AbstractAction
    {
        private IGlChangePasswdView view;

        #region actions

        #region Navigate

        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        #endregion

        #endregion
        #region Performs
        public override void Perform(IBabelView view)
        {
            this.view = view as IGlChangePasswdView;
            
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("USERLOGIN");
            this.view.Message1LabelText = manager.GetString("CHANGEPASSWD_INITIAL_PASSWD");
            this.view.Message2LabelText = manager.GetString("CHANGEPASSWD_CHANGE_PASSWD");
            this.view.PasswdLabelText = manager.GetString("CHANGEPASSWD_NEW_PASSWD");
            this.view.ReenterPasswdLabelText = manager.GetString("CHANGEPASSWD_REENTER_PASSWD");
            this.view.OkButtonText = manager.GetString("OK");

            // The null check keeps repeated Perform calls on the same view from attaching
            // OkClicked to the button more than once.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
            }

            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            this.view.Show();
            this.view.SetInputFocus();
        }

        protected void OkClicked()
        {
            try
            {
                ChangePasswdOperation op = new ChangePasswdOperation();
                ChangePasswd cp = new ChangePasswd(op, session.User.UserId, this.view.NewPasswd, this.view.ReenteredPasswd);
                IWorkflowController controller = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cp);

                // The fields are cleared after their values have been copied into the command but
                // before Process runs, so the typed passwords leave the view whether processing
                // succeeds or throws.
                this.view.NewPasswd = String.Empty;
                this.view.ReenteredPasswd = String.Empty;
                
                controller.Process();
            }
            catch (PasswordNotMatchingException)
            {
                // Each of these four password exceptions ends the handler here, keeping the user
                // on this view without navigating; any other exception propagates out of
                // OkClicked.
                return;
            }
            catch (EmptyPasswdException)
            {
                return;
            }
            catch (InitialPasswdException)
            {
                return;
            }
            catch (BadPasswordException)
            {
                return;
            }
            
            Navigate("glSelectApplicationView");
        }

       
		#endregion   
    }
}
