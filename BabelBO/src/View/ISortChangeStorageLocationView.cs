/*
 * Storage-location change screen on ISortView that adds a click handler and From and To captions.
 */
using System;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
    public interface ISortChangeStorageLocationView : ISortView
    {
        #region Properties
        ChangeStorageLocationClicked ChangeStorageLocationClicked { get; set; }
        String FromStLocLabelText { set; }
        String ToStLocLabelText { set; }
        #endregion

        #region methods
        /// <summary>
        /// The new modifier hides the ISortView members with the same signature; a single public
        /// method in an implementing class satisfies both.
        /// </summary>
        new void AddStorageLocation(ComboBoxItem newStoreLoc);
        new void ResetStorageLocations();
        #endregion
    }
}
