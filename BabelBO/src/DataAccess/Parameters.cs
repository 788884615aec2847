namespace Vallalor.Babel.DataAccess
{
    /// <summary>
    /// Names of the user parameters delivered by SAP (see User.ParameterActive).
    /// </summary>
    public class Parameters
    {
        public const string ASK_BEFORE_DELIVER_EMPTY = "ASK_BEFORE_DELIVER_EMPTY";
        public const string DELIVER_ON_SPART_LEVEL = "DELIVER_ON_SPART_LEVEL";
        public const string DELIVER_PALLET_NO_DIALOG = "DELIVER_PALLET_NO_DIALOG";
        public const string RETURN_CUST_CONT_UPDATE_OWNER = "RETURN_CUST_CONT_UPDATE_OWNER";
    }
}
