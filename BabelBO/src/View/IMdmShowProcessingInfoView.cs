/*
 * Information screen in which every member except CloseButtonClicked is a set-only string, so the
 * caller pushes captions and values in and gets back only the close click.
 */
using System;

namespace Vallalor.Babel.View
{
    public interface IMdmShowProcessingInfoView : IBabelView
    {
        #region Properties
        /// <summary>
        /// The only member with a getter: the caller assigns the close handler and can read it
        /// back.
        /// </summary>
        ButtonClicked CloseButtonClicked { get; set; }
        String AeDat { set; }
        String AeNam { set; }
        String BatchLabelText { set; }
        String BatchNumber { set; }
        String ChangeDataLabelText { set; }
        String CloseButtonText { set; }
        String DateLabelText { set; }
        String ErDat { set; }
        String ErNam { set; }
        String FromLabelText { set; }
        String InitialWorkDataLabelText { set; }
        String InternalBatchLabelText { set; }
        String LastMvtLabelText { set; }
        String LastMvtValueLabelText { set; }
        String MovementDataLabelText { set; }
        String Plant { set; }
        String PlantLabelText { set; }
        String Stocktype { set; }
        String StocktypeLabelText { set; }
        String Storagelocation { set; }
        String StorageLocationLabelText { set; }
        #endregion  
    }
}
