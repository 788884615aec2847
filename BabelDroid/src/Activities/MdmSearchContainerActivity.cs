/*
 * Backs a search form with the ContainerNumb and ManufCylNumber fields and Continue and Cancel
 * buttons. Continue uses a SearchContainerButtonClicked delegate that receives both field values
 * as arguments, so the presenter gets the search input without reading it back. Cancel uses a
 * plain ButtonClicked. The presenter sets all captions and can show or hide the manufacturer part
 * through ManufacturerVisible.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IMdmSearchContainerView.
    /// </summary>
    [Activity(Label = "MdmSearchContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmSearchContainerActivity : AActivity, IMdmSearchContainerView
    {
        /// <summary>
        /// Takes the two search strings as arguments; it is assigned by the presenter through
        /// ContinueButtonClicked.
        /// </summary>
        private SearchContainerButtonClicked _continueButtonClicked;
        private ButtonClicked _cancelButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MdmSearchContainer);
            FindViewById<Button>(Resource.Id.MdmSearchContainerContinue).Click += MdmSearchContainerContinue_Click;
            FindViewById<Button>(Resource.Id.MdmSearchContainerCancel).Click += MdmSearchContainerCancel_Click;
        }
        #endregion

        #region --- IMdmSearchContainerView impl. ---
        public SearchContainerButtonClicked ContinueButtonClicked
        {
            get { return _continueButtonClicked; }
            set { _continueButtonClicked = value; }
        }

        public ButtonClicked CancelButtonClicked
        {
            get { return _cancelButtonClicked; }
            set { _cancelButtonClicked = value; }
        }

        public string ContainerNumbLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmSearchContainerContainerNumbLabel, value); }
        }

        public string ManufCylNumberLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmSearchContainerManufCylNumberLabel, value); }
        }

        public string ContinueButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSearchContainerContinue, value); }
        }

        public string CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmSearchContainerCancel, value); }
        }

        public string ContainerNumb
        {
            get { return FindViewById<EditText>(Resource.Id.MdmSearchContainerContainerNumb).Text; }
            set { SetTextViewValue(Resource.Id.MdmSearchContainerContainerNumb, value); }
        }

        public string ManufCylNumber
        {
            get { return FindViewById<EditText>(Resource.Id.MdmSearchContainerManufCylNumber).Text; }
            set { SetTextViewValue(Resource.Id.MdmSearchContainerManufCylNumber, value); }
        }

        public bool ManufacturerVisible
        {
            // Targets the MdmSearchContainerManufacturer view rather than the ManufCylNumber field
            // itself.
            set { SetViewVisibility(Resource.Id.MdmSearchContainerManufacturer, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Continue searches with the entered container number and manufacturer's cylinder
        /// number.
        /// </summary>
        private void MdmSearchContainerContinue_Click(object sender, EventArgs e)
        {
            // Copied to a local first, so the null check and the later call use the same delegate
            // even if the property is reassigned in between.
            SearchContainerButtonClicked continueButtonClicked = _continueButtonClicked;
            if (continueButtonClicked == null)
            {
                // With no delegate assigned, the click does nothing and the fields are not read.
                return;
            }
            // Both values are read here at click time and captured by the lambda. For example,
            // "ABC" and "12" reach the delegate as ("ABC", "12"), even if the fields change before
            // it runs.
            string containerNumb = ContainerNumb;
            string manufCylNumber = ManufCylNumber;
            // Wrapping the call in a parameterless lambda lets the two-argument delegate go
            // through the same PerformButtonClicked path as the plain buttons.
            PerformButtonClicked(() => continueButtonClicked(containerNumb, manufCylNumber));
        }

        private void MdmSearchContainerCancel_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClicked);
        }
        #endregion
    }
}
