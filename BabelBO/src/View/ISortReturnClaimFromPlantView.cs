/*
 * Return-claim screen on ISortView whose click handler receives the source plant as a string.
 */
using System;
namespace Vallalor.Babel.View
{
    public delegate void ReturnClaimFromPlantClicked(string plantFrom);
    public interface ISortReturnClaimFromPlantView : ISortView
    {
        ReturnClaimFromPlantClicked ReturnClaimFromPlantClicked { get; set; }
        String PlantLabelText { set; }
    }
}
