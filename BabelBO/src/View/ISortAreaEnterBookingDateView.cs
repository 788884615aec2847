/*
 * Booking date dialog in which BookingDate is a string the caller presets or reads back, with Ok
 * and Cancel events and their captions.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface ISortAreaEnterBookingDateView : IBabelView
    {
        #region Properties
        ButtonClicked OkButtonClickedEvent { get; set; }
        ButtonClicked CancelButtonClickedEvent { get; set; }
        String BookingDate { get; set; }
        String BookingDateLabelText { set; }
        String CancelButtonText { set; }
        String OkButtonText { set; }
        #endregion
    }
}
