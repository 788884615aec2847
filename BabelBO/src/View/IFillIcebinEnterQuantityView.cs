/*
 * Ice bin quantity contract that adds to the general quantity view a residual quantity and its
 * unit, a unit list built by ClearUnits and AddUnit, and fill and prepare-only slots.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.View
{
    public interface IFillIcebinEnterQuantityView : IGlEnterQuantityView, IBabelView
    {
        string ResidualQtyLabelText { set; }
        string ResidualQty { get; set; }
        ProductUnit SelectedResidualQtyUnit { get; set; }
        string PreparationButtonText { set; }

        ProductUnit SelectedQtyUnit { get; set; }

        /// <summary>
        /// Both use ResidualQuantityButtonClicked rather than ButtonClicked.
        /// </summary>
        ResidualQuantityButtonClicked FillButtonClicked { get; set; }
        ResidualQuantityButtonClicked PrepareOnlyButtonClicked { get; set; }

        void ClearUnits();
        void AddUnit(ProductUnit unit);
    }
}
