/*
 * Backs the delivery header-text screen, which has an editable header text, a spinner of text ids,
 * and reset and OK buttons. It exposes them through IDeliveryEnterHeaderTextView so a presenter
 * can fill and read the screen. The presenter assigns the TextIdSelected, ResetButtonClicked and
 * OkButtonClicked delegates, and the handlers wired in OnCreate pass them to PerformButtonClicked.
 * Text ids are held twice: as ComboBoxItem objects in _textIds and as their ToString captions in
 * the spinner. Both are added to and cleared together, so a spinner position is also an index into
 * the list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IDeliveryEnterHeaderTextView.
    /// </summary>
    [Activity(Label = "DeliveryEnterHeaderTextActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryEnterHeaderTextActivity : AActivity, IDeliveryEnterHeaderTextView
    {
        /// <summary>
        /// Kept in the same order as the spinner's entries, so spinner position n shows
        /// _textIds[n]. Within this class only SetTextIds and ResetTextIds change it, and each
        /// updates the spinner as well.
        /// </summary>
        private List<ComboBoxItem> _textIds = new List<ComboBoxItem>();
        /// <summary>
        /// Assigned by the presenter and called with the chosen ComboBoxItem whenever the spinner
        /// reports a selection.
        /// </summary>
        private DeliveryHeaderTextIdSelected _textIdSelected;
        private ButtonClicked _resetButtonClicked;
        private ButtonClicked _okButtonClicked;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryEnterHeaderText);
            FindViewById<Button>(Resource.Id.DeliveryEnterHeaderTextReset).Click += DeliveryEnterHeaderTextReset_Click;
            FindViewById<Button>(Resource.Id.DeliveryEnterHeaderTextOk).Click += DeliveryEnterHeaderTextOk_Click;
            FindViewById<Spinner>(Resource.Id.DeliveryEnterHeaderTextTextId).ItemSelected += DeliveryEnterHeaderTextTextId_ItemSelected;
            // Starts the spinner empty, in step with the empty _textIds list.
            ClearSpinnerStringSelection(Resource.Id.DeliveryEnterHeaderTextTextId);
        }
        #endregion

        #region --- IDeliveryEnterHeaderTextView impl. ---
        public string HeaderText
        {
            // The getter reads the EditText itself, so it returns whatever the user has typed
            // since the last set.
            get { return FindViewById<EditText>(Resource.Id.DeliveryEnterHeaderTextHeader).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextHeader, value); }
        }

        public DeliveryHeaderTextIdSelected TextIdSelected
        {
            get { return _textIdSelected; }
            set { _textIdSelected = value; }
        }

        public ButtonClicked ResetButtonClicked
        {
            get { return _resetButtonClicked; }
            set { _resetButtonClicked = value; }
        }

        public string TextIdLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextTextIdLabel, value); }
        }

        public string HeaderTextLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextHeaderTextLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextOk, value); }
        }

        public string ResetButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEnterHeaderTextReset, value); }
        }

        public ComboBoxItem SelectedId
        {
            get
            {
                // SelectedItemPosition is -1 when the spinner has no selection. That value, or any
                // index past the end of _textIds, gives null instead of throwing.
                int position = FindViewById<Spinner>(Resource.Id.DeliveryEnterHeaderTextTextId).SelectedItemPosition;
                return position >= 0 && position < _textIds.Count ? _textIds[position] : null;
            }
        }

        public ButtonClicked OkButtonClicked
        {
            get { return _okButtonClicked; }
            set { _okButtonClicked = value; }
        }

        /// <summary>
        /// Selects the text id whose value (ComboBoxItem.Value) is the given id.
        /// </summary>
        public void SetDefaultTextId(string textId)
        {
            // Matches on Value, not on the shown caption: with items whose Values are "A" and "B",
            // textId "B" gives position 1. An id that is not listed gives -1, and the current
            // selection is left as it is.
            int position = _textIds.FindIndex(item => item.Value.Equals(textId));
            if (position >= 0)
            {
                // SetSelection touches the view, so it goes through RunOnUiThread. Called off the
                // UI thread, the method can return before the selection is applied, and a changed
                // selection then raises ItemSelected.
                RunOnUiThread(() => FindViewById<Spinner>(Resource.Id.DeliveryEnterHeaderTextTextId).SetSelection(position));
            }
        }

        public void SetTextIds(IEnumerable<ComboBoxItem> textIds)
        {
            // Appends to what is already listed. Call ResetTextIds first to replace the list, or
            // earlier entries stay and can appear twice.
            foreach (ComboBoxItem textId in textIds)
            {
                _textIds.Add(textId);
                AddSpinnerStringSelectionItem(Resource.Id.DeliveryEnterHeaderTextTextId, textId.ToString());
            }
        }

        public void ResetTextIds()
        {
            // List and spinner are cleared together so positions stay aligned for the next
            // SetTextIds.
            _textIds.Clear();
            ClearSpinnerStringSelection(Resource.Id.DeliveryEnterHeaderTextTextId);
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryEnterHeaderTextReset_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_resetButtonClicked);
        }

        private void DeliveryEnterHeaderTextOk_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(_okButtonClicked);
        }

        /// <summary>
        /// Every selection the spinner reports, also the one made while it is filled, is handed to
        /// the action with the selected item.
        /// </summary>
        private void DeliveryEnterHeaderTextTextId_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Handler and item are copied into locals, so the lambda passed on uses the values
            // from the moment of this event whenever it runs. A missing handler, or a position
            // outside the list, drops the event.
            DeliveryHeaderTextIdSelected textIdSelected = _textIdSelected;
            ComboBoxItem selectedId = SelectedId;
            if (textIdSelected == null || selectedId == null)
            {
                return;
            }
            PerformButtonClicked(() => textIdSelected(selectedId));
        }
        #endregion
    }
}
