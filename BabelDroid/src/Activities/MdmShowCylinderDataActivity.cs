/*
 * Implements the IMdmShowCylinderDataView screen on Android. OnCreate loads the
 * MdmShowCylinderData layout and wires five buttons, and each click handler passes
 * PerformButtonClicked the ButtonClicked value that the presenting code stored through the
 * matching interface property. The other properties map one-to-one onto views in that layout.
 * Setters push text through SetTextViewValue or toggle a button through SetViewItemEnabled, and
 * getters read the view's current Text on every call, so the activity caches none of these values.
 * The views exist only after SetContentView has run, so the text properties need OnCreate to have
 * finished, while the five callbacks may be assigned at any time before a click.
 */
using System;
using Vallalor.Babel.View;

using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.Droid.Utils;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Listing Orientation, KeyboardHidden and ScreenSize makes Android deliver these changes to
    /// the running activity instead of destroying and recreating it. The stored callbacks and the
    /// text already shown in the views therefore survive a rotation without being set again.
    /// </summary>
    [Activity(Label = "MdmShowCylinderDataActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MdmShowCylinderDataActivity : AActivity, IMdmShowCylinderDataView
    {
        /// <summary>
        /// These fields back the five ButtonClicked properties below. The click handlers read them
        /// at the moment of the click, not when OnCreate subscribes, so a value assigned after
        /// OnCreate still takes effect.
        /// </summary>
        private ButtonClicked _changeBarcodeButtonClicked;
        private ButtonClicked _changeDataButtonClicked;
        private ButtonClicked _maintainMessageButtonClicked;
        private ButtonClicked _okButtonClicked;
        private ButtonClicked _workInfoButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // The base AActivity setup runs before the layout is inflated, which keeps the usual
            // Android order for OnCreate overrides.
            base.OnCreate(savedInstanceState);

            // The layout must be set before the FindViewById calls below. Without it those lookups
            // return null and the Click subscriptions throw.
            SetContentView(Resource.Layout.MdmShowCylinderData);

            // Each button gets its own named handler. OnCreate adds them once per activity
            // instance, so a click runs each handler exactly once.
            FindViewById<Button>(Resource.Id.MdmShowCylinderDataOk).Click += MdmShowCylinderDataOk_Click;
            FindViewById<Button>(Resource.Id.MdmShowCylinderDataChangeBarcode).Click += MdmShowCylinderDataChangeBarcode_Click;
            FindViewById<Button>(Resource.Id.MdmShowCylinderDataChangeData).Click += MdmShowCylinderDataChangeData_Click;
            FindViewById<Button>(Resource.Id.MdmShowCylinderDataMaintainMessage).Click += MdmShowCylinderDataMaintainMessage_Click;
            FindViewById<Button>(Resource.Id.MdmShowCylinderDataWorkInfo).Click += MdmShowCylinderDataWorkInfo_Click;
        }
        #endregion

        #region --- IMdmShowCylinderDataView impl. ---
        /// <summary>
        /// The five callback properties are plain pass-throughs to the fields above. Whatever the
        /// presenter assigns is handed unchanged to PerformButtonClicked when the matching button
        /// is pressed.
        /// </summary>
        public ButtonClicked ChangeBarcodeButtonClicked
        {
            get { return _changeBarcodeButtonClicked; }
            set { _changeBarcodeButtonClicked = value; }
        }

        public ButtonClicked ChangeDataButtonClicked
        {
            get { return _changeDataButtonClicked; }
            set { _changeDataButtonClicked = value; }
        }

        public ButtonClicked MaintainMessageButtonClicked
        {
            get { return _maintainMessageButtonClicked; }
            set { _maintainMessageButtonClicked = value; }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        public ButtonClicked WorkInfoButtonClicked
        {
            get { return _workInfoButtonClicked; }
            set { _workInfoButtonClicked = value; }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each handler ignores sender and e and forwards only its own stored callback. Wiring a
        /// new button therefore needs a field, a property, a handler and a Click subscription in
        /// OnCreate.
        /// </summary>
        private void MdmShowCylinderDataWorkInfo_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_workInfoButtonClicked);
        }

        private void MdmShowCylinderDataMaintainMessage_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_maintainMessageButtonClicked);
        }

        private void MdmShowCylinderDataChangeData_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_changeDataButtonClicked);
        }

        private void MdmShowCylinderDataChangeBarcode_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_changeBarcodeButtonClicked);
        }

        private void MdmShowCylinderDataOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }
        #endregion

        /// <summary>
        /// This property is set-only and hands the flag to SetViewItemEnabled for the
        /// change-barcode button. Nothing stores the flag, so the current state can be read only
        /// from the button itself.
        /// </summary>
        public bool ChangeBarcodeVisible
        {
            set { SetViewItemEnabled(Resource.Id.MdmShowCylinderDataChangeBarcode, value); }
        }

        /// <summary>
        /// Works like ChangeBarcodeVisible, but targets the change-data button.
        /// </summary>
        public bool ChangeDataVisible
        {
            set { SetViewItemEnabled(Resource.Id.MdmShowCylinderDataChangeData, value); }
        }

        /// <summary>
        /// Value properties follow one pattern. The getter looks the TextView up again and returns
        /// its Text as currently shown, and the setter writes through SetTextViewValue. A value set
        /// and then read back comes from the view, not from a field.
        /// </summary>
        public string ActualTare
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataTareValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataTareValue, value); }
        }

        public string Barcode
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataBarcodeValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataBarcodeValue, value); }
        }

        /// <summary>
        /// Caption properties are set-only. The presenter supplies the label strings and they are
        /// never read back through this class.
        /// </summary>
        public string BarcodeNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataBarcodeLabel, value); }
        }

        /// <summary>
        /// SetTextViewValue also works for the buttons because Android's Button derives from
        /// TextView. Captions for all five buttons are set the same way as the labels.
        /// </summary>
        public string ChangeBarcodeButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataChangeBarcode, value); }
        }

        public string ChangeDataButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataChangeData, value); }
        }

        public string ContainerDescription
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataContainerTypeValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataContainerTypeValue, value); }
        }

        public string ContainerNumb
        {
            // This resource id starts with a lowercase "mdm", unlike most others here. The getter
            // and setter must keep the exact spelling generated from the layout, or the code will
            // not compile.
            get { return FindViewById<TextView>(Resource.Id.mdmShowCylinderDataContainerNumberValue).Text; }
            set { SetTextViewValue(Resource.Id.mdmShowCylinderDataContainerNumberValue, value); }
        }

        public string ContainerNumbLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataContainerNumberLabel, value); }
        }

        public string ContainerStatus
        {
            // The status value uses a lowercase-prefixed id as well. No caption property in this
            // class targets a status label.
            get { return FindViewById<TextView>(Resource.Id.mdmShowCylinderDataContainerStatus).Text; }
            set { SetTextViewValue(Resource.Id.mdmShowCylinderDataContainerStatus, value); }
        }

        public string ContainerTypeLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataContainerTypeLabel, value); }
        }

        public string CustomerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataCustomerLabel, value); }
        }

        public string CustomerNumber
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataCustomerValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataCustomerValue, value); }
        }

        /// <summary>
        /// This caption goes to the view with the WorkingPressureLabel id, which heads the value
        /// set through WorkingPressure.
        /// </summary>
        public string FillingPressureLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataWorkingPressureLabel, value); }
        }

        /// <summary>
        /// ManfacturerName reads and writes the ManufacturerValue view. Manufacturer and
        /// ManufacturerId both use the ManufacturerIdValue view.
        /// </summary>
        public string ManfacturerName
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataManufacturerValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerValue, value); }
        }

        public string Manufacturer
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataManufacturerIdValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerIdValue, value); }
        }

        public string ManufacturerDateLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerDateLabel, value); }
        }

        public string ManufacturerId 
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataManufacturerIdValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerIdValue, value); }
         }

        public string ManufacturerLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerLabel, value); }
        }

        public string ManufacturerNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerNumberLabel, value); }
        }

        /// <summary>
        /// The manufacturer's cylinder number uses its own ManufacturerCylNumberValue view,
        /// separate from the manufacturer id.
        /// </summary>
        public string ManufCylNr
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataManufacturerCylNumberValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerCylNumberValue, value); }
        }

        /// <summary>
        /// Dates are plain strings here. Any formatting or parsing happens in the code that sets or
        /// reads them.
        /// </summary>
        public string ManufDate
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataManufacturerDateValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataManufacturerDateValue, value); }
        }

        public string MaterialNumber
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataMaterialNumberValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataMaterialNumberValue, value); }
        }

        public string MessageButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataMaintainMessage, value); }
        }

        /// <summary>
        /// NextImpDate is stored and returned as a string with no date handling, the same as
        /// ManufDate.
        /// </summary>
        public string NextImpDate
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataNextImpDateValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataNextImpDateValue, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataOk, value); }
        }

        public string OwnerLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataOwnerLabel, value); }
        }

        /// <summary>
        /// The extra space between string and the name has no effect on the declaration.
        /// </summary>
        public string  ProductDescription
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataProductValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataProductValue, value); }
        }

        public string ProductLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataProductLabel, value); }
        }

        public string ProductNoLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataProductNumberLabel, value); }
        }

        public string RealVolumeLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataRealVolumeLabel, value); }
        }

        public string StampedFor
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataStampedForValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataStampedForValue, value); }
        }

        public string StampedForLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataStampedForLabel, value); }
        }

        public string TareLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataTareLabel, value); }
        }

        public string TestDateLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataTestDateLabel, value); }
        }

        /// <summary>
        /// Unlike the other value views, this id has no "Value" suffix, and no caption property in
        /// this class targets it.
        /// </summary>
        public string TextOnCyl
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataTextOnCyl).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataTextOnCyl, value); }
        }

        /// <summary>
        /// WaterCapa, Weight and ActualTare each use a separate view. Any units are part of the
        /// strings the presenter passes in.
        /// </summary>
        public string WaterCapa
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataWaterValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataWaterValue, value); }
        }

        public string Weight
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataWeightValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataWeightValue, value); }
        }

        public string WeightLabelText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataWeightLabel, value); }
        }

        public string WorkInfoButtonText
        {
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataWorkInfo, value); }
        }

        /// <summary>
        /// This is the last value property. Its caption comes from FillingPressureLabelText, not
        /// from a property named after WorkingPressure.
        /// </summary>
        public string WorkingPressure
        {
            get { return FindViewById<TextView>(Resource.Id.MdmShowCylinderDataWorkingPressureValue).Text; }
            set { SetTextViewValue(Resource.Id.MdmShowCylinderDataWorkingPressureValue, value); }
        }
    }
}
