/*
 * Defines an order entry screen. The caller fills an order-type list with AddOrderType, can empty
 * it with ResetOrderTypes, and preselects with SetSelectedOrderType. The choice comes back as a
 * string from GetSelectedOrderType. DisplayProcessOrder and DisplaySalesOrder are readable and
 * writable flags next to the process-order and sales-order text fields.
 */
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View.Lims
{
    public interface ILimsEnterDataView : IBabelView
    {
        ButtonClicked OkButtonClicked
        {
            get;
            set;
        }

        OrderTypeSelected OrderTypeSelected
        {
            get;
            set;
        }

        string ProcessOrderNumber
        {
            get;
            set;
        }

        string SalesOrderNumber
        {
            get;
            set;
        }

        string SalesOrderItem
        {
            get;
            set;
        }

        string OrderTypeLabelText
        {
            set;
        }

        string ProcessOrderNumberLabelText
        {
            set;
        }

        string SalesOrderNumberLabelText
        {
            set;
        }

        string SalesOrderItemLabelText
        {
            set;
        }

        string OkButtonText
        {
            set;
        }

        bool DisplayProcessOrder
        {
            get;
            set;
        }

        bool DisplaySalesOrder
        {
            get;
            set;
        }
        void AddOrderType(ComboBoxItem orderType);

        void ResetOrderTypes();

        /// <summary>
        /// Takes a ComboBoxItem, while GetSelectedOrderType returns a string. The value read back
        /// is therefore never the object that was passed in.
        /// </summary>
        void SetSelectedOrderType(ComboBoxItem orderType);

        string GetSelectedOrderType();
    }
}
