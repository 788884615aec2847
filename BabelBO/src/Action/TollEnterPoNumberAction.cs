/*
 * Handles the screen where a purchase order number is typed or scanned with a booking date and an
 * optional reference document number. Enter, the OK button and a barcode scan all lead to
 * OkClicked. OkClicked converts the date, asks the session for the order, attaches the reference
 * document number and stores the order as ScannedDeliverable before moving to the order details
 * view. The scanner is enabled while this screen is active and disabled by Navigate before
 * leaving. Each SetScanner call re-registers BarcodeScanned as the scan callback.
 */
namespace Vallalor.Babel.Action
{
	using System;

	using Vallalor.Babel.BO;
	using Vallalor.Babel.Exceptions;
	using Vallalor.Babel.Interface;
	using Vallalor.Babel.Navigation;
	using Vallalor.Babel.Util;
	using Vallalor.Babel.View;

	public class TollEnterPoNumberAction : AbstractAction
	{
		private ITollEnterPoNumberView view;
		

		public override void Navigate(string nextView)
		{
			// The scanner is switched off before leaving, so scans made on the next screen are not
			// routed into this action.
			SetScanner(false);
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}
		
			
		public override void Perform(IBabelView view)
		{
			this.view = view as ITollEnterPoNumberView;
			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("SELECT_PURCHASE_ORDER");
			this.view.PoNumberLabelText = manager.GetString("PURCHASE_ORDER");
			this.view.DateLabelText = manager.GetString("MODHEAD_BOOKINGDATE");
			this.view.RefDocLabelText = manager.GetString("LABEL_REF_DOC_NO");
			this.view.OkButtonText = manager.GetString("OK");
			this.view.SearchButtonText = manager.GetString("BUTTON_SEARCH_PRODUCT");

			// Both handlers are wired only the first time, when OkButtonClicked is still null,
			// which avoids duplicate subscriptions on later visits.
			if (this.view.OkButtonClicked == null)
			{
				this.view.OkButtonClicked += new PurchaseOrderNumberEntered(OkClicked);
                this.view.SearchButtonClicked += new ButtonClicked(SearchClicked);
            }
			// The booking date field starts as today in SAP date format, and the number field is
			// cleared on every visit.
			this.view.Date = StringUtil.GetSapDateString(DateTime.Now);
			BabelAppContext.BabelContext.Navigator.EnterHandler = EnterClicked;
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			this.view.Number = String.Empty;
			SetScanner(true);
			this.view.Show();
		}


		protected void BarcodeScanned(String barcode)
		{
			view.Number = barcode;
			OkClicked(view.Number, view.Date);
		}


		protected void EnterClicked()
		{
			OkClicked(view.Number, view.Date);
			// Only the Enter path clears the number after the attempt, whether or not the order
			// was found. A scanned number is left in the field.
			view.Number = String.Empty;
		}


		protected void OkClicked(String number, String date)
		{
			String sapDate = String.Empty;
			
			try
			{
				sapDate = StringUtil.ConvertDate(date);
			}
			catch(WrongDateFormatException e)
			{
                // An unparseable date shows the message with the rejected value, re-arms the
                // scanner and skips the lookup.
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("INVAL_BOOKING_DATE") + ": " + e.Date);
				SetScanner(true);
				return;
			}

			try
			{
				PurchaseOrder po = session.GetPurchaseOrder(number, sapDate);
				// When no order is found, the field shows the converted date and the scanner is
				// re-armed, so the user stays on this screen.
				if (po == null)
				{
					view.Date = sapDate;
					SetScanner(true);
					return;
				}

                po.RefDocNo = view.RefDocNumber;
				session.ScannedDeliverable = po;
                Navigate("tollDisplayPoDetailsView");
			}
			catch (Exception e)
			{
                log.Error("TollEnterPoNumberAction - OkClicked", e);
			}
			return;
		}


		protected void SearchClicked()
		{}
		
		
		protected void SetScanner(bool enabled)
		{
			// The callback is registered even when disabling, then the enabled flag is applied and
			// the focus goes back to the input field.
			BabelAppContext.BabelContext.Scanner.SetOnScan(new OnScan(this.BarcodeScanned));
			BabelAppContext.BabelContext.Scanner.Enable(enabled);
			view.SetInputFocus();
		}
	}
}
