
/*
 * Defines a container search step with readable and writable ContainerNumb and ManufCylNumber, a
 * write-only ManufacturerVisible flag, and write-only captions. Its Continue slot is typed
 * SearchContainerButtonClicked, unlike the ButtonClicked Cancel slot, so a handler written for one
 * type cannot be assigned to the other as is.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmSearchContainerView : IBabelView
    {
        SearchContainerButtonClicked ContinueButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }

        string ContainerNumbLabelText
        {
            set;
        }

        string ManufCylNumberLabelText
        {
            set;
        }

        string ContinueButtonText
        {
            set;
        }

        string CancelButtonText
        {
            set;
        }

        string ContainerNumb
        {
            get;
            set;
        }

        string ManufCylNumber
        {
            get;
            set;
        }

        bool ManufacturerVisible
        {
            set;
        }
    }
}
