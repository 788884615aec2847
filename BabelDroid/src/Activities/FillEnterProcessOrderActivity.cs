/*
 * Android screen for entering a process order number, with OK and Cancel buttons. The controller
 * sets the label and button texts, reads or pre-fills ProcessOrder, and assigns the two delegates.
 * OnCreate wires each button once to a handler that passes the delegate held at that moment to
 * PerformButtonClicked.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IFillEnterProcessOrderView.
    /// </summary>
    [Activity(Label = "FillEnterProcessOrderActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillEnterProcessOrderActivity : AActivity, IFillEnterProcessOrderView
    {
        /// <summary>
        /// Read only when a button is clicked, so delegates assigned or replaced after OnCreate
        /// still take effect; an unassigned one is passed on as null.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _cancelButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before the buttons can be looked up and wired.
            SetContentView(Resource.Layout.FillEnterProcessOrder);
            FindViewById<Button>(Resource.Id.FillEnterProcessOrderOk).Click += FillEnterProcessOrderOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.FillEnterProcessOrderCancel).Click += FillEnterProcessOrderCancelButtonClickedEvent_Click;
        }
        #endregion

        #region --- IFillEnterProcessOrderView impl. ---
        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        public ButtonClicked CancelButtonClickedEvent
        {
            get { return _cancelButtonClickedEvent; }
            set { _cancelButtonClickedEvent = value; }
        }

        public string ProcessOrderLabelText
        {
            set { SetTextViewValue(Resource.Id.FillEnterProcessOrderProcessOrderLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.FillEnterProcessOrderOk, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.FillEnterProcessOrderCancel, value); }
        }

        public string ProcessOrder
        {
            // Read straight from the field each time, so the value is what is typed when the
            // property is read.
            get { return FindViewById<EditText>(Resource.Id.FillEnterProcessOrderProcessOrder).Text; }
            set { SetTextViewValue(Resource.Id.FillEnterProcessOrderProcessOrder, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillEnterProcessOrderOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void FillEnterProcessOrderCancelButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClickedEvent);
        }
        #endregion
    }
}
