/*
 * Print options contract with a language list built by ClearLanguages and AddLanguage, a signer
 * name, a customer-absent flag, free text and a print-signature flag, all readable, plus print,
 * e-sign and calling-card slots.
 */
namespace Vallalor.Babel.View
{
    public interface IDeliverySelectPrintLanguageView : IBabelView
    {
        string SelctLanguageLabelText { set; }
        string CustomerAbsentCheckBoxText { set; }
        string EnterNameLabelText { set; }
        string PrintButtonText { set; }
        string ESignButtonText { set; }
        string CallingCardButtonText { set; }

        string Language { get; set; }
        string SignerName { get; set; }
        bool CustomerAbsentCheckBoxChecked { get; set; }

        string FreeText { get; set; }
        bool PrintSignature { get; set; }
        string FreeTextLabelText { set; }
    

        /// <summary>
        /// Only e-sign and calling card can be disabled, because print has no enable flag.
        /// </summary>
        bool ESignButtonEnabled { set; }
        bool CallingCardButtonEnabled { set; }

        ButtonClicked PrintButtonClicked { get; set; }
        ButtonClicked ESignButtonClicked { get; set; }
        ButtonClicked CallingCardButtonClicked { get; set; }


        void AddLanguage(string lang);
        void ClearLanguages();

     
    }
}
