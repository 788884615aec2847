/*
 * Shows the sort area container scan screen: a barcode field with a barcode mode check box, a
 * container list from AContainerListActivity, a scanned count, OK, Complete and Cancel buttons,
 * and fulls and empties check boxes acting as radio buttons. _selectionItemType holds the chosen
 * type, and CheckSelectionItemType redraws the two boxes from it, guarded by
 * _settingSelectionItemType so its own changes are ignored. A user choice updates the type and
 * raises SelectionItemChangedEvent, while the SelectionItemType setter only redraws, on the UI
 * thread. Button clicks and the selection event go through PerformButtonClicked.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of ISortAreaScanContainerView.
    /// </summary>
    [Activity(Label = "SortAreaScanContainerActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class SortAreaScanContainerActivity : AContainerListActivity, ISortAreaScanContainerView
    {
        /// <summary>
        /// Delegates assigned by the driving code and read only when the matching control fires.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;
        private ButtonClicked _completeButtonClickedEvent;
        private ButtonClicked _cancelButtonClickedEvent;
        /// <summary>
        /// Called only after the user checks a type, not when SelectionItemType is set in code.
        /// </summary>
        private SelectionItemChanged _selectionItemChangedEvent;
        /// <summary>
        /// Fulls and empties are two check boxes that act as radio buttons; the flag is set while
        /// they are changed in code.
        /// </summary>
        private SelectionItemType _selectionItemType = SelectionItemType.None;
        private bool _settingSelectionItemType = false;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SortAreaScanContainer);
            // Comes after SetContentView, since InitAdapter is given a list id from this layout.
            InitAdapter(Resource.Id.SortAreaScanContainerContainerList);
            FindViewById<Button>(Resource.Id.SortAreaScanContainerOk).Click += SortAreaScanContainerOkButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.SortAreaScanContainerComplete).Click += SortAreaScanContainerCompleteButtonClickedEvent_Click;
            FindViewById<Button>(Resource.Id.SortAreaScanContainerCancel).Click += SortAreaScanContainerCancelButtonClickedEvent_Click;
            // Both boxes share one handler, which tells them apart by comparing the sender with
            // the fulls box.
            FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerFullsLabel).CheckedChange += SortAreaScanContainerSelectionItem_CheckedChange;
            FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerEmptiesLabel).CheckedChange += SortAreaScanContainerSelectionItem_CheckedChange;
        }
        #endregion

        #region --- ISortAreaScanContainerView impl. ---
        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        public ButtonClicked CompleteButtonClickedEvent
        {
            get { return _completeButtonClickedEvent; }
            set { _completeButtonClickedEvent = value; }
        }

        public ButtonClicked CancelButtonClickedEvent
        {
            get { return _cancelButtonClickedEvent; }
            set { _cancelButtonClickedEvent = value; }
        }

        public SelectionItemChanged SelectionItemChangedEvent
        {
            get { return _selectionItemChangedEvent; }
            set { _selectionItemChangedEvent = value; }
        }

        public String Barcode
        {
            get { return FindViewById<EditText>(Resource.Id.SortAreaScanContainerBarcode).Text; }
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerBarcode, value); }
        }

        public String BarcodeLabelText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerBarcodeLabel, value); }
        }

        /// <summary>
        /// Read from the check box on each call; unlike the type boxes it has no change handler
        /// here, so setting it raises nothing in this class.
        /// </summary>
        public Boolean BarcodeMode
        {
            get { return FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerBarcodeMode).Checked; }
            set { SetCheckBoxChecked(Resource.Id.SortAreaScanContainerBarcodeMode, value); }
        }

        public String CancelButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerCancel, value); }
        }

        public String CompleteButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerComplete, value); }
        }

        public Boolean CompleteEnabled
        {
            set { SetViewItemEnabled(Resource.Id.SortAreaScanContainerComplete, value); }
        }

        public String EmptiesLabelText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerEmptiesLabel, value); }
        }

        public String FullsLabelText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerFullsLabel, value); }
        }

        public String OkButtonText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerOk, value); }
        }

        /// <summary>
        /// ScannedContainers sets the count text and ScannedContainersText sets its label.
        /// </summary>
        public String ScannedContainers
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerScannedContainers, value); }
        }

        public String ScannedContainersText
        {
            set { SetTextViewValue(Resource.Id.SortAreaScanContainerScannedContainersLabel, value); }
        }

        /// <summary>
        /// Fulls or empties, as checked; setting it checks the box without raising
        /// SelectionItemChangedEvent.
        /// </summary>
        public SelectionItemType SelectionItemType
        {
            get { return _selectionItemType; }
            set
            {
                _selectionItemType = value;
                // The boxes are redrawn through RunOnUiThread, so the setter may be called from a
                // non-UI thread; the field itself changes at once.
                RunOnUiThread(CheckSelectionItemType);
            }
        }
        #endregion

        #region --- selection item type ---
        /// <summary>
        /// Checks the fulls box only for Fulls and the empties box only for Empties, so with None
        /// both are unchecked. The guard flag stops the CheckedChange events raised here from being
        /// taken as user input.
        /// </summary>
        private void CheckSelectionItemType()
        {
            _settingSelectionItemType = true;
            FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerFullsLabel).Checked = _selectionItemType == SelectionItemType.Fulls;
            FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerEmptiesLabel).Checked = _selectionItemType == SelectionItemType.Empties;
            _settingSelectionItemType = false;
        }

        /// <summary>
        /// A type checked by the user becomes the selection and is handed to the action; the
        /// checked type cannot be unchecked, as with radio buttons.
        /// </summary>
        private void SortAreaScanContainerSelectionItem_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (_settingSelectionItemType)
            {
                return;
            }
            // An uncheck by the user is undone by redrawing from the unchanged type, so the
            // checked box stays checked.
            if (!e.IsChecked)
            {
                CheckSelectionItemType();
                return;
            }

            // Any sender other than the fulls box is taken as the empties box, the only other box
            // wired to this handler.
            _selectionItemType = FindViewById<CheckBox>(Resource.Id.SortAreaScanContainerFullsLabel) == sender ? SelectionItemType.Fulls : SelectionItemType.Empties;
            // Redraws both boxes and unchecks the other type; with Fulls checked, a click on
            // empties sets Empties, unchecks fulls and leaves empties checked.
            CheckSelectionItemType();
            // The delegate and type are copied to locals so the lambda below uses the values of
            // this change even if the fields change before it runs.
            SelectionItemChanged selectionItemChangedEvent = _selectionItemChangedEvent;
            SelectionItemType type = _selectionItemType;
            if (selectionItemChangedEvent != null)
            {
                // Goes through PerformButtonClicked like the buttons, with the new type as the
                // argument.
                PerformButtonClicked(() => selectionItemChangedEvent(type));
            }
        }
        #endregion

        #region --- button clicked handlers ---
        /// <summary>
        /// Each button handler passes the delegate assigned at click time.
        /// </summary>
        private void SortAreaScanContainerOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClickedEvent);
        }

        private void SortAreaScanContainerCompleteButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_completeButtonClickedEvent);
        }

        private void SortAreaScanContainerCancelButtonClickedEvent_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_cancelButtonClickedEvent);
        }
        #endregion
    }
}
