using System;

namespace Vallalor.Babel.View
{

    /// <summary>
    /// Returns the description for the entered product number, so the view can show it while the
    /// number is typed.
    /// </summary>
    public delegate string ProductNumberChanged(string productNumber);
    /// <summary>
    /// Screen for entering the new product of a container.
    /// </summary>
    public interface IRededicEnterProductView : IBabelView
    {
        #region Properties
        ButtonClicked CancelButtonClicked { get; set; }
        /// <summary>
        /// ProductNumberChanged(string productNumber) returns String (Description belonging to Product). 
        /// OPTIONAL - do not set to this property is you do not want to have validation done on field change
        /// </summary>
        ProductNumberChanged NewProductChanged { get; set; }
        ButtonClicked OkButtonClicked { get; set; }
        String CancelButtonText { set; }
        String NewProduct { get; set; }
        String NewProductLabelText { set; }
        String OkButtonText { set; }
        String ProductDescritpionLabel { set; }
        #endregion
    }
}
