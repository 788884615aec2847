/*
 * General quantity entry contract for a product with an optional batch, add and remove slots, and
 * an autocomplete source given as strings.
 */
using System.Collections.Generic;

namespace Vallalor.Babel.View
{
    public interface IGlEnterQuantityView : IBabelView
    {
        string ProductLabelText { set; }
        string UnitLabelText { set; }
        string BatchLabelText { set; }
        string Product { set; }

        string Quantity { get; set; }
        string BatchNumber { get; set; }

        bool RemoveButtonVisible { set; }
        bool BatchVisible { get; set; }
        
        string QtyLabelText { set; }

        string AddButtonText { set; }
        string RemoveButtonText { set; }

        /// <summary>
        /// Add and remove use QuantityButtonClicked, and remove can be hidden while batch
        /// visibility stays readable.
        /// </summary>
        QuantityButtonClicked AddButtonClicked { get; set; }
        QuantityButtonClicked RemoveButtonClicked { get; set; }

        void SetAutoCompleteDataSource(IEnumerable<string> source);
    }
}
