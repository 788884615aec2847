using Android.App;
using Android.OS;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.BusinessLogic;
using Vallalor.Babel.BusinessLogic.ErrorLog;
using Vallalor.Babel.Messaging;
using Vallalor.Babel.View;
using System;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// DeliverySyncOfflineDeliveryActivity class
    /// This class is responsible of DeliverySyncOfflineDeliveryActivity behavior , events and smothe UI.
    /// Display message to user.
    /// </summary>
    [Activity(Label = "DeliverySyncOfflineDeliveryActivity", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class DeliverySyncOfflineDeliveryActivity : AActivity, IDeliverySyncOfflineDeliveryView
    {
        #region Activity Callbacks

        /// <summary>
        /// Create activity and set Content view and set UI controlls
        /// </summary>
        /// <param name="savedInstanceState">last state before onCrate calls</param>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Message writes into progress_label from this layout, so it can only take effect
            // after SetContentView has run.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliverySyncOfflineDeliveryView);
        }

        #endregion Activity Callbacks

        #region UI Interaction

        /// <summary>
        /// Set Message that to be displayed
        /// </summary>
        public string Message
        {
            set
            {
                // Each assignment replaces the label text, so only the latest message is visible
                // and earlier ones are not kept.
                SetTextViewValue(Resource.Id.progress_label, value);
            }
        }

        /// <summary>
        /// Set ProgressMaximum for displaying messages that regularly come
        /// </summary>
        public int ProgressMaximum
        {
            // Values assigned here are discarded.
            set
            {
            }
        }

        /// <summary>
        /// executed Offline Deliveries
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        public void StepExecuted(object sender, EventArgs e)
        {
        }
        #endregion UI Interaction
    }
}
