/*
 * E-signature screen contract with a page label, reset and complete texts, and slots for moving to
 * the last and the next page.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliveryESignView : IBabelView
    {
        string PageLabelText { set; }
        string ResetSignatureButtonText { set; }
        string CompleteButtonText { set; }

        ButtonClicked LastPageClicked { get; set; }
        ButtonClicked NextPageClicked { get; set; }

        void RemoveDataPanel();
        void SetResetButtonVisibility(bool visible);

        /// <summary>
        /// In one call it receives the signature object, the page index to show and whether paging
        /// goes up, and it returns a bool.
        /// </summary>
        bool SetESignPage(Printing.ESign.IESign eSign, int displayedPageIndex, bool pageUp);

        
    }
}
