/*
 * Runs the login screen and, in the background, the start-up of the local persistence layer.
 * Perform sets captions for the connection type and hides plant and product reload when offline.
 * TasksOnInitialization runs the updater when online, which may exit the application. It then
 * attaches OK and Enter, clears session.User, shows the view and starts the Startup thread.
 * StartLogin waits for that thread, or aborts it when a product reload is requested online, then
 * runs the LoginOk workflow and navigates to password change or application selection.
 */
using System;
using System.Threading;
using System.Diagnostics;

using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.View;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper.PO;

namespace Vallalor.Babel.Action
{
    public class GlLoginAction : AbstractAction
    {
        private IGlLoginView view;
        /// <summary>
        /// True while StartLogin waits on or aborts the start-up thread; Startup reads it to leave
        /// the user field alone while a login is in progress.
        /// </summary>
        private bool wait4Persistence = false;
        private Thread startUpThread;
        /// <summary>
        /// Makes PerformFirstCall on the view run only on the first Perform of this instance.
        /// </summary>
        private bool firstCall = true;

        #region properties

        #endregion

        #region methods
        public override void Navigate(String nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as IGlLoginView;

            this.requiresTasksOnInitialization = true;
            if (this.firstCall)
            {
                this.view.PerformFirstCall();
                this.firstCall = false;
            }
            // Development and test connections add the system name to the caption; any other
            // connection type shows just the login text.
            if (BabelContext.BabelConfig.ConnectionType.Equals(BabelContext.BabelConfig.Develop))
            {
                BabelContext.Navigator.ActionText = manager.GetString("USERLOGIN") + " " + manager.GetString("DEVELOPMENT_SYSTEM");
            }
            else if (BabelContext.BabelConfig.ConnectionType.Equals(BabelContext.BabelConfig.Testing))
            {
                BabelContext.Navigator.ActionText = manager.GetString("USERLOGIN") + " " + manager.GetString("TEST_SYSTEM");
            }
            else
            {
                BabelContext.Navigator.ActionText = manager.GetString("USERLOGIN");
            }
            BabelContext.Navigator.FormTitle = String.Empty;
            this.view.UserLabelText = manager.GetString("USERNAME");
            this.view.PasswdLabelText = manager.GetString("PASSWORD");
            this.view.PlantLabelText = manager.GetString("PLANT");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.ReloadProductsLabelText = manager.GetString("RELOAD_PRODUCTS");

            if (session.BabelIsOnline)
            {
                this.view.PlantVisible = true;
                this.view.ReloadProductsVisible = true;
            }
            else
            {
                this.view.PlantVisible = false;
                this.view.ReloadProductsVisible = false;
            }
            this.view.ReloadProductsCheckboxChecked = false;
        }

        protected override void TasksOnInitialization()
        {
            
            // Online, the updater runs first. A true result exits the application and returns, so
            // no handlers are attached and the start-up thread never starts. Offline, only the
            // status display is disposed.
            if (session.BabelIsOnline)
            {
                bool exitApplication = false;
                log.InfoFormat("running updater - actual version: {0}", BabelContext.BabelConfig.Version);
                exitApplication = BabelContext.Updater.RunUpdate();
                log.InfoFormat("update finished with {0}", exitApplication);
                if (exitApplication)
                {
                    BabelContext.Updater.ExitApplication();
                    return;
                }
                else
                {
                    BabelContext.Updater.CleanUp();
                }
            }
            else
            {
                view.DisposeStatus();
            }

            // Subscribing only while no handler is attached stops repeated initialisation from
            // starting a login twice per click.
            if (view.OkButtonClicked == null)
            {
                view.OkButtonClicked += new ButtonClicked(this.StartLogin);
            }

            BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.EnterClicked);

            this.session.User = null;
            this.view.SetInputFocus();
            this.view.Show();
            BabelContext.Navigator.CollectGarbage();

            // Persistence start-up runs on its own thread while the form is shown; StartLogin
            // joins or aborts it before logging in.
            this.startUpThread = new Thread(new ThreadStart(this.Startup));
            this.startUpThread.Start();
        }

        protected void EnterClicked()
        {
            // An empty user or password only refocuses input, so Enter starts a login only when
            // both are filled; the OK button calls StartLogin directly.
            if (view.User.Equals(String.Empty) || view.Passwd.Equals(String.Empty))
            {
                view.SetInputFocus();
                return;
            }
            this.StartLogin();
        }

        /// <summary>
        /// Waits for persistence start-up before logging in, then runs LoginOk with the entered
        /// data. After the workflow, the user, password and plant fields are cleared on every
        /// outcome except an invalid version, which reloads the login view instead.
        /// </summary>
        protected void StartLogin()
        {
            this.wait4Persistence = true;
            bool loginOk = true;
            PoLoginOk loginData = null;

            if (this.startUpThread != null)
            {
                // Thread.Abort interrupts Startup before its closing SetPowerManagement(true), so
                // power management is restored here. Otherwise the login waits for start-up under
                // a wait cursor.
                if (this.session.BabelIsOnline && this.view.ReloadProductsCheckboxChecked)
                {
                    this.startUpThread.Abort();
                    log.Debug("GlLoginAction: database startup aborted");
                    BabelContext.Navigator.SetPowerManagement(true);
                }
                else
                {
                    BabelContext.Navigator.SetWaitCursor(true);
                    this.startUpThread.Join();
                    BabelContext.Navigator.SetWaitCursor(false);
                }
            }

            this.wait4Persistence = false;
            try
            {
                // User name and plant are upper-cased, while the password is passed as typed; the
                // reload checkbox state is the last argument.
                loginData = new PoLoginOk(this.view.User.ToUpper(), this.view.Passwd, this.view.Plant.ToUpper(), false, false,view.ReloadProductsCheckboxChecked);

                LoginOkOperation operation = new LoginOkOperation();
                LoginOk command = new LoginOk(operation, loginData);

                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
                controller.Process();
            }
            catch (WrongUsernamePasswdException)
            {
                // Known login failures only set loginOk to false; InvalidUserPlantException also
                // closes the session, and any unexpected exception shows a generic error.
                loginOk = false;
                log.InfoFormat("insert wrong user {0} or passwd", this.view.User);
            }
            catch (InvalidUserPlantException)
            {
                loginOk = false;
                session.Close();
            }
            catch (ProductUpdateFailedException)
            {
                loginOk = false;
            }
            catch (InvalidVersionException)
            {
                // An invalid version reloads the login view and skips the field clearing and
                // navigation below.
                Navigate("glLoginView");
                return;
            }
            catch (SystemDateTimeException)
            {
                loginOk = false;
            }
            catch
            {
                BabelContext.Dialog.Show(this.manager.GetString("ERROR_UNEXPECTED"), String.Empty, BabelMessageBoxButtons.OK);
                loginOk = false;
            }

            
            this.view.User = String.Empty;
            this.view.Passwd = String.Empty;
            this.view.Plant = String.Empty;
            this.view.SetInputFocus();

            BabelContext.Navigator.EnterHandler = new EnterActionHandler(this.EnterClicked);

            if (loginOk)
            {
                // loginData is non-null here, because loginOk stays true only when the try block
                // finished without an exception. ChangePasswd, read after the workflow has run,
                // selects the password-change view over application selection.
                if (loginData.ChangePasswd)
                {
                    Navigate("glChangePasswdView");
                }
                else
                {
                    Navigate("glSelectApplicationView");
                }
            }
            else
            {
                // Offline, a failed login puts the user id from the scanned offline ticket back
                // into the emptied user field.
                if (!session.BabelIsOnline && this.session.ScannedOfflineTicket.User != null)
                {
                    this.view.User = this.session.ScannedOfflineTicket.User.UserId;
                    this.view.SetInputFocus();
                }
            }
        }

        /// <summary>
        /// Runs on the start-up thread, with power management off while persistence starts up and
        /// on again afterwards. Offline, it fills the user field from the offline ticket only when
        /// no login is waiting, so a login in progress keeps what the user typed.
        /// </summary>
        private void Startup()
        {
            BabelContext.Navigator.SetPowerManagement(false);
            PersistenceConnection.Instance.StartUp();
            if (!session.BabelIsOnline && !this.wait4Persistence && session.ScannedOfflineTicket.User != null)
            {
                this.view.User = session.ScannedOfflineTicket.User.UserId;
                log.Debug("GlLoginView: Username entered by persistence startup");
            }
            log.Debug("Startup finished");

            BabelContext.Navigator.SetPowerManagement(true);
        }
        #endregion methods
    }
}
