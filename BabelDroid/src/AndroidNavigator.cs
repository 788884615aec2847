/*
 * Drives view-to-view navigation on Android on top of ANavigator. Call checks that a target is
 * valid, and SetView then records it in the history stack. On the first successful SetView the
 * view's action is set; after that, the current activity is asked to navigate to the activity type
 * named in the view definition. SetActivity must be called for each new activity so that the four
 * dialogs and the title handler point at it. The back-navigation methods set isNextMoveBackwards,
 * and the next SetView passes it on and resets it.
 */
using Android.App;
using Android.Preferences;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Droid.Activities;
using Vallalor.Babel.Droid.Dialog;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Utility.Logger;
using System;
using System.Collections.Generic;
using System.Reflection;
using Vallalor.Babel.View;
using Application = Android.App.Application;

namespace Vallalor.Babel.Droid
{
    class AndroidNavigator : ANavigator
    {
        /// <summary>
        /// The dialogs are created once in the constructor and bound again to each new activity by
        /// SetActivity.
        /// </summary>
        private AndroidDialog dlg;
        private AndroidMultipleChoiceDialog multipleChoiceDlg;
        private AndroidPalletDialog palletDlg;
        private AndroidPricingDialog pricingDlg;
        private AActivity activity;

        private string formTitle = string.Empty;
        private string actionText = string.Empty;
        /// <summary>
        /// Set before a backward move and cleared by SetView once it has been passed to
        /// activity.Navigate.
        /// </summary>
        private bool isNextMoveBackwards = false;
        /// <summary>
        /// Stays true until the first SetView that resolves its activity type; that call runs
        /// SetAction instead of activity.Navigate.
        /// </summary>
        private bool isFirstCall = true;
        /// <summary>
        /// Never reset once set, so ForceUpdate returns true at most once per navigator instance.
        /// </summary>
        private bool forcedUpdateRunning = false;
       
        public AndroidNavigator(AActivity context, string file, Assembly applicationAssembly) 
        {
            dlg = new AndroidDialog(context);
            multipleChoiceDlg = new AndroidMultipleChoiceDialog(context);
            palletDlg = new AndroidPalletDialog(context);
            pricingDlg = new AndroidPricingDialog(context);

            _applicationAssembly = applicationAssembly;

            CreateNavigation(file);
        }
        
        private event EventHandler titleChanged;

        public void SetActivity(AActivity activity, EnableHourglass hourglassHandler, DisplayDlg displayDlgHandler, EventHandler titleChanged)
        {
            this.activity = activity;
            
            SetDlgHandler(dlg, activity, hourglassHandler, displayDlgHandler );
            SetDlgHandler(multipleChoiceDlg, activity, hourglassHandler, displayDlgHandler);
            SetDlgHandler(palletDlg, activity, hourglassHandler , displayDlgHandler);
            SetDlgHandler(pricingDlg, activity, hourglassHandler, displayDlgHandler);

            // Clearing the event first keeps only the latest activity's handler, so an activity
            // that has been replaced is no longer notified.
            this.titleChanged = null;
            this.titleChanged += titleChanged;
        }

        private void SetDlgHandler(IAndroidDialog dialog, AActivity activity, EnableHourglass hourglassHandler, DisplayDlg displayDlgHandler)
        {
            dialog.Context = activity;
            dialog.RegisterDisplayDlgHandler(displayDlgHandler);
            dialog.RegisterEnableHourglassHandler(hourglassHandler);
        }

        public AndroidDialog Dlg
        {
            get { return this.dlg; }
        }

        public AndroidMultipleChoiceDialog MultipleChoiceDlg
        {
            get { return this.multipleChoiceDlg; }
        }

        public AndroidPalletDialog PalletDlg
        {
            get { return this.palletDlg; }
        }

        public AndroidPricingDialog PricingDlg
        {
            get { return this.pricingDlg; }
        }

        private void OnTitleChanged(EventArgs e)
        {
            if (titleChanged != null)
            {
                titleChanged(this, e);
            }
        }

        public override void Call(string nextView)
        {
            // An invalid move logs and shows the formatted error, then redirects to glLoginView
            // through this same check.
            if (!this._viewDef.IsValidTarget(nextView))
            {
                string error = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager.GetString("ERROR_INVALID_MOVE");

                log.ErrorFormat(error, _viewDef.Name, nextView);
                Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show(string.Format(error, _viewDef.Name, nextView));
                Call("glLoginView");
                return;
            }

            // A broken session sends any target to the entry view and marks the move as backwards.
            // It then clears the flag so the redirect happens only once.
            if (sessionBroken)
            {
                nextView = _entry;
                this.isNextMoveBackwards = true;
                this.sessionBroken = !this.sessionBroken;
            }
            // Reaching the entry view empties the history, so back steps cannot go past it.
            if (nextView.Equals(_entry))
            {
                historyStack.Clear();
            }
            log.DebugFormat("Navigation:   {0}   ->   {1}", _viewDef.Name, nextView);
            SetView(nextView);
            SetAction(nextView);
        }

        /// <summary>
        /// Shows the entry view without validation. Because isFirstCall is still true, SetView sets
        /// the entry action rather than navigating.
        /// </summary>
        public void FirstCall()
        {
            SetView(_entry);
        }

        public override void HistoryStepBack()
        {
            // StepBack gives an empty string when there is nothing to go back to, and in that case
            // nothing happens.
            string current = this.historyStack.StepBack();
            if (!current.Equals(string.Empty))
            {
                this.isNextMoveBackwards = true;
                this._action.Navigate(current);
            }
        }

        public override void SetMark()
        {
            this.historyStack.CurrentAsReturnMark();
        }

        public override bool HasReturnMark()
        {
            return this.historyStack.HasReturnMark();
        }

        public override void BackToLastMark()
        {
            // The flag is set before Back2LastReturn so that the navigation it triggers through
            // _action is treated as backwards.
            this.isNextMoveBackwards = true;
            this.historyStack.Back2LastReturn(this._action);
        }

        public override void CollectGarbage()
        {
            // no action here
        }

        public override void Shutdown()
        {
            // no action here
        }

        protected override void CreateForm(string entry)
        {
            _entry = entry;
        }

        protected override void SetView(string nextView)
        {
            _viewDef = _viewDefs[nextView];
            List<Backnode> backnodes = new List<Backnode>();
            // If the type name stored in the view definition does not resolve, an error dialog is
            // shown and no history entry is added.
            Type type = System.Type.GetType(_viewDef.Activity);
            if (type == null)
            {
                  Vallalor.Babel.BabelAppContext.BabelContext.Dialog.Show("Activity unknown:" + nextView);
            }
            else
            {
                // Gathers the back nodes of every mapping into one list, which is stored with the
                // history entry.
                foreach (Mapping mapping in _viewDef.Mappings)
                    foreach (Backnode node in mapping.Backnodes)
                        backnodes.Add(node);
                this.historyStack.Add(new HistoryEntry(_viewDef.Name, backnodes));
                if (isFirstCall)
                {
                    this.SetAction(nextView);
                    this.isFirstCall = false;
                }
                else
                {
                    // Passes the direction to the activity, then resets it so only this move
                    // counts as backwards.
                    this.activity.Navigate(type, this.isNextMoveBackwards);
                    this.isNextMoveBackwards = false;
                }
            }
        }

        public void PerformAction()
        {
            // Does nothing until an action has been set.
            if (_action == null) return;
            _action.Perform(activity);
        }

        public void PerformActionTasksOnInitialization()
        {
            if (_action == null) return;
            _action.PerformTasksOnInitialization();
        }

        public override void RefreshView()
        {
           
        }

        public override bool ForceUpdate
        {
            get
            {
                // With no activity, or with a forced update already reported, the result is false
                // and the preferences are not read.
                if (this.activity != null && !this.forcedUpdateRunning)
                {
                    var prefs = PreferenceManager.GetDefaultSharedPreferences(this.activity);
                    var forceUpdate = prefs.GetBoolean("prefForceUpdate", false);
                    if (forceUpdate)
                    {
                        this.forcedUpdateRunning = true;
                        // Along with latching forcedUpdateRunning, the stored config version is
                        // set to V0.
                        Vallalor.Babel.BabelAppContext.BabelContext.BabelConfig.Version = "V0";
                    }
                    return forceUpdate;
                }
                return false;
            }
            set
            {
                // Writes the flag through BabelConfig rather than through a local preferences
                // object.
                Vallalor.Babel.BabelAppContext.BabelContext.BabelConfig.UpdatePreference("prefForceUpdate", value);
            }
        }

        public override string ActionText
        {
            get
            {
                // Action text equal to the form title is reported as empty; for example, title
                // "Pick" with action "Pick" yields "".
                return this.actionText.Equals(this.formTitle) ? string.Empty : this.actionText;
            }
            set
            {
                this.actionText = value;
                // Every assignment raises titleChanged, even when the value is unchanged.
                this.OnTitleChanged(EventArgs.Empty);
            }
        }

        public override string FormTitle
        {
            get { return this.formTitle; }
            set
            {
                this.formTitle = value;
                // Raises titleChanged on every assignment, the same as ActionText.
                this.OnTitleChanged(EventArgs.Empty);
            }
        }

        public override EnterActionHandler EnterHandler
        {
            // The assigned handler is ignored.
            set
            {
            }
        }
    }
}
