
/*
 * Defines a container type chooser with five type buttons plus Cancel. Each button has a
 * write-only caption and a ButtonClicked slot the caller can set and read. Only three visibility
 * flags exist, PalletsVisible, IceBinsVisible and GenericContainerVisible; none is named for the
 * bottles, bundles or cancel buttons.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmSelectContainerTypeView : IBabelView
    {
        string BottlesButtonText
        {
            set;
        }

        string PalletsButtonText
        {
            set;
        }

        string BundlesButtonText
        {
            set;
        }

        string DryIceBoxesButtonText
        {
            set;
        }

        string GenericContainerButtonText
        {
            set;
        }

        string CancelButtonText
        {
            set;
        }

        bool PalletsVisible
        {
            set;
        }

        /// <summary>
        /// No button member carries the IceBins name. The interface itself ties no visibility flag
        /// to a button.
        /// </summary>
        bool IceBinsVisible
        {
            set;
        }

        bool GenericContainerVisible
        {
            set;
        }

        ButtonClicked BottlesButtonClicked
        {
            get;
            set;
        }

        ButtonClicked PalletsButtonClicked
        {
            get;
            set;
        }

        ButtonClicked BundlesButtonClicked
        {
            get;
            set;
        }

        ButtonClicked DryIceBoxesButtonClicked
        {
            get;
            set;
        }

        ButtonClicked GenericContainerButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }
    }
}
