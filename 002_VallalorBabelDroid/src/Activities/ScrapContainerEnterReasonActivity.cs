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
    /// The screen of IScrapContainerEnterReasonView.
    /// </summary>
    [Activity(Label = "ScrapContainerEnterReasonActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ScrapContainerEnterReasonActivity : AActivity, IScrapContainerEnterReasonView
    {
        private ButtonClicked _okButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ScrapContainerEnterReason);
            FindViewById<Button>(Resource.Id.ScrapContainerEnterReasonOk).Click += ScrapContainerEnterReasonOkButtonClickedEvent_Click;
        }
        #endregion

        #region --- IScrapContainerEnterReasonView impl. ---
        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        public String BurnoutRadioButtonText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonBurnoutRadio, value); }
        }

        public String FaultyRadioButtonText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonFaultyRadio, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonOk, value); }
        }

        public String OtherRadioButtonText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonOtherRadio, value); }
        }

        public String OtherTextBoxText
        {
            get { return FindViewById<EditText>(Resource.Id.ScrapContainerEnterReasonOtherTextBox).Text; }
        }

        public Headertext SelectedHeaderText
        {
            get { throw new NotImplementedException(); }
        }  // TODO(gen)

        public String SelectHeaderLabelText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonSelectHeaderLabel, value); }
        }

        public String SoldToCustomerRadioButtonText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonSoldToCustomerRadio, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void ScrapContainerEnterReasonOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }
        #endregion
    }
}
