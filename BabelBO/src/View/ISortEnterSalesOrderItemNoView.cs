/*
 * Order entry dialog whose Ok handler receives the order number and item number as string
 * arguments, while the two text properties can also be preset or read by the caller.
 */
using System;

namespace Vallalor.Babel.View
{
    public delegate void OrderNumberEntered(string orderNumber, string orderItemNumber);

    public interface ISortEnterSalesOrderItemNoView : IBabelView
    {
        #region Properties
        OrderNumberEntered OkButtonClicked { get; set; }
        String InfoLabelText { set; }
        String OkButtonText { set; }
        String OrderItemLabelText { set; }
        String OrderItemNumberText { get; set; }
        String OrderNumberLabelText { set; }
        String OrderNumberText { get; set; }
        #endregion
    }
}
