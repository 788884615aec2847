/*
 * Backs a screen that offers four choices as buttons. The presenter supplies a callback for each
 * through the ButtonClicked properties, and OnCreate attaches Click handlers that pass the stored
 * callback to PerformButtonClicked when the click happens. Button captions come in through
 * write-only setters keyed by resource id, and only the downgrade button can be shown or hidden.
 * No data is read back from this screen; the only thing it reports to the presenter is which
 * button was pressed.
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
    /// The screen of IAnalysisNotPassedView.
    /// </summary>
    [Activity(Label = "AnalysisNotPassedActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class AnalysisNotPassedActivity : AActivity, IAnalysisNotPassedView
    {
        /// <summary>
        /// Held as plain fields rather than event subscriptions, so replacing a callback needs no
        /// unsubscribe. A field that is never set reaches PerformButtonClicked as null.
        /// </summary>
        private ButtonClicked _scrapGasButtonClicked;
        private ButtonClicked _scrapAllButtonClicked;
        private ButtonClicked _downgradeButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        /// <summary>
        /// SetContentView comes first because the buttons are looked up in the inflated layout. The
        /// handlers are attached once, and the declared configuration changes stop rotation from
        /// recreating the activity and losing these fields.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AnalysisNotPassed);
            FindViewById<Button>(Resource.Id.AnalysisNotPassedScrapGas).Click += AnalysisNotPassedScrapGas_Click;
            FindViewById<Button>(Resource.Id.AnalysisNotPassedScrapAll).Click += AnalysisNotPassedScrapAll_Click;
            FindViewById<Button>(Resource.Id.AnalysisNotPassedDowngrade).Click += AnalysisNotPassedDowngrade_Click;
            FindViewById<Button>(Resource.Id.AnalysisNotPassedCancel).Click += AnalysisNotPassedCancel_Click;
        }
        #endregion

        #region --- IAnalysisNotPassedView impl. ---
        public ButtonClicked ScrapGasButtonClicked
        {
            get { return _scrapGasButtonClicked; }
            set { _scrapGasButtonClicked = value; }
        }

        public ButtonClicked ScrapAllButtonClicked
        {
            get { return _scrapAllButtonClicked; }
            set { _scrapAllButtonClicked = value; }
        }

        public ButtonClicked DowngradeButtonClicked
        {
            get { return _downgradeButtonClicked; }
            set { _downgradeButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisNotPassedCancel, value); }
        }

        public string DowngradeButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisNotPassedDowngrade, value); }
        }

        /// <summary>
        /// Only the downgrade button's visibility is exposed, so the presenter can leave that
        /// option out while scrap and cancel remain on screen.
        /// </summary>
        public bool DowngradeButtonVisible
        {
            set { SetViewVisibility(Resource.Id.AnalysisNotPassedDowngrade, value); }
        }

        public string ScrapAllButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisNotPassedScrapAll, value); }
        }

        public string ScrapGasButtonText
        {
            set { SetTextViewValue(Resource.Id.AnalysisNotPassedScrapGas, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Reads the field at click time, not at subscription time, so a callback assigned after
        /// OnCreate still takes effect.
        /// </summary>
        private void AnalysisNotPassedScrapGas_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_scrapGasButtonClicked);
        }

        private void AnalysisNotPassedScrapAll_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_scrapAllButtonClicked);
        }

        private void AnalysisNotPassedDowngrade_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_downgradeButtonClicked);
        }

        private void AnalysisNotPassedCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
