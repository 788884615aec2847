/*
 * Asks for the booking date of a sorting area and accepts it only from five days ago up to today.
 * An accepted date is stored in the session, and the container scan view opens with a new
 * SortingArea for that date. The last entered date is kept in the session and prefilled on the
 * next visit.
 */
using System;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Process;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    public class SortAreaEnterBookingDateAction : AbstractAction
    {
        /// <summary>
        /// Window in days: the entered date plus addedDays must not fall before today, and the
        /// error hint shows today plus subtractedDays as the earliest allowed date.
        /// </summary>
        private const double addedDays = 5;
        private const double subtractedDays = -5;
        private ISortAreaEnterBookingDateView view;

        #region IAction Members

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            this.view = view as ISortAreaEnterBookingDateView;

            BabelContext.Navigator.ActionText = manager.GetString("SORTING_AREA");
            BabelContext.Navigator.FormTitle = manager.GetString("SORTING_AREA");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.BookingDateLabelText = manager.GetString("DATE") + ":";
            // Prefills the last date kept in the session, falling back to today's date in
            // StringUtil's text format.
            if (!session.ActualBookingDate.Equals(string.Empty))
            {
                this.view.BookingDate = session.ActualBookingDate;
            }
            else
            {
                this.view.BookingDate = StringUtil.ConvertDate(DateTime.Now);
            }
            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);

            if (this.view.OkButtonClickedEvent == null)
            {
                this.view.OkButtonClickedEvent += new ButtonClicked(OkClicked);
                this.view.CancelButtonClickedEvent += new ButtonClicked(CancelClicked);
            }

            this.view.Show();
            this.view.SetInputFocus();
        }

        #endregion

        #region abstract methods implementation

        protected void OkClicked()
        {
            try
            {
                // The entered text is normalised into the external format, which is both parsed
                // here and stored on success; a bad format ends in the WrongDateFormatException
                // dialog.
                var bookingDateExternalFormat = StringUtil.ConvertDate(view.BookingDate);
                var bookingDate           = StringUtil.ConvertString2DateTime(bookingDateExternalFormat);
                var bookingDateUpperLimit = bookingDate.AddDays(addedDays);
                // Today is run through the same text conversions as the entered date, so both are
                // compared in the same form.
                var actualDateText        = StringUtil.ConvertDate(DateTime.Now);
                var actualDate            = StringUtil.ConvertString2DateTime(actualDateText);

                // Example with today the 10th: the 4th gives an upper limit of the 9th and is
                // rejected with the 5th shown as earliest date; the 5th reaches the 10th and
                // passes; the 11th fails the future check below.
                if (bookingDateUpperLimit < actualDate)
                {
                    BabelContext.Dialog.Show(string.Format(manager.GetString("SORTING_AREA_WRONG_DATE"), StringUtil.ConvertDate(actualDate.AddDays(subtractedDays))));
                    return;
                }
                if (bookingDate > actualDate)
                {
                    BabelContext.Dialog.Show(manager.GetString("ERROR_BOOKING_DATE_IN_FUTURE"));
                    return;
                }
                // Only a date that passed both checks is stored here.
                session.ActualBookingDate = bookingDateExternalFormat;
                session.SortingArea = new SortingArea(bookingDateExternalFormat);
                Navigate("sortAreaScanContainerView");
            }
            catch (WrongDateFormatException)
            {
                BabelContext.Dialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
            }
        }

        #endregion

        public override void CancelClicked()
        {
            // On cancel the text is stored unchecked so it is prefilled next time; it is validated
            // only when OK is pressed.
            session.ActualBookingDate = view.BookingDate;
            base.CancelClicked();
        }

    }
}
