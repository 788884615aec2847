/*
 * Product-change screen on ISortView: ProductNumberChanged returns a string for an edited number,
 * while ChangeEmptyProductClicked only passes the entered number and returns nothing.
 */
using System;

namespace Vallalor.Babel.View
{
    public delegate void ProductNumberEntered(string productNumber);

    public interface ISortChangeEmptyProductView : ISortView
    {
        #region Properties
        ProductNumberEntered ChangeEmptyProductClicked { get; set; }
        ProductNumberChanged ProductNumberChanged { get; set; }
        String ProductDescriptionLabelText { set; }
        String ProductNumberLabelText { set; }
        String ProductNumber { get; set; }
        #endregion
    }
}
