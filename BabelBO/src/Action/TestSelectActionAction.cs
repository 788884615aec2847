/*
 * Shows the test-result screen for containers, where the user either records a test outcome or
 * assigns a test date. Perform puts the resource texts on the view, fills empty session dates with
 * defaults and copies the session values into the view. It binds Enter and the OK button to
 * OKClicked and Escape to CancelClicked. OKClicked writes the edited dates back to the session and
 * then branches on AssignTestDate: it stores an assigned date or builds a new Testing record, then
 * moves to a different next view.
 */
namespace Vallalor.Babel.Action
{
	using System;

	using Vallalor.Babel.Exceptions;
	using Vallalor.Babel.Navigation;
	using Vallalor.Babel.Util;
	using Vallalor.Babel.View;

	public class TestSelectActionAction : AbstractAction
	{
		private ITestSelectActionView view;

		public override void Navigate(string nextView)
		{
			BabelAppContext.BabelContext.Navigator.Call(nextView);
		}


		public override void Perform(IBabelView view)
		{
			this.view = view as ITestSelectActionView;
			BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("TESTING_SELECT_ACTION");
			BabelAppContext.BabelContext.Navigator.EscapeHandler = CancelClicked;
			BabelAppContext.BabelContext.Navigator.EnterHandler = OKClicked;

			this.view.TestOKText = manager.GetString("TESTING_PASSED");
			this.view.ScrapContainerText = manager.GetString("TESTING_NOT_PASSED");
			this.view.TestDateLabelText = manager.GetString("NEW_TEST_DATE");
			this.view.AssignTestDateText = manager.GetString("ASSIGN_TESTDATE");
			this.view.ScheduledTestDateLabelText = manager.GetString("SCHEDULED_TEST_DATE");
			this.view.CertNumberLabelText = manager.GetString("CERTICATENUMBER");
			this.view.OkButtonText = manager.GetString("OK");

			// The handler is attached only while the event is still null, so showing the same view
			// instance again does not subscribe OKClicked twice.
			if (this.view.OKButtonClicked == null)
			{
				this.view.OKButtonClicked += new ButtonClicked(OKClicked);
			}

			// Only an exact empty string gets a default, because String.Empty.Equals returns false
			// for null. The next inspection date becomes ten years from now and the scheduled date
			// becomes today.
			if (String.Empty.Equals(session.NextImpDate))
			{
				session.NextImpDate = StringUtil.ConvertDate(DateTime.Now.AddYears(10));
			}
			if (String.Empty.Equals(session.ScheduledTestDate))
			{
				session.ScheduledTestDate = StringUtil.ConvertDate(DateTime.Now);
			}
			this.view.NextImpDate = session.NextImpDate;
			this.view.ScheduledTestDate = session.ScheduledTestDate;
			// The certificate number falls back to an empty string when no Testing record has been
			// stored in the session yet.
			this.view.CertNumber = (session.Testing != null) ? session.Testing.CertNumber : String.Empty;
			this.view.CertNumberVisible = session.MdmScreenPropertyIsVisible(BO.MdmScreenConfig.CertifNumber);
			
			this.view.SetInputFocus();
			this.view.Show();
		}

		protected void OKClicked()
		{
			try
			{
				// Both dates are copied into the session before the branch, so they are kept even
				// if converting ActionDate later throws WrongDateFormatException.
				session.NextImpDate = view.NextImpDate;
				session.ScheduledTestDate = view.ScheduledTestDate;
				if (view.AssignTestDate)
				{
					session.AssignedTestDate = StringUtil.ConvertDate(view.ActionDate);
					Navigate("testScanContainerView");
				}
				else
				{
					// An empty ActionDate stays empty instead of going through ConvertDate. The
					// certificate number is trimmed and upper-cased, so " ab12 " becomes "AB12".
					session.Testing = new Process.Testing(view.TestPassed, 
														(view.ActionDate.Equals(String.Empty)) ? String.Empty : StringUtil.ConvertDate(view.ActionDate), 
														view.CertNumber.Trim().ToUpper(), false);
					Navigate("testContainerListView");
				}
			}
			catch (WrongDateFormatException)
			{
                // A bad date only shows a message and the screen stays open. Every other exception
                // is just logged.
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
			}
			catch (Exception e)
			{
                log.Error("TestSelectActionAction - OKClicked", e);
			}
		}
	}
}
