/*
 * Pairs a value with a description for list controls. An item displays its description or, when
 * that is null or empty, its value.
 */
namespace Vallalor.Babel.Util
{
    public class ComboBoxItem
    {
        private string value;
        private string descr;

        public ComboBoxItem(string value, string descr)
        {
            this.descr = descr;
            this.value = value;
        }

        public override string ToString()
        {
            if (descr != null && descr.Length > 0)
            {
                return descr;
            }
            else
            {
                return value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public string Descr
        {
            get
            {
                return descr;
            }
            set
            {
                descr = value;
            }
        }
        /// <summary>
        /// Equality and hash code both use ToString, so items with equal display text are equal
        /// even if their values differ; e.g. ("1","Oxygen") equals ("2","Oxygen"). Setting Descr
        /// changes the hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj || !(obj is ComboBoxItem)) { return false; }
            return ToString().Equals((obj as ComboBoxItem).ToString());
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
