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
    /// The screen of IDeliveryESignView.
    /// </summary>
    [Activity(Label = "DeliveryESignActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryESignActivity : AActivity, IDeliveryESignView
    {
        private ButtonClicked _lastPageClicked;
        private ButtonClicked _nextPageClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryESign);
            FindViewById<Button>(Resource.Id.DeliveryESignLastPage).Click += DeliveryESignLastPage_Click;
            FindViewById<Button>(Resource.Id.DeliveryESignNextPage).Click += DeliveryESignNextPage_Click;
        }
        #endregion

        #region --- IDeliveryESignView impl. ---
        public string PageLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryESignPageLabel, value); }
        }

        public string ResetSignatureButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryESignResetSignature, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryESignComplete, value); }
        }

        public ButtonClicked LastPageClicked
        {
            get { return _lastPageClicked; }
            set { _lastPageClicked = value; }
        }

        public ButtonClicked NextPageClicked
        {
            get { return _nextPageClicked; }
            set { _nextPageClicked = value; }
        }

        public void RemoveDataPanel()
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public void SetResetButtonVisibility(bool visible)
        {
            throw new NotImplementedException();  // TODO(gen)
        }

        public bool SetESignPage(Printing.ESign.IESign eSign, int displayedPageIndex, bool pageUp)
        {
            throw new NotImplementedException();  // TODO(gen)
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryESignLastPage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_lastPageClicked);
        }

        private void DeliveryESignNextPage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_nextPageClicked);
        }
        #endregion
    }
}
