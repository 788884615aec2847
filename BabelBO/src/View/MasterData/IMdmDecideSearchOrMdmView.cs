
/*
 * Defines a choice screen between searching and creating, with Cancel, Create and Search slots.
 * Each of the two check boxes, BookSap and WithTemplate, has a write-only caption, a write-only
 * visibility flag and a read-only checked state. The caller can show or hide a box and read
 * whether it is ticked, but can never tick it itself.
 */
namespace Vallalor.Babel.View.MasterData
{
    public interface IMdmDecideSearchOrMdmView : IBabelView
    {
        ButtonClicked CancelButtonClicked
        {
            get;
            set;
        }

        ButtonClicked CreateButtonClicked
        {
            get;
            set;
        }

        ButtonClicked SearchButtonClicked
        {
            get;
            set;
        }

        bool BookSapCheckBoxChecked
        {
            get;
        }

        string BookSapCheckBoxText
        {
            set;
        }

        bool BookSapCheckBoxVisible
        {
            set;
        }

        string CancelButtonText
        {
            set;
        }

        string CreateButtonText
        {
            set;
        }

        string MessageLabelText
        {
            set;
        }

        string SearchButtonText
        {
            set;
        }

        bool WithTemplateCheckBoxChecked
        {
            get;
        }

        string WithTemplateCheckBoxText
        {
            set;
        }

        bool WithTemplateCheckBoxVisible
        {
            set;
        }
    }
}
