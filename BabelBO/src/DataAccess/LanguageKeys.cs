/*
 * Holds string constants for text keys: container kinds and states first, then message keys
 * grouped by their DIALOG, ERROR, GM and QUESTION prefixes.
 */
namespace Vallalor.Babel.DataAccess
{
    /// <summary>
    /// Keys of the texts in the resource manager. Each constant holds its own name, so the key
    /// is checked by the compiler instead of being typed as a literal.
    /// </summary>
    public class LanguageKeys
    {
        /// <summary>
        /// Because these are const, their values are compiled into every assembly that uses them,
        /// so a changed value reaches that code only after it is rebuilt.
        /// </summary>
        public const string BUNDLE = "BUNDLE";
        public const string CONTAINER = "CONTAINER";
        public const string CYLINDER = "CYLINDER";
        public const string EMPTY = "EMPTY";
        public const string FULL = "FULL";
        public const string GENERIC_CONTAINER = "GENERIC_CONTAINER";
        public const string ICEBIN = "ICEBIN";
        public const string PALLET = "PALLET";
        /// <summary>
        /// From here on the prefix names the kind of message, and the keys are sorted
        /// alphabetically within each prefix, as the container names above are.
        /// </summary>
        public const string DIALOG_DELIVER_EMPTY_NOT_ALLOWED = "DIALOG_DELIVER_EMPTY_NOT_ALLOWED";
        public const string ERROR_CONTAINER_ALREADY_DELIVERED = "ERROR_CONTAINER_ALREADY_DELIVERED";
        public const string ERROR_CONTAINER_NOT_FOR_CLAIM = "ERROR_CONTAINER_NOT_FOR_CLAIM";
        public const string ERROR_CONTAINER_NOT_FOR_COMPONENT = "ERROR_CONTAINER_NOT_FOR_COMPONENT";
        public const string ERROR_CONTAINER_NOT_FOR_DELIVER = "ERROR_CONTAINER_NOT_FOR_DELIVER";
        public const string ERROR_CONTAINER_PICKED_FOR_OTHER_DOC = "ERROR_CONTAINER_PICKED_FOR_OTHER_DOC";
        public const string ERROR_CUSTOMEROWNED_MISMATCH = "ERROR_CUSTOMEROWNED_MISMATCH";
        public const string ERROR_DELIVERY_ALREADY_DELIVERED = "ERROR_DELIVERY_ALREADY_DELIVERED";
        public const string ERROR_WRONG_CONTAINER_STATE = "ERROR_WRONG_CONTAINER_STATE";
        public const string ERROR_WRONG_SPART = "ERROR_WRONG_SPART";
        /// <summary>
        /// This is the only key with the GM prefix.
        /// </summary>
        public const string GM_WRONG_STOCKTYPE = "GM_WRONG_STOCKTYPE";
        public const string QUESTION_STILL_DELIVER_CONTAINER = "QUESTION_STILL_DELIVER_CONTAINER";
        public const string QUESTION_WRONG_CONTAINERSTATE = "QUESTION_WRONG_CONTAINERSTATE";
    }
}
