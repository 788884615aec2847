/*
 * Shows a screen for choosing a reason to scrap a container, with four check boxes acting as radio
 * buttons, a free text box and an OK button. The arrays _headerTextIds and _headerTexts pair each
 * box id with a Headertext by index, and _selectedHeaderText holds the choice. CheckHeaderText
 * redraws the boxes from that choice, and the change handler updates it from the user's clicks.
 * The driving code can read SelectedHeaderText and OtherTextBoxText, and assigns the OK delegate
 * that is handed to PerformButtonClicked on click.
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
    /// The screen of IScrapContainerEnterReasonView.
    /// </summary>
    [Activity(Label = "ScrapContainerEnterReasonActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ScrapContainerEnterReasonActivity : AActivity, IScrapContainerEnterReasonView
    {
        /// <summary>
        /// Read at click time, so it may be assigned after OnCreate.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;
        /// <summary>
        /// The header text check boxes act as radio buttons: their ids, the header text each
        /// stands for, the selected header text, and a flag set while the boxes change in code.
        /// </summary>
        private int[] _headerTextIds = new int[]
        {
            Resource.Id.ScrapContainerEnterReasonSoldToCustomerRadio,
            Resource.Id.ScrapContainerEnterReasonFaultyRadio,
            Resource.Id.ScrapContainerEnterReasonBurnoutRadio,
            Resource.Id.ScrapContainerEnterReasonOtherRadio
        };
        /// <summary>
        /// Must stay in the same order and length as _headerTextIds: index i of one names the box
        /// for index i of the other.
        /// </summary>
        private Headertext[] _headerTexts = new Headertext[] { Headertext.SoldToCustomer, Headertext.Faulty, Headertext.Burnout, Headertext.Other };
        private Headertext _selectedHeaderText = Headertext.SoldToCustomer;
        /// <summary>
        /// Set while CheckHeaderText changes the boxes, so the CheckedChange events this raises are
        /// ignored instead of being treated as user choices.
        /// </summary>
        private bool _settingHeaderText = false;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ScrapContainerEnterReason);
            FindViewById<Button>(Resource.Id.ScrapContainerEnterReasonOk).Click += ScrapContainerEnterReasonOkButtonClickedEvent_Click;
            foreach (int headerTextId in _headerTextIds)
            {
                // All four boxes share one handler, which finds the sender by comparing it with
                // each box.
                FindViewById<CheckBox>(headerTextId).CheckedChange += ScrapContainerEnterReasonHeaderText_CheckedChange;
            }
            // Checks the default reason's box when the screen opens, before any user input.
            CheckHeaderText();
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

        /// <summary>
        /// The reason checked; sold to customer until another one is checked.
        /// </summary>
        public Headertext SelectedHeaderText
        {
            get { return _selectedHeaderText; }
        }

        public String SelectHeaderLabelText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonSelectHeaderLabel, value); }
        }

        public String SoldToCustomerRadioButtonText
        {
            set { SetTextViewValue(Resource.Id.ScrapContainerEnterReasonSoldToCustomerRadio, value); }
        }
        #endregion

        #region --- header text ---
        /// <summary>
        /// Checks the box of the selected header text only.
        /// </summary>
        private void CheckHeaderText()
        {
            _settingHeaderText = true;
            // Each box is checked only when its paired reason is the selected one, so exactly one
            // box ends up checked.
            for (int i = 0; i < _headerTextIds.Length; i++)
            {
                FindViewById<CheckBox>(_headerTextIds[i]).Checked = _headerTexts[i] == _selectedHeaderText;
            }
            // Cleared afterwards so later user changes are handled again.
            _settingHeaderText = false;
        }

        /// <summary>
        /// A box checked by the user becomes the selected header text; the selected one cannot be
        /// unchecked, as with radio buttons.
        /// </summary>
        private void ScrapContainerEnterReasonHeaderText_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (_settingHeaderText)
            {
                return;
            }
            // An uncheck leaves the selection as it was, and the CheckHeaderText call below then
            // checks the selected box again.
            if (e.IsChecked)
            {
                for (int i = 0; i < _headerTextIds.Length; i++)
                {
                    // Compares each box with the sender to find which reason was clicked; a click
                    // on the Faulty box at index 1 selects Headertext.Faulty.
                    if (FindViewById<CheckBox>(_headerTextIds[i]) == sender)
                    {
                        _selectedHeaderText = _headerTexts[i];
                    }
                }
            }
            // Redraws all boxes, unchecking the previously selected one.
            CheckHeaderText();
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
