using Vallalor.Babel.SapWas;

/// <summary>
/// Encapsulate data about a single company-identification.
/// </summary>
namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Thin wrapper whose properties read and write the wrapped structure directly, with no copy or
    /// validation.
    /// </summary>
    public class CompanyIdentification
    {
        // R/3 data structure containing company-identification.
        private ZMCT_S_COMP_IDENTIFICATION compIdent;

        /// <summary>
        /// Create a new CompanyIdentification.
        /// </summary>
        public CompanyIdentification()
        {
            compIdent = new ZMCT_S_COMP_IDENTIFICATION();
        }

        /// <summary>
        /// Create a CompanyIdentification.
        /// </summary>
        /// <param name="compIdent">ZMCT_S_COMP_IDENTIFICATION</param>
        public CompanyIdentification(ZMCT_S_COMP_IDENTIFICATION compIdent)
        {
            // Keeps the caller's instance, so changes made through the setters are visible to
            // whoever holds the same structure.
            this.compIdent = compIdent;
        }

        /// <summary>
        /// Retrieve or set company-code (CompanyCode).
        /// </summary>
        public string CompanyCode
        {
            set
            {
                compIdent.COMPANYCODE = value;
            }
            get
            {
                return compIdent.COMPANYCODE;
            }
        }

        /// <summary>
        /// Retrieve or set company-name (CompanyName).
        /// </summary>
        public string CompanyName
        {
            set
            {
                compIdent.COMPANYNAME = value;
            }
            get
            {
                return compIdent.COMPANYNAME;
            }
        }
    }
}
