/*
 * A form for entering or editing bundle data: container number, customer number, material number,
 * valve serial number, origin code, NextImpDate and two spinner choices. OnCreate inflates the
 * layout, subscribes seven buttons and the product field's text changes, then runs the two spinner
 * clear helpers. Every event goes through PerformButtonClicked with the delegate the presenter
 * stored in the matching field. Value properties read and write the widgets directly, so the views
 * themselves hold the form state. Group properties such as Changeable, ChangeBarcodeEnabled and
 * the visibility flags switch several related views with one assignment.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Droid.Activities
{
    [Activity(Label = "MdmInputBundleDataActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmInputBundleDataActivity : AActivity, IMdmInputBundleDataView
    {
        #region Private Fields

        /// <summary>
        /// Delegates supplied by the presenter. Each one is passed to PerformButtonClicked by
        /// exactly one handler below, and is read at the moment its event occurs.
        /// </summary>
        ButtonClicked breakBundleButtonClicked;
        ButtonClicked bundlingButtonClicked;
        ButtonClicked changeBarcodeButtonClicked;
        ButtonClicked messageButtonClicked;
        ButtonClicked okButtonClicked;
        /// <summary>
        /// Typed as ButtonClicked, although it is raised by text changes in the product field
        /// rather than by a button.
        /// </summary>
        ButtonClicked productNumberChanged;
        ButtonClicked searchCustomerButtonClicked;
        ButtonClicked workInfoButtonClicked;

        #endregion Private Fields

        #region Protected Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            showSoftInput = true;
            // Every FindViewById call below and both clear helpers need this layout in place
            // first.
            SetContentView(Resource.Layout.mdm_input_bundle);

            Button buttonBundling = FindViewById<Button>(Resource.Id.buttonBundling);
            buttonBundling.Click += BundlingButton_Click;

            Button breakBundle = FindViewById<Button>(Resource.Id.buttonBreakBundle);
            breakBundle.Click += BreakBundleButton_Click;

            Button changeBarcode = FindViewById<Button>(Resource.Id.buttonChangeBarcode);
            changeBarcode.Click += ChangeBarcodeButton_Click;

            Button message = FindViewById<Button>(Resource.Id.buttonMessage);
            message.Click += MessageButton_Click;

            Button okButton = FindViewById<Button>(Resource.Id.buttonInputBundleOk);
            okButton.Click += OkButton_Click;

            Button searchCustomerButton = FindViewById<Button>(Resource.Id.buttonSearchCustomer);
            searchCustomerButton.Click += SearchCustomerButtonClicked_Click;

            Button workInfoButton = FindViewById<Button>(Resource.Id.buttonWorkInfoClicked);
            workInfoButton.Click += WorkInfoButtonClicked_Click;

            EditText materialNumberTextView = FindViewById<EditText>(Resource.Id.inputBundleDataProduct);
            // TextChanged fires on each change to the text, so the product delegate runs once per
            // keystroke or paste, not once when editing ends. The handler takes EventArgs, which
            // C# accepts for this event through delegate parameter contravariance.
            materialNumberTextView.TextChanged += ProductNumberChanged_Event;

            // Both helpers look up their spinners by id, so they run only after SetContentView.
            // The presenter then refills the spinners with AddToStampedFor and AddTextOnCyl.
            ClearStampedFor();
            ClearTextOnCyl();
        }

        #endregion Protected Methods

        #region Private Methods

        void BreakBundleButton_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(breakBundleButtonClicked);
        }

        void BundlingButton_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(bundlingButtonClicked);
        }

        void ChangeBarcodeButton_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(changeBarcodeButtonClicked);
        }

        void MessageButton_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(messageButtonClicked);
        }

        void OkButton_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(okButtonClicked);
        }

        /// <summary>
        /// The new text is not passed on. A delegate that needs it reads MaterialNumber, which
        /// returns the same field's current text.
        /// </summary>
        void ProductNumberChanged_Event(object sender, EventArgs e)
        {
            PerformButtonClicked(productNumberChanged);
        }

        void SearchCustomerButtonClicked_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(searchCustomerButtonClicked);
        }

        void WorkInfoButtonClicked_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(workInfoButtonClicked);
        }

        #endregion Private Methods

        #region IMdmInputBundleDataView members

        public ButtonClicked BreakBundleButtonClicked
        {
            get { return breakBundleButtonClicked; }
            set { breakBundleButtonClicked = value; }
        }

        public ButtonClicked BundlingButtonClicked
        {
            get { return bundlingButtonClicked; }
            set { bundlingButtonClicked = value; }
        }

        public ButtonClicked ChangeBarcodeButtonClicked
        {
            get { return changeBarcodeButtonClicked; }
            set { changeBarcodeButtonClicked = value; }
        }

        public ButtonClicked MessageButtonClicked
        {
            get { return messageButtonClicked; }
            set { messageButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return okButtonClicked; }
            set { okButtonClicked = value; }
        }

        public ButtonClicked ProductNumberChanged
        {
            get { return productNumberChanged; }
            set { productNumberChanged = value; }
        }

        public ButtonClicked SearchCustomerButtonClicked
        {
            get { return searchCustomerButtonClicked; }
            set { searchCustomerButtonClicked = value; }
        }

        public ButtonClicked WorkInfoButtonClicked
        {
            get { return workInfoButtonClicked; }
            set { workInfoButtonClicked = value; }
        }

        public string Barcode
        {
            // The barcode sits in a plain TextView, so the user cannot type it. In this class only
            // this setter writes it.
            get { return FindViewById<TextView>(Resource.Id.tvMdmInputBundleDataBarcode).Text; }
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataBarcode, value); }
        }

        public string BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataBarcodelabel, value); }
        }

        public string BreakBundleButtonText
        {
            set { SetTextViewValue(Resource.Id.buttonBreakBundle, value); }
        }

        public string BundelingButtonText
        {
            set { SetTextViewValue(Resource.Id.buttonBundling, value); }
        }

        public string BundleNoLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataBundlenolabel, value); }
        }

        public string ChangeBarcodeButtonText
        {
            set { SetTextViewValue(Resource.Id.buttonChangeBarcode, value); }
        }

        public string ContainerNumb
        {
            // This is the same EditText whose enabled state Changeable both reads and sets.
            get { return FindViewById<EditText>(Resource.Id.inputBundleContainerNumber).Text; }
            set { SetTextViewValue(Resource.Id.inputBundleContainerNumber, value); }
        }

        public string CustomerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataCustnolabel, value); }
        }

        public string CustomerNumber
        {
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataCustNo).Text; }
            set { SetTextViewValue(Resource.Id.inputBundleDataCustNo, value); }
        }

        public string DateFormatLabelText
        {
            set { }
        }

        public string MaterialNumber
        {
            // This field is the source of ProductNumberChanged. Whether the user can edit it is
            // controlled by ProductEnabled, not by Changeable.
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataProduct).Text; }
            set { SetTextViewValue(Resource.Id.inputBundleDataProduct, value); }
        }

        public string MaxQtyBottles
        {
            set { }
        }

        public string MaxQtyBottlesLabelText
        {
            set { }
        }

        public string MessageButtonText
        {
            set { SetTextViewValue(Resource.Id.buttonMessage, value); }
        }

        public string NextImpDate
        {
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataNextImpDate).Text; }
            set { SetTextViewValue(Resource.Id.inputBundleDataNextImpDate, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.buttonInputBundleOk, value); }
        }

        public string OriginCode
        {
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataRegenOrigCountry).Text; }
            set { SetTextViewValue(Resource.Id.inputBundleDataRegenOrigCountry, value); }
        }

        public string OriginCodeLabeltext
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataOrgcountrylabel, value); }
        }

        public string OwnerLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataOwnerlabel, value); }
        }

        public string ProductDescription
        {
            // An empty description is shown as "--" so the row is not left blank. For example, ""
            // displays "--" and "Valve" displays "Valve". A null value throws
            // NullReferenceException at Equals.
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataProductdescription, value.Equals(string.Empty) ? "--" : value); }
        }

        public string ProductDetails
        {
            set { }
        }

        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataProductlabel, value); }
        }

        public string ProductNoLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataProductlabel1, value); }
        }

        public string StampedFor
        {
            // Returns the selection of the spinner that AddToStampedFor fills. The setter selects
            // an entry by its string through the base helper.
            get { return GetSpinnerStringSelection(Resource.Id.inputBundleDataStampedForSpinner); }
            set { SetSpinnerStringSelection(Resource.Id.inputBundleDataStampedForSpinner, value); }
        }

        public string StampedForLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDatastampedforlabel, value); }
        }

        public string StatusLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataStatus, value); }
        }

        public string StatusValueLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataStatuslabel, value); }
        }

        public string TestDateLabelText
        {
            set { SetTextViewValue(Resource.Id.tvMdmInputBundleDataNextImpDeadlineLabel, value); }
        }

        public string TextOnCyl
        {
            // Works on the spinner that AddTextOnCyl fills, following the same selection rules as
            // StampedFor.
            get { return GetSpinnerStringSelection(Resource.Id.inputBundleDataTextOnCylSpinner); }
            set { SetSpinnerStringSelection(Resource.Id.inputBundleDataTextOnCylSpinner, value); }
        }

        public string ValveSerNumber
        {
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataValveNo).Text; }
            set { SetTextViewValue(Resource.Id.inputBundleDataValveNo, value); }
        }

        public string WorkInfoButtonText
        {
            set { SetTextViewValue(Resource.Id.buttonWorkInfoClicked, value); }
        }

        public string ValveSerNumberLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.tvMdmInputBundleDataValveNoLabel, value);
            }
        }

        #endregion IMdmInputBundleDataView members
        #region ABundlingInputDataView Member

        /**
		 * changeable
		 */
        public bool Changeable
        {
            // The getter checks only the container number field. It therefore matches the other
            // six views only while all of them are switched through this setter. The product field
            // is outside this group and is handled by ProductEnabled.
            get { return FindViewById<EditText>(Resource.Id.inputBundleContainerNumber).Enabled; }
            set
            {
                SetViewItemEnabled(Resource.Id.inputBundleContainerNumber, value);
                SetViewItemEnabled(Resource.Id.inputBundleDataCustNo, value);
                SetViewItemEnabled(Resource.Id.inputBundleDataRegenOrigCountry, value);
                SetViewItemEnabled(Resource.Id.inputBundleDataNextImpDate, value);
                SetViewItemEnabled(Resource.Id.inputBundleDataStampedForSpinner, value);
                SetViewItemEnabled(Resource.Id.inputBundleDataTextOnCylSpinner, value);
                SetViewItemEnabled(Resource.Id.buttonSearchCustomer, value);
            }
        }

        /**
		 * changeablebarcode
		 */
        public bool ChangeBarcodeEnabled
        {
            // Switches all three bundle-action buttons together (bundling, change barcode and
            // break bundle), not just the change-barcode one.
            set
            {
                SetViewItemEnabled(Resource.Id.buttonBundling, value);
                SetViewItemEnabled(Resource.Id.buttonChangeBarcode, value);
                SetViewItemEnabled(Resource.Id.buttonBreakBundle, value);
            }
        }

        /**
		 * Customervisible
		 */
        public bool CustomerVisible
        {
            // The customer field, its label and the customer search button appear or disappear
            // together. The search button's enabled state is set separately by Changeable.
            set
            {
                SetViewVisibility(Resource.Id.inputBundleDataCustNo, value);
                SetViewVisibility(Resource.Id.tvMdmInputBundleDataCustnolabel, value);
                SetViewVisibility(Resource.Id.buttonSearchCustomer, value);
            }
        }

        /**
		 * MaxQtyVisible
		 */
        public bool MaxQtyVisible
        {
            set
            {
            }
        }

        /**
		 * Origincodevisible
		 */
        public bool OriginCodeVisible
        {
            // The origin label and field are shown or hidden together. Their enabled state follows
            // Changeable.
            set
            {
                SetViewVisibility(Resource.Id.tvMdmInputBundleDataOrgcountrylabel, value);
                SetViewVisibility(Resource.Id.inputBundleDataRegenOrigCountry, value);
            }
        }

        /**
		 * productEnabled
		 */
        public bool ProductEnabled
        {
            // Unlike Changeable, this getter and setter both act on the product field alone, so
            // the two always agree.
            set { SetViewItemEnabled(Resource.Id.inputBundleDataProduct, value); }
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataProduct).Enabled; }
        }

        public bool ContainerNumbFocused
        {
            // Read at call time. Only one view in a window holds focus, so at most one of the
            // three focus getters returns true at any moment.
            get { return FindViewById<EditText>(Resource.Id.inputBundleContainerNumber).HasFocus; }
        }

        public bool CustomerNumberFocused
        {
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataCustNo).HasFocus; }
        }

        public bool ValveSerNumberFocused
        {
            get { return FindViewById<EditText>(Resource.Id.inputBundleDataValveNo).HasFocus; }
        }

        public bool ValveSerNumberVisible
        {
            // The valve serial field and its label are shown or hidden together, so neither is
            // left alone on screen.
            set
            {
                SetViewVisibility(Resource.Id.inputBundleDataValveNo, value);
                SetViewVisibility(Resource.Id.tvMdmInputBundleDataValveNoLabel, value);
            }
        }
        #endregion ABundlingInputDataView Member

        /// <summary>
        /// Adds one entry to the spinner that TextOnCyl reads. ClearTextOnCyl works on the same
        /// spinner.
        /// </summary>
        public void AddTextOnCyl(string item)
        {
            AddSpinnerStringSelectionItem(Resource.Id.inputBundleDataTextOnCylSpinner, item);
        }

        public void AddToStampedFor(string item)
        {
            AddSpinnerStringSelectionItem(Resource.Id.inputBundleDataStampedForSpinner, item);
        }

        /// <summary>
        /// Also called from OnCreate once the layout is set. AddToStampedFor works on the same
        /// spinner.
        /// </summary>
        public void ClearStampedFor()
        {
            ClearSpinnerStringSelection(Resource.Id.inputBundleDataStampedForSpinner);
        }

        public void ClearTextOnCyl()
        {
            ClearSpinnerStringSelection(Resource.Id.inputBundleDataTextOnCylSpinner);
        }
    }
}
