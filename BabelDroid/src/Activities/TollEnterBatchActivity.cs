/*
 * Android screen for entering a batch and a best-before date for a material, with OK and Cancel
 * buttons that forward their clicks to delegates assigned from outside. Batch and BestBeforeDate
 * are the only values read back, straight from their text fields on each access. The material
 * number and description appear only as label texts set by the caller. Each button has its own
 * delegate field, read at click time, so the caller can set or swap the delegates after the screen
 * is created.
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
    /// The screen of ITollEnterBatchView.
    /// </summary>
    [Activity(Label = "TollEnterBatchActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TollEnterBatchActivity : AActivity, ITollEnterBatchView
    {
        private ButtonClicked _okButtonClicked;
        /// <summary>
        /// Kept separate from the OK delegate, so Cancel never triggers the OK handling.
        /// </summary>
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TollEnterBatch);
            FindViewById<Button>(Resource.Id.TollEnterBatchOk).Click += TollEnterBatchOk_Click;
            // Both handlers attach after SetContentView, because before it the button lookups find
            // no view.
            FindViewById<Button>(Resource.Id.TollEnterBatchCancel).Click += TollEnterBatchCancel_Click;
        }
        #endregion

        #region --- ITollEnterBatchView impl. ---
        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public String Batch
        {
            // Returns the field's current text, so a value typed after the caller set it is what
            // comes back.
            get { return FindViewById<EditText>(Resource.Id.TollEnterBatchBatch).Text; }
            set { SetTextViewValue(Resource.Id.TollEnterBatchBatch, value); }
        }

        public String BatchLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchBatchLabel, value); }
        }

        public String BestBeforeDate
        {
            // Read fresh each time as plain text; no date parsing happens here, so whatever format
            // the user typed is returned unchanged.
            get { return FindViewById<EditText>(Resource.Id.TollEnterBatchBestBeforeDate).Text; }
            set { SetTextViewValue(Resource.Id.TollEnterBatchBestBeforeDate, value); }
        }

        public String BestBeforeLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchBestBeforeLabel, value); }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchCancel, value); }
        }

        public String InfoLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchInfoLabel, value); }
        }

        public String MatDescrLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchMatDescrLabel, value); }
        }

        public String MatNrLabelText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchMatNrLabel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.TollEnterBatchOk, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void TollEnterBatchOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        private void TollEnterBatchCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
