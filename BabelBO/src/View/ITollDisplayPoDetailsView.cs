/*
 * Purchase-order detail display in which every member except OkButtonClicked is a set-only string,
 * so the caller pushes the number, creator, vendor and validity dates with their captions and
 * handles only Ok.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface ITollDisplayPoDetailsView : IBabelView
    {
        #region Properties
        ButtonClicked OkButtonClicked { get; set; }
        String Creator { set; }
        String CreatorLabelText { set; }
        String Number { set; }
        String OkButtonText { set; }
        String PoNumberLabelText { set; }
        String ValidityEnd { set; }
        String ValidityEndLabelText { set; }
        String ValidityStart { set; }
        String ValidityStartLabelText { set; }
        String Vendor { set; }
        String VendorLabelText { set; }
        #endregion
    }
}
