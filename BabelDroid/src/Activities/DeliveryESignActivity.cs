using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;
using Vallalor.Babel.Droid.Printing;
using Vallalor.Babel.Printing.ESign;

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
        private IESign _eSign;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryESign);
            FindViewById<Button>(Resource.Id.DeliveryESignLastPage).Click += DeliveryESignLastPage_Click;
            // Complete turns past the last page, which makes the action ask whether to finish.
            FindViewById<Button>(Resource.Id.DeliveryESignComplete).Click += DeliveryESignNextPage_Click;
            FindViewById<Button>(Resource.Id.DeliveryESignResetSignature).Click += DeliveryESignResetSignature_Click;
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

        /// <summary>
        /// Called when the screen is left: the note is let go, so the next SetESignPage builds the
        /// data panel anew. Its views stay until then, because the eSign draws them once more
        /// when a new delivery gets its number (AndroidESign.SetNewDeliveryNumber).
        /// </summary>
        public void RemoveDataPanel()
        {
            _eSign = null;
        }

        public void SetResetButtonVisibility(bool visible)
        {
            SetViewVisibility(Resource.Id.DeliveryESignResetSignature, visible);
        }

        /// <summary>
        /// The note is one scrollable page (deliveryESignDataLayout) that the eSign fills itself;
        /// a page index outside the note cannot be shown.
        /// </summary>
        public bool SetESignPage(IESign eSign, int displayedPageIndex, bool pageUp)
        {
            if (displayedPageIndex < 0 || displayedPageIndex >= eSign.NumberOfPages)
            {
                return false;
            }

            if (eSign != _eSign)
            {
                _eSign = eSign;
                RunOnUiThread(() =>
                {
                    FindViewById<LinearLayout>(Resource.Id.deliveryESignDataLayout).RemoveAllViews();
                    ((AndroidESign)eSign).Init(this);
                });
            }
            return true;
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

        private void DeliveryESignResetSignature_Click(object sender, EventArgs e)
        {
            if (_eSign != null)
            {
                _eSign.ClearSignature();
            }
        }
        #endregion
    }
}
