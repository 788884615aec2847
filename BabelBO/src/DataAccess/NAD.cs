namespace Vallalor.Babel.DataAccess
{
    /// <summary>
    /// Name and address data: SAP partner functions of a customer contact (PARVW).
    /// </summary>
    public class NAD
    {
        /// <summary>
        /// Ship-to party
        /// </summary>
        public const string PARTNER_FUNCTION_WE = "WE";
    }
}
