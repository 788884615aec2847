/*
 * Test action dialog: the caller presets dates and the certificate number, shows or hides the
 * certificate field, and on Ok reads the get-only TestPassed and AssignTestDate flags.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface ITestSelectActionView : IBabelView
    {
        #region Properties
        ButtonClicked OKButtonClicked { get; set; }
        String ActionDate { get; set; }
        Boolean AssignTestDate { get; }
        String AssignTestDateText { set; }
        String CertNumber { get; set; }
        String CertNumberLabelText { set; }
        Boolean CertNumberVisible { set; }
        String NextImpDate { get; set; }
        String OkButtonText { set; }
        String ScheduledTestDate { get; set; }
        String ScheduledTestDateLabelText { set; }
        String ScrapContainerText { set; }
        String TestDateLabelText { set; }
        String TestOKText { set; }
        Boolean TestPassed { get; }
        #endregion
    }
}
