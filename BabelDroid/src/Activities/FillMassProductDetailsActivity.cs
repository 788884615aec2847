/*
 * Binds the mass product details layout to IFillMassProductDetailsView. The presenter writes
 * captions and values through setters and reads six entered values back through getters, each
 * reading the matching EditText directly. The single Complete button is wired in OnCreate to the
 * delegate held in _completeButtonClickedEvent. All values are plain strings, and nothing here
 * parses or checks the quantity or the fill date, so that is left to whoever reads them.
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
    /// The screen of IFillMassProductDetailsView.
    /// </summary>
    [Activity(Label = "FillMassProductDetailsActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class FillMassProductDetailsActivity : AActivity, IFillMassProductDetailsView
    {
        /// <summary>
        /// Presenter-supplied action for the Complete button. It stays null until assigned and is
        /// looked up only when the button is clicked.
        /// </summary>
        private ButtonClicked _completeButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before FindViewById can find the Complete button to attach
            // the click handler to.
            SetContentView(Resource.Layout.FillMassProductDetails);
            FindViewById<Button>(Resource.Id.FillMassProductDetailsComplete).Click += FillMassProductDetailsCompleteButtonClickedEvent_Click;
        }
        #endregion

        #region --- IFillMassProductDetailsView impl. ---
        public ButtonClicked CompleteButtonClickedEvent
        {
            get { return _completeButtonClickedEvent; }
            set { _completeButtonClickedEvent = value; }
        }

        /// <summary>
        /// Caption properties have no getter; they only push text into the label views through the
        /// base-class helper.
        /// </summary>
        public string ProcessOrderLabelText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsProcessOrderLabel, value); }
        }

        public string MaterialNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsMaterialNumberLabel, value); }
        }

        public string MaterialDescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsMaterialDescriptionLabel, value); }
        }

        public string QuantityLabelText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsQuantityLabel, value); }
        }

        public string FillDateLabelText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsFillDateLabel, value); }
        }

        public string StorageLocationLabelText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsStorageLocationLabel, value); }
        }

        public string CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsComplete, value); }
        }

        /// <summary>
        /// Value properties read the EditText's current Text on each get, so they return whatever
        /// the user typed, not the last value the presenter set.
        /// </summary>
        public string ProcessOrder
        {
            get { return FindViewById<EditText>(Resource.Id.FillMassProductDetailsProcessOrder).Text; }
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsProcessOrder, value); }
        }

        public string MaterialNumber
        {
            get { return FindViewById<EditText>(Resource.Id.FillMassProductDetailsMaterialNumber).Text; }
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsMaterialNumber, value); }
        }

        public string MaterialDescription
        {
            get { return FindViewById<EditText>(Resource.Id.FillMassProductDetailsMaterialDescription).Text; }
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsMaterialDescription, value); }
        }

        public string Quantity
        {
            get { return FindViewById<EditText>(Resource.Id.FillMassProductDetailsQuantity).Text; }
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsQuantity, value); }
        }

        public string FillDate
        {
            get { return FindViewById<EditText>(Resource.Id.FillMassProductDetailsFillDate).Text; }
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsFillDate, value); }
        }

        /// <summary>
        /// Here the storage location is free text in an EditText, unlike the spinner-backed storage
        /// location on the input station screen.
        /// </summary>
        public string StorageLocation
        {
            get { return FindViewById<EditText>(Resource.Id.FillMassProductDetailsStorageLocation).Text; }
            set { SetTextViewValue(Resource.Id.FillMassProductDetailsStorageLocation, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void FillMassProductDetailsCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            // The field is read at click time, so a delegate assigned after OnCreate is still
            // used.
            PerformButtonClicked(_completeButtonClickedEvent);
        }
        #endregion
    }
}
