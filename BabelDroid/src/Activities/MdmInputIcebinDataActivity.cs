/*
 * Android screen for viewing and entering ice bin master data. It implements
 * IMdmInputIcebinDataView, so a presenter can drive it only through properties and ButtonClicked
 * delegates. Android button clicks and text-change events are forwarded to whichever delegates
 * were assigned, through the base class's PerformButtonClicked. Text, enabled and visibility
 * properties work directly on the layout's widgets by resource id, so the widgets themselves hold
 * all entered data. The layout must be inflated in OnCreate before any property is read or
 * written.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Vallalor.Babel.View;
using Vallalor.Babel.View.MasterData;
using System;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The ConfigurationChanges flags tell Android not to recreate the activity on rotation,
    /// screen-size or keyboard changes, so the wired handlers and typed-in widget contents survive
    /// those changes.
    /// </summary>
    [Activity(Label = "MdmInputIcebinDataActivity", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MdmInputIcebinDataActivity : AActivity, IMdmInputIcebinDataView
    {
        #region Events und EventHandler        
#pragma warning disable CA1425
        /// <summary>
        /// Each ButtonClicked property only stores the delegate in its backing field. It is invoked
        /// later by the matching private handler, so reassigning a delegate replaces the previous
        /// one rather than adding to it.
        /// </summary>
        public ButtonClicked CancelButtonClicked
        {
            get => cancelButtonClicked;
            set
            {
                cancelButtonClicked = value;
            }
        }

        public ButtonClicked ChangeBarcodeButtonClicked
        {
            get => changeBarcodeButtonClicked;
            set
            {
                changeBarcodeButtonClicked = value;
            }
        }

        /// <summary>
        /// Despite its delegate type, this is raised on every text change of the content-product
        /// box, not on a button press, so the assigned callback runs once per edit.
        /// </summary>
        public ButtonClicked ContentProductChanged
        {
            get => contentProductChanged;
            set
            {
                contentProductChanged = value;
            }
        }

        public ButtonClicked MessageButtonClicked
        {
            get => messageButtonClicked;
            set
            {
                messageButtonClicked = value;
            }
        }

        public ButtonClicked OkButtonClicked
        {
            get => okButtonClicked;
            set
            {
                okButtonClicked = value;
            }
        }

        /// <summary>
        /// Raised on every text change of the product-number box (see OnCreate), so the assigned
        /// callback runs once per edit.
        /// </summary>
        public ButtonClicked ProductNumberChanged
        {
            get => productNumberChanged;
            set
            {
                productNumberChanged = value;
            }
        }

        public ButtonClicked SearchCustomerButtonClicked
        {
            get => searchCustomerButtonClicked;
            set
            {
                searchCustomerButtonClicked = value;
            }
        }

        public ButtonClicked WorkInfoButtonClicked
        {
            get => workInfoButtonClicked;
            set
            {
                workInfoButtonClicked = value;
            }
        }
        #endregion Events und EventHandler

        #region event handling of fields

        /// <summary>
        /// Backing fields for the delegates above, shared between the public properties that set
        /// them and the Android event handlers that read them at event time.
        /// </summary>
        private ButtonClicked cancelButtonClicked,
            changeBarcodeButtonClicked,
            contentProductChanged,
            messageButtonClicked,
            okButtonClicked,
            productNumberChanged,
            searchCustomerButtonClicked,
            workInfoButtonClicked;

        /// <summary>
        /// Each handler passes the field's value at the time of the event to PerformButtonClicked,
        /// so a delegate assigned after OnCreate still takes effect without rewiring the Android
        /// event.
        /// </summary>
        private void MdmInputIcebinDataButtonChangeBarcode_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(changeBarcodeButtonClicked);
        }

        private void MdmInputIcebinDataButtonMaintainMessage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(messageButtonClicked);
        }

        private void MdmInputIcebinDataButtonOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(okButtonClicked);
        }

        private void SearchCustomerButtonClicked_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(searchCustomerButtonClicked);
        }

        private void MdmInputIcebinDataButtonWorkInfo_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(workInfoButtonClicked);
        }

        /// <summary>
        /// Both text-change handlers discard the event arguments; the presenter is expected to read
        /// the new value back through MaterialNumber or ContentMaterialNumber.
        /// </summary>
        private void ProductNumberChanged_Event(object sender, EventArgs e)
        {
            PerformButtonClicked(productNumberChanged);
        }

        private void ContentProductChanged_Event(object sender, EventArgs e)
        {
            PerformButtonClicked(contentProductChanged);
        }
        #endregion event handling of fields

        #region Properties
        /// <summary>
        /// Barcode is read from a TextView label, not an EditText, so the user cannot type it; it
        /// changes only when the setter is called.
        /// </summary>
        public string Barcode
        {
            get => FindViewById<TextView>(Resource.Id.MdmInputIcebinControl_barcodeContent_Label).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_barcodeContent_Label, value);
        }

        public string BarcodeLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_barcode, value);
        }

        public string CancelButtonText
        {
            set
            {
            }
        }

        public string ChangeBarcodeButtonText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinDataButtonChangeBarcode, value);
        }

        /// <summary>
        /// Text properties read the widget's current text on every get instead of caching it, so
        /// the value always matches what is on screen, including user edits.
        /// </summary>
        public string CleanDate
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_cleaningDate)).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_cleaningDate, value);
        }

        public string CleaningDateLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_cleaningDate, value);
        }

        public string ContainerNumb
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_containerNumb)).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_containerNumb, value);
        }

        public string ContainerNumbLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_container, value);
        }

        public string ContentMaterialNumber
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct)).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct, value);
        }

        public string ContentMaterialNumberLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_contentProductNo, value);
        }

        public string ContentMaterialQuantity
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_quantity)).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_quantity, value);
        }

        /// <summary>
        /// Empty input is shown as "--" so the label is not blank. value.Equals is called on the
        /// argument, so a null value throws instead of being shown.
        /// </summary>
        public string ContentProductDescription
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_contentProductText_Label, value.Equals(string.Empty) ? "--" : value);
        }

        public string ContentProductDescriptionLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_contentProductText, value);
        }

        public string ProductDescriptionLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_productText, value);
        }

        /// <summary>
        /// The unit label uses "--" as its empty marker, and the getter reverses that mapping.
        /// </summary>
        public string ContentProductUnit
        {
            get
            {
                var unit = FindViewById<TextView>(Resource.Id.MdmInputIcebinControl_contentProductUOM_Label).Text;
                // Example: setting "" shows "--" and reading gives "" again; setting "kg" shows
                // and returns "kg". A unit that really is "--" would read back as empty.
                return unit.Equals("--") ? string.Empty : unit;
            }
            // Like the description setters, this calls Equals on value, so callers must pass a
            // non-null string.
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_contentProductUOM_Label, value.Equals(string.Empty) ? "--" : value);
        }

        public string ContentQuantityLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_quantity, value);
        }

        public string CustomerNoLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_customerNo, value);
        }

        public string CustomerNumber
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_customerNumber)).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_customerNumber, value);
        }


        public string MaterialNumber
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_productNumb)).Text;
            set
            {
                SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_productNumb, value);
            }
        }

        public string MessageButtonText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinDataButtonMaintainMessage, value);
        }

        public string NextImpDate
        {
            get => ((EditText)FindViewById(Resource.Id.MdmInputIcebinControl_txtBox_nextImpDate)).Text;
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_txtBox_nextImpDate, value);
        }

        public string NextImpDateLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_nextImpDate, value);
        }

        public string OkButtonText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinDataButtonOk, value);
        }

        /// <summary>
        /// Write-only and uses the same "--" placeholder rule as ContentProductDescription.
        /// </summary>
        public string ProductDescription
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_productText_Label, value.Equals(string.Empty) ? "--" : value);
        }

        public string ProductNumberLabelText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinControl_lb_productNo, value);
        }

        public string WorkInfoButtonText
        {
            set => SetTextViewValue(Resource.Id.MdmInputIcebinDataButtonWorkInfo, value);
        }

        /// <summary>
        /// The getter checks only the container-number box, which the setter always toggles, so it
        /// reports the last value set unless another property changes that box.
        /// </summary>
        public bool Changeable
        {
            get => FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_containerNumb).Enabled;
            // Switches the editable fields and the customer search button together. The product
            // number and content product have their own properties (ProductEnabled,
            // ContentProductEnabled), so this setter leaves them as they are.
            set
            {
                SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_cleaningDate, value);
                SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_containerNumb, value);
                SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_quantity, value);
                SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_customerNumber, value);
                SetViewItemEnabled(Resource.Id.MdmInputIcebinMdm_btn_customerSearch, value);
                SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_nextImpDate, value);
            }
        }

        public bool ChangeBarcodeEnabled
        {
            set => SetViewItemEnabled(Resource.Id.MdmInputIcebinDataButtonChangeBarcode, value);
        }

        public bool CleanDateVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_lb_cleaningDate, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_txtBox_cleaningDate, value);
            }
        }

        /// <summary>
        /// Lets the presenter tell which input currently has keyboard focus, for example to route a
        /// scanned value to the right field.
        /// </summary>
        public bool ContainerNumbFocused => FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_containerNumb).HasFocus;

        public bool ContentProductEnabled
        {
            get => FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct).Enabled;
            set => SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct, value);
        }

        /// <summary>
        /// The getter judges visibility by the content-product text box alone, while the setter
        /// shows or hides both labels, the box and the description label together.
        /// </summary>
        public bool ContentProductVisible
        {
            get => GetVisibility(FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct).Visibility);
            set
            {
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_lb_contentProductNo, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_lb_contentProductText, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_contentProductText_Label, value);
            }
        }

        /// <summary>
        /// Hides the unit-of-measure label together with the quantity label and box, so a unit
        /// never appears without its quantity.
        /// </summary>
        public bool ContentQuantityVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_lb_quantity, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_txtBox_quantity, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_contentProductUOM_Label, value);
            }
        }

        public bool CustomerNumberFocused => FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_customerNumber).HasFocus;

        /// <summary>
        /// The search button is hidden along with the customer fields. Changeable also enables or
        /// disables that same button, so the two properties together decide whether the user can
        /// search.
        /// </summary>
        public bool CustomerVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_lb_customerNo, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinControl_txtBox_customerNumber, value);
                SetViewVisibility(Resource.Id.MdmInputIcebinMdm_btn_customerSearch, value);
            }
        }

        /// <summary>
        /// Kept apart from Changeable so the product number can be locked or opened on its own.
        /// </summary>
        public bool ProductEnabled
        {
            get => FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_productNumb).Enabled;
            set => SetViewItemEnabled(Resource.Id.MdmInputIcebinControl_txtBox_productNumb, value);
        }
        #endregion Properties
#pragma warning disable CA1425
        /// <summary>
        /// Wiring runs once per activity instance. Because the configuration flags prevent
        /// recreation on rotation, handlers are not added twice for those changes.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            showSoftInput = true;
            // The layout must be inflated before any FindViewById call below, or the lookups find
            // no views and subscribing to their events fails.
            SetContentView(Resource.Layout.MdmInputIcebinDataActivity);
            // Only the five buttons and two text boxes below are hooked to Android events; every
            // other view property works through direct reads and writes.
            FindViewById<Button>(Resource.Id.MdmInputIcebinDataButtonChangeBarcode).Click += MdmInputIcebinDataButtonChangeBarcode_Click;
            FindViewById<Button>(Resource.Id.MdmInputIcebinDataButtonMaintainMessage).Click += MdmInputIcebinDataButtonMaintainMessage_Click;
            FindViewById<Button>(Resource.Id.MdmInputIcebinDataButtonOk).Click += MdmInputIcebinDataButtonOk_Click;
            FindViewById<Button>(Resource.Id.MdmInputIcebinMdm_btn_customerSearch).Click += SearchCustomerButtonClicked_Click;
            FindViewById<Button>(Resource.Id.MdmInputIcebinDataButtonWorkInfo).Click += MdmInputIcebinDataButtonWorkInfo_Click;
            // TextChanged fires for each change to the text, so ProductNumberChanged and
            // ContentProductChanged can reach the presenter many times while a number is being
            // typed.
            FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_productNumb).TextChanged += ProductNumberChanged_Event;
            FindViewById<EditText>(Resource.Id.MdmInputIcebinControl_txtBox_contentProduct).TextChanged += ContentProductChanged_Event;
        }
    }
}
