/*
 * Batch entry dialog: Batch and BestBeforeDate are read-write strings the caller presets or reads
 * back. It also has captions for material number and description, and Ok and Cancel handlers.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface ITollEnterBatchView : IBabelView
    {
        #region Properties
        ButtonClicked OkButtonClicked { get; set; }
        ButtonClicked CancelButtonClicked { get; set; }
        String Batch { get; set; }
        String BatchLabelText { set; }
        String BestBeforeDate { get; set; }
        String BestBeforeLabelText { set; }
        String CancelButtonText { set; }
        String InfoLabelText { set; }
        String MatDescrLabelText { set; }
        String MatNrLabelText { set; }
        String OkButtonText { set; }
        #endregion
    }
}
