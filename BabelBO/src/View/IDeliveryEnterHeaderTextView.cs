/*
 * Header text entry contract where text IDs are offered as ComboBoxItem entries loaded with
 * SetTextIds and reset with ResetTextIds, and the current choice is read from SelectedId.
 */
using System.Collections.Generic;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
    public interface IDeliveryEnterHeaderTextView : IBabelView
    {
        string HeaderText { get; set; }
        /// <summary>
        /// Uses the DeliveryHeaderTextIdSelected type, not ButtonClicked like the reset and OK
        /// slots.
        /// </summary>
        DeliveryHeaderTextIdSelected TextIdSelected { get; set; }
        ButtonClicked ResetButtonClicked { get; set; }  
        string TextIdLabelText { set; }
        string HeaderTextLabelText { set; }
        string OkButtonText { set; }
        string ResetButtonText { set; }
        /// <summary>
        /// The default is given as a raw ID string rather than a ComboBoxItem.
        /// </summary>
        void SetDefaultTextId(string textId);
        ComboBoxItem SelectedId { get; }
        ButtonClicked OkButtonClicked { get; set; }
        void SetTextIds(IEnumerable<ComboBoxItem> textIds);
        void ResetTextIds();
    }
}
