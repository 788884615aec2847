/*
 * Shows a screen for entering a sort area booking date with OK and Cancel buttons. The date is a
 * plain text field: BookingDate returns its text as typed, with no parsing here. The driving code
 * sets the labels, assigns the two ButtonClicked delegates and receives clicks through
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
    /// The screen of ISortAreaEnterBookingDateView.
    /// </summary>
    [Activity(Label = "SortAreaEnterBookingDateActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortAreaEnterBookingDateActivity : AActivity, ISortAreaEnterBookingDateView
    {
        /// <summary>
        /// Stored until a click and read then, so they may be assigned after OnCreate.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _cancelButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Sets the layout before looking up the buttons wired below.
            SetContentView(Resource.Layout.SortAreaEnterBookingDate);
            FindViewById<Button>(Resource.Id.SortAreaEnterBookingDateOk).Click += SortAreaEnterBookingDateOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.SortAreaEnterBookingDateCancel).Click += SortAreaEnterBookingDateCancelButtonClickedEvent_Click;
        }
        #endregion

        #region --- ISortAreaEnterBookingDateView impl. ---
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

        public String BookingDate
        {
            // Returns the field's current text on each call; no date format is checked here.
            get { return FindViewById<EditText>(Resource.Id.SortAreaEnterBookingDateBookingDate).Text; }
            set { SetTextViewValue(Resource.Id.SortAreaEnterBookingDateBookingDate, value); }
        }

        public String BookingDateLabelText
        {
            // Write-only: sets the label text without keeping a copy.
            set { SetTextViewValue(Resource.Id.SortAreaEnterBookingDateBookingDateLabel, value); }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaEnterBookingDateCancel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaEnterBookingDateOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Passes the delegate assigned at click time to PerformButtonClicked.
        /// </summary>
        private void SortAreaEnterBookingDateOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void SortAreaEnterBookingDateCancelButtonClickedEvent_Click(object sender, EventArgs e)
        {
            // As with OK, a delegate reassigned later takes effect on the next click.
            PerformButtonClicked(_cancelButtonClickedEvent);
        }
        #endregion
    }
}
