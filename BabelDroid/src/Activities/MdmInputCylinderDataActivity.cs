using Android.App;
using Android.Widget;
using Android.OS;
using System;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Declaring KeyboardHidden, Orientation and ScreenSize under ConfigurationChanges tells
    /// Android not to recreate the activity when the keyboard hides, the device rotates or the
    /// screen size changes. Typed text, spinner adapters and selections therefore survive rotation
    /// without any save or restore code, and OnCreate does not run again to clear them.
    /// </summary>
    [Activity(Label = "MdmInputCylinderDataActivity",ConfigurationChanges=Android.Content.PM.ConfigChanges.KeyboardHidden|Android.Content.PM.ConfigChanges.Orientation|Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MdmInputCylinderDataActivity : AActivity, IMdmInputCylinderDataView
    {
        /// <summary>
        /// These six fields hold the presenter's callbacks, and the matching public properties
        /// below read and write them. The private Android handlers look up a field when an event
        /// fires, not when OnCreate runs, so a delegate assigned after the activity is created
        /// still takes effect.
        /// </summary>
        private ButtonClicked cancelButtonClickedEvent;
        private ButtonClicked manufacturerIdChangedEvent;
        private ButtonClicked okButtonClickedEvent;
        private ButtonClicked productNumberChangedEvent;
        private ButtonClicked searchCustomerButtonClickedEvent;
        private ButtonClicked textOnCylChangedEvent;

        /// <summary>
        /// The order matters here: SetContentView must run before any FindViewById, or the lookups
        /// find no views. The Clear* calls come last so that every list starts out empty once the
        /// layout exists.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            showSoftInput = true;
            SetContentView(Resource.Layout.MdmInputCylinderData);

            Button btnOk = FindViewById<Button>(Resource.Id.MdmInputCylinderData_ButtonOk);
            btnOk.Click += MdmInputCylinderDataOk_Click;
            Button btnSearchCustomer = FindViewById<Button>(Resource.Id.MdmInputCylinderData_ButtonSearchCustomer);
            btnSearchCustomer.Click += SearchCustomerButtonClicked_Click;
            EditText editTextProductNo = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextImpProduct);
            editTextProductNo.TextChanged += MdmInputCylinderDataActivity_TextChanged;
            Spinner spinnerManufName = FindViewById<Spinner>(Resource.Id.MdmInputCylinderData_SpinnerManufacturerFactory);
            spinnerManufName.ItemSelected += MdmInputCylinderDataActivity_ItemSelected;

            // Besides emptying the lists, ClearPorousMassCodes creates the ArrayAdapter that
            // AddPorousMassCode needs. Because OnCreate runs on the UI thread, RunOnUiThread
            // executes that lambda immediately, so the adapter is in place before OnCreate
            // returns.
            ClearManufacturerNames();
            ClearOwner();
            ClearPorousMassCodes();
            ClearStampedFor();
            ClearTextOnCyls();
        }

        /// <summary>
        /// These are plain storage properties with no side effects. Setting one replaces the
        /// earlier delegate instead of adding to it, since the field is assigned directly and not
        /// combined.
        /// </summary>
        public ButtonClicked CancelButtonClickedEvent
        {
            get
            {
                return cancelButtonClickedEvent;
            }
            set
            {
                cancelButtonClickedEvent = value;
            }
        }

        public ButtonClicked ManufacturerIdChangedEvent
        {
            get
            {
                return manufacturerIdChangedEvent;
            }
            set
            {
                manufacturerIdChangedEvent = value;
            }
        }

        public ButtonClicked OkButtonClickedEvent
        {
            get
            {
                return okButtonClickedEvent;
            }
            set
            {
                okButtonClickedEvent = value;
            }
        }

        public ButtonClicked ProductNumberChangedEvent
        {
            get
            {
                return productNumberChangedEvent;
            }
            set
            {
                productNumberChangedEvent = value;
            }
        }

        public ButtonClicked SearchCustomerButtonClickedEvent
        {
            get
            {
                return searchCustomerButtonClickedEvent;
            }
            set
            {
                searchCustomerButtonClickedEvent = value;
            }
        }

        public ButtonClicked TextOnCylChangedEvent
        {
            get
            {
                return textOnCylChangedEvent;
            }
            set
            {
                textOnCylChangedEvent = value;
            }
        }

        /// <summary>
        /// This forwards the OK tap to whatever delegate the presenter stored in
        /// okButtonClickedEvent at the moment of the tap.
        /// </summary>
        private void MdmInputCylinderDataOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(okButtonClickedEvent);
        }

        private void SearchCustomerButtonClicked_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(searchCustomerButtonClickedEvent);
        }

        /// <summary>
        /// TextChanged fires on every change to the product-number text, so the presenter's
        /// callback runs once per keystroke and not only when editing ends. The presenter can read
        /// the new value through MaterialNumber, which reads this same EditText.
        /// </summary>
        private void MdmInputCylinderDataActivity_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            PerformButtonClicked(productNumberChangedEvent);
        }

        /// <summary>
        /// This is raised whenever the manufacturer spinner's selection changes, and it forwards to
        /// the presenter's manufacturer callback.
        /// </summary>
        private void MdmInputCylinderDataActivity_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            PerformButtonClicked(manufacturerIdChangedEvent);
        }

        #region IMdmInputCylinderDataView Members

        /// <summary>
        /// Each getter looks up its view by id on every call instead of caching a reference, so the
        /// value read is always the view's current text.
        /// </summary>
        public string ActualTare
        {
            get
            {
                EditText actualTareEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextActualTare);
                return actualTareEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextActualTare, value);
            }
        }

        /// <summary>
        /// The *LabelText properties are write-only. The presenter pushes the caption for each
        /// field through SetTextViewValue, and no getter exists to read a caption back.
        /// </summary>
        public string ActualTareLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelActualTare, value);
            }
        }

        /// <summary>
        /// The barcode sits in a TextView rather than an EditText, so the user does not type it.
        /// The getter returns whatever text the view currently shows.
        /// </summary>
        public string Barcode
        {
            get
            {
                TextView barcodeNoTextView = FindViewById<TextView>(Resource.Id.MdmInputCylinderData_TextViewBarCode);
                return barcodeNoTextView.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_TextViewBarCode, value);
            }
        }

        public string BarcodeNoLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelBarCode, value);
            }
        }

        public string CancelButtonText
        {
            set
            {
            }
        }

        /// <summary>
        /// This EditText is also read by CertifNumberFocused, and the CertifNumber flag of
        /// VisibleExtraDatas shows or hides it.
        /// </summary>
        public string CertifNumber
        {
            get
            {
                EditText editTextZugelNumber = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextZugelNr);
                return editTextZugelNumber.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextZugelNr, value);
            }
        }

        public string CertifNumberLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelZugelNr, value);
            }
        }

        public string CompleteTare
        {
            get
            {
                EditText completeTareEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCompleteTare);
                return completeTareEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextCompleteTare, value);
            }
        }

        public string CompleteTareLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelCompleteTara, value);
            }
        }

        public string ContainerNumber
        {
            get
            {
                EditText containerNoEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCylNumber);
                return containerNoEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextCylNumber, value);
            }
        }

        public string ContainerNumberLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelCylNumber, value);
            }
        }

        public string CustomerNoLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelCustomerNumber, value);
            }
        }

        public string CustomerNumber
        {
            get
            {
                EditText customerNumberEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCustomerNumber);
                return customerNumberEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextCustomerNumber, value);
            }
        }

        public string ManufacturerDateLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelManufactureYear, value);
            }
        }

        public string ManufacturerLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelManufacturerFactory, value);
            }
        }

        /// <summary>
        /// The getter returns only the part of the spinner's text before the first space. For
        /// example, an entry "4711 North Plant" is read back as "4711", so the leading token is
        /// what the presenter receives.
        /// </summary>
        public string ManufacturerName
        {
            get
            {
                string manufacturerName = GetSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerManufacturerFactory);
                // An empty selection skips the split and is returned as an empty string. A
                // non-empty string that begins with a space also yields an empty string, because
                // split[0] is then the empty part before that space.
                if (!manufacturerName.Equals(string.Empty))
                {
                    string[] split = manufacturerName.Split(' ');
                    manufacturerName = split[0];
                }
                return manufacturerName;
            }
            set
            {
                SetSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerManufacturerFactory, value);
            }
        }

        public string ManufBatch
        {
            get
            {
                EditText manufBatchEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextManufacturingBatch);
                return manufBatchEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextManufacturingBatch, value);
            }
        }

        public string ManufBatchLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelManufacturingBatch, value);
            }
        }

        public string ManufCylNr
        {
            get
            {
                EditText manufCylEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextManufNr);
                return manufCylEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextManufNr, value);
            }
        }

        public string ManufCylNumberLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelManufNr, value);
            }
        }

        public string ManufDate
        {
            get
            {
                EditText manufDateEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextManufYear);
                return manufDateEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextManufYear, value);
            }
        }

        /// <summary>
        /// This reads and writes the same EditText whose TextChanged handler raises
        /// ProductNumberChangedEvent.
        /// </summary>
        public string MaterialNumber
        {
            get
            {
                EditText productNumberEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextImpProduct);
                return productNumberEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextImpProduct, value);
            }
        }

        public string NextImpDate
        {
            get
            {
                EditText editTextNextImpDate = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextNextImpDate);
                return editTextNextImpDate.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextNextImpDate, value);
            }
        }

        /// <summary>
        /// SetTextViewValue can take a Button's id because Android's Button derives from TextView.
        /// </summary>
        public string OkButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_ButtonOk, value);
            }
        }

        public string OriginCode
        {
            get
            {
                EditText originCodeEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCylOriginCode);
                return originCodeEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextCylOriginCode, value);
            }
        }

        public string OriginCodeLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelCylOriginCode, value);
            }
        }

        /// <summary>
        /// The getter returns the PorousMass object itself, not its display text, by indexing the
        /// adapter at the selected position. It returns null when the spinner has no selected item,
        /// for example when the adapter is empty.
        /// </summary>
        public PorousMass PorousMass
        {
            get
            {
                Spinner porousMassSpinner = FindViewById<Spinner>(Resource.Id.MdmInputCylinderData_SpinnerPorousMass);
                if (porousMassSpinner.SelectedItem != null)
                {
                    // The cast relies on the adapter being the ArrayAdapter<PorousMass> that
                    // ClearPorousMassCodes installs.
                    ArrayAdapter<PorousMass> adapter = porousMassSpinner.Adapter as ArrayAdapter<PorousMass>;

                    return adapter.GetItem(porousMassSpinner.SelectedItemPosition); 
                }
                return null;
            }
            set
            {
                // The setter is posted with RunOnUiThread. When it is called from a background
                // thread, the getter may still see the old selection until the posted lambda has
                // run.
                RunOnUiThread(() =>
                    {
                        Spinner porousMassSpinner = FindViewById<Spinner>(Resource.Id.MdmInputCylinderData_SpinnerPorousMass);
                        ArrayAdapter<PorousMass> adapter = porousMassSpinner.Adapter as ArrayAdapter<PorousMass>;
                        // GetPosition finds the item by equality and returns -1 when it is absent.
                        // A value that is not in the list, including null when no null item was
                        // added, leaves the current selection unchanged instead of clearing it.
                        if (adapter.GetPosition(value) >= 0)
                        {
                            porousMassSpinner.SetSelection(adapter.GetPosition(value));
                        }
                    });
            }
        }

        public string PorousMassLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelPorousMass, value);
            }
        }

        /// <summary>
        /// An empty description is shown as "--" so the field never looks blank. The getter maps
        /// "--" back to an empty string, so a description that really is "--" also reads back as
        /// empty.
        /// </summary>
        public string ProductDescription
        {
            get
            {
                string productDescription = FindViewById<TextView>(Resource.Id.MdmInputCylinderData_TextViewImpProductDesc).Text;
                return productDescription.Equals("--") ? string.Empty : productDescription;
            }
            set
            {
                // The value must not be null, because Equals is called on it directly. Both null
                // and empty are not handled the same way: only the empty string becomes "--".
                SetTextViewValue(Resource.Id.MdmInputCylinderData_TextViewImpProductDesc, value.Equals(string.Empty) ? "--" : value);
            }
        }

        public string ProductLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelImpProduct, value);
            }
        }

        public string ProductNoLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelProductNumber, value);
            }
        }

        /// <summary>
        /// Like OkButtonText, this sets the button's caption through the TextView-based
        /// SetTextViewValue.
        /// </summary>
        public string SearchCustomerButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_ButtonSearchCustomer, value);
            }
        }

        /// <summary>
        /// This is read the same way as ManufacturerName: the spinner text is cut at its first
        /// space. For example, "2024 until end of year" is returned as "2024", and an empty
        /// selection is returned as an empty string.
        /// </summary>
        public string StampedFor
        {
            get
            {
                string eichungsGuelt = GetSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerEich);
                if (!eichungsGuelt.Equals(string.Empty))
                {
                    string[] split = eichungsGuelt.Split(' ');
                    eichungsGuelt = split[0];
                }
                return eichungsGuelt;
            }
            set
            {
                // Posting through RunOnUiThread lets the presenter set this value from a non-UI
                // thread; on the UI thread the lambda runs immediately.
                RunOnUiThread(() => SetSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerEich, value));
            }
        }

        public string StampedForLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelEich, value);
            }
        }

        public string TestDateLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelRetestMonthYear, value);
            }
        }

        public string TestPressure
        {
            get
            {
                EditText prueffdruckEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextRetestPressure);
                return prueffdruckEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextRetestPressure, value);
            }
        }

        public string TestPressureLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelRetestPressure, value);
            }
        }

        /// <summary>
        /// Unlike ManufacturerName and StampedFor, this returns the full spinner text with nothing
        /// trimmed or split.
        /// </summary>
        public string TextOnCyl
        {
            get
            {
                return GetSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerToschr);
            }
            set
            {
                SetSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerToschr, value);
            }
        }

        public string TextOnCylLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelToschr, value);
            }
        }

        public string ValveSerNumber
        {
            get
            {
                EditText ventilNummerEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextVentilNumber);
                return ventilNummerEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextVentilNumber, value);
            }
        }

        public string ValveSerNumberLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelVentilNumber, value);
            }
        }

        public string WaterCapa
        {
            get
            {
                EditText kapazitaetEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextVolume);
                return kapazitaetEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextVolume, value);
            }
        }

        public string WaterCapaLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelVolume, value);
            }
        }

        public string Weight
        {
            get
            {
                EditText gewichtEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextWeight);
                return gewichtEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextWeight, value);
            }
        }

        public string WeightLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelWeight, value);
            }
        }

        public string WorkingPressure
        {
            get
            {
                EditText betriebsdruckEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextWorkingPressure);
                return betriebsdruckEditText.Text;
            }
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_EditTextWorkingPressure, value);
            }
        }

        public string WorkingPressureLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.MdmInputCylinderData_LabelWorkingPressure, value);
            }
        }


        /// <summary>
        /// The *Focused getters read IsFocused live on each call. They report which field holds
        /// input focus at the moment of the call and keep no history of focus.
        /// </summary>
        public bool CertifNumberFocused
        {
            get
            {
                EditText zugelEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextZugelNr);
                return zugelEditText.IsFocused;
            }
        }

        public bool ContainerNumberFocused
        {
            get
            {
                EditText uBFEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCylNumber);
                return uBFEditText.IsFocused;
            }
        }

        public bool CustomerNumberFocused
        {
            get
            {
                EditText finEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCustomerNumber);
                return finEditText.IsFocused;
            }
        }

        /// <summary>
        /// The getter checks only the customer-number EditText's visibility, converted by
        /// GetVisibility. The setter switches the label, the field and the search-customer button
        /// together, so reading the field's visibility reflects all three.
        /// </summary>
        public bool CustomerNumberVisible
        {
            get
            {
                EditText finEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextCustomerNumber);
                return GetVisibility(finEditText.Visibility);
            }
            set
            {
                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelCustomerNumber, value);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextCustomerNumber, value);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_ButtonSearchCustomer, value);
            }
        }

        /// <summary>
        /// This is write-only and shows or hides the manufacturer-number label and field as a pair.
        /// </summary>
        public bool ManufCylNumberVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelManufNr, value);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextManufNr, value);
            }
        }

        /// <summary>
        /// The getter reads Enabled directly from the product-number EditText. The setter goes
        /// through SetViewItemEnabled and acts on that one view only; its label is left alone.
        /// </summary>
        public bool ProductEnabled
        {
            get
            {
                EditText productEditText =
                    FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextImpProduct);
                return productEditText.Enabled;
            }
            set
            {
                SetViewItemEnabled(Resource.Id.MdmInputCylinderData_EditTextImpProduct, value);
            }
        }

        /// <summary>
        /// This shows or hides the text-on-cylinder label together with its spinner. The spinner
        /// keeps its items and selection while it is hidden.
        /// </summary>
        public bool TextOnCylVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelToschr, value);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_SpinnerToschr, value);
            }
        }

        public bool ValveSerNumberFocused
        {
            get
            {
                EditText ventilEditText = FindViewById<EditText>(Resource.Id.MdmInputCylinderData_EditTextVentilNumber);
                return ventilEditText.IsFocused;
            }
        }

        /// <summary>
        /// VisibleExtraDatas also sets this same label/field pair through its ValveSerNumber flag,
        /// so whichever of the two setters runs last decides whether the pair is visible.
        /// </summary>
        public bool ValveSerNumberVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelVentilNumber, value);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextVentilNumber, value);
            }
        }

        /// <summary>
        /// Each bit of the mask controls one label/field pair, and every pair is set on every call.
        /// A flag missing from the value therefore hides its pair instead of leaving it as it was.
        /// </summary>
        public VisibleExtraData VisibleExtraDatas
        {
            set
            {
                // A pair is visible exactly when its flag's bit is set in the value. For example,
                // value = ManufaturerDate | TestDate shows the manufacture-year and retest-date
                // pairs and hides the certification, batch, origin-code, valve and porous-mass
                // pairs.
                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelManufactureYear, (value & VisibleExtraData.ManufaturerDate) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextManufYear, (value & VisibleExtraData.ManufaturerDate) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelRetestMonthYear, (value & VisibleExtraData.TestDate) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextNextImpDate, (value & VisibleExtraData.TestDate) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelZugelNr, (value & VisibleExtraData.CertifNumber) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextZugelNr, (value & VisibleExtraData.CertifNumber) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelManufacturingBatch, (value & VisibleExtraData.ManufacturerBatch) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextManufacturingBatch, (value & VisibleExtraData.ManufacturerBatch) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelCylOriginCode, (value & VisibleExtraData.OriginCode) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextCylOriginCode, (value & VisibleExtraData.OriginCode) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelVentilNumber, (value & VisibleExtraData.ValveSerNumber) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextVentilNumber, (value & VisibleExtraData.ValveSerNumber) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelPorousMass, (value & VisibleExtraData.PorousMass) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_SpinnerPorousMass, (value & VisibleExtraData.PorousMass) > 0);
            }
        }

        /// <summary>
        /// This works the same way as VisibleExtraDatas but covers the six measurement pairs. Every
        /// pair is assigned on each call, so passing 0 hides all six.
        /// </summary>
        public VisibleMetric VisibleMetrics
        {
            set
            {
                // For example, a mask of WorkingPressure | Weight keeps the working-pressure and
                // weight pairs visible and hides volume, actual tare, test pressure and complete
                // tare.
                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelWorkingPressure, (value & VisibleMetric.WorkingPressure) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextWorkingPressure, (value & VisibleMetric.WorkingPressure) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelVolume, (value & VisibleMetric.WaterCapa) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextVolume, (value & VisibleMetric.WaterCapa) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelWeight, (value & VisibleMetric.Weight) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextWeight, (value & VisibleMetric.Weight) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelActualTare, (value & VisibleMetric.ActualTare) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextActualTare, (value & VisibleMetric.ActualTare) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelRetestPressure, (value & VisibleMetric.TestPressure) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextRetestPressure, (value & VisibleMetric.TestPressure) > 0);

                SetViewVisibility(Resource.Id.MdmInputCylinderData_LabelCompleteTara, (value & VisibleMetric.CompleteTare) > 0);
                SetViewVisibility(Resource.Id.MdmInputCylinderData_EditTextCompleteTare, (value & VisibleMetric.CompleteTare) > 0);
            }
        }

        /// <summary>
        /// Entries added here are later read back by ManufacturerName only up to their first space.
        /// The leading token of each entry is therefore the value the presenter gets when that
        /// entry is selected.
        /// </summary>
        public void AddManufacturerName(string name)
        {
            AddSpinnerStringSelectionItem(Resource.Id.MdmInputCylinderData_SpinnerManufacturerFactory, name);
        }

        public void AddOwner(string val)
        {
            AddSpinnerStringSelectionItem(Resource.Id.MdmInputCylinderData_SpinnerToschr, val);
        }

        /// <summary>
        /// Items go straight into the ArrayAdapter&lt;PorousMass&gt;, so the spinner holds the
        /// objects themselves, and PorousMass get and set work on those objects.
        /// </summary>
        public void AddPorousMassCode(PorousMass pm)
        {
            // Needs to run on the main UI thread
            // Only the main thread can interact with the view
            RunOnUiThread(() =>
                {
                    Spinner porousMassSpinner = FindViewById<Spinner>(Resource.Id.MdmInputCylinderData_SpinnerPorousMass);
                    // When the adapter is null, which happens if ClearPorousMassCodes has not run
                    // yet, the item is dropped without any error. The call in OnCreate makes sure
                    // an adapter exists before the presenter adds items.
                    if (porousMassSpinner.Adapter != null)
                    {
                        (porousMassSpinner.Adapter as ArrayAdapter<PorousMass>).Add(pm);
                    }
                });
        }

        /// <summary>
        /// Entries added here are read back by StampedFor only up to their first space.
        /// </summary>
        public void AddToStampedFor(string item)
        {
            AddSpinnerStringSelectionItem(Resource.Id.MdmInputCylinderData_SpinnerEich, item);
        }

        public void AddToTextOnCyl(string item)
        {
            AddSpinnerStringSelectionItem(Resource.Id.MdmInputCylinderData_SpinnerToschr, item);
        }

        /// <summary>
        /// This empties the manufacturer spinner; after that, ManufacturerName reads as an empty
        /// string until new entries are added.
        /// </summary>
        public void ClearManufacturerNames()
        {
            ClearSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerManufacturerFactory);
        }

        public void ClearOwner()
        {
            ClearSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerToschr);
        }

        /// <summary>
        /// This replaces the porous-mass spinner's adapter with a new, empty ArrayAdapter. Items
        /// and the selection held by the old adapter are discarded, and a PorousMass read
        /// afterwards returns null until items are added and one is selected.
        /// </summary>
        public void ClearPorousMassCodes()
        {
            // Needs to run on the main UI thread
            // Only the main thread can interact with the view
            RunOnUiThread(() => 
                {
                    Spinner porousMassSpinner = FindViewById<Spinner>(Resource.Id.MdmInputCylinderData_SpinnerPorousMass);
                    // The new adapter is built with this activity as its context and uses the
                    // simple spinner item layout for the closed spinner. The next statement sets
                    // the drop-down layout, so both must stay together whenever the adapter is
                    // replaced.
                    porousMassSpinner.Adapter = new ArrayAdapter<PorousMass>(this, Resource.Layout.SimpleSpinnerItem);
                    (porousMassSpinner.Adapter as ArrayAdapter<PorousMass>).SetDropDownViewResource(Resource.Layout.SimpleSpinnerDropDownItem);
                });
        }

        /// <summary>
        /// This empties the stamped-for spinner, after which StampedFor reads as an empty string.
        /// </summary>
        public void ClearStampedFor()
        {
            ClearSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerEich);
        }

        public void ClearTextOnCyls()
        {
            ClearSpinnerStringSelection(Resource.Id.MdmInputCylinderData_SpinnerToschr);
        }

        public void RecomputeContainer()
        {
        }
        #endregion
    }
}
