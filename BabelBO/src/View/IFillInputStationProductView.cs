/*
 * Filling station and product input contract with a station, product number and booking date the
 * caller reads, a storage location picked from a list, and search, OK and product-change slots.
 */
using Vallalor.Babel.BO;


namespace Vallalor.Babel.View
{
    public interface IFillInputStationProductView : IBabelView
    {
        string FillingStationNoLabelText { set; }
        string ProductNoLabelText { set; }
        string SelectFillingStationLabelText { set; }
        string SelectProductLabelText { set; }
        string BookingDateLabelText { set; }


        ButtonClicked OkButtonClicked { get; set; }

        string SearchButtonText { set; }

        string OkButtonText { set; }
        ButtonClicked SearchButtonClicked { get; set; }


        string FillingStation { get; set; }
        string Description { set; }

        string ProductNumber { get; set; }
        
        
        bool OkButtonEnabled { set; }

        /// <summary>
        /// Both enable flags are write-only, so booking date and OK can be disabled separately.
        /// </summary>
        bool BookingDateEnabled { set; }

        string ReserveTimeLabelText { set; }

        ButtonClicked ProductNumberChangedEvent { get; set; }


        string BookingDate { get; set; }

        // storage location stuff
        StorageLocation StorageLocation { get; set; }
        string StorageLocationLabelText { set; }
        /// <summary>
        /// Get-only, so the caller can check whether the station field has focus.
        /// </summary>
        bool FillingStationFocused { get; }

        /// <summary>
        /// The storage location list can be rebuilt by calling ClearStorageLocations and then
        /// AddStorageLocation once for each location.
        /// </summary>
        void AddStorageLocation(StorageLocation location);
        void ClearStorageLocations();
    }
}
