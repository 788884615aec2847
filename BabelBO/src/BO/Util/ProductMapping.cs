/*
 * Data holder that pairs a full number with an empty number under a BuKrs value and derives its
 * key from them.
 */
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO.Util
{
	public class ProductMapping
	{
        private string fullNumber;
        private string emptyNumber;
        private string buKrs;


        /// <summary>
        /// Leaves all three numbers null until the setters assign them.
        /// </summary>
        public ProductMapping()
        {
        }

        public ProductMapping(string buKrs, string fullNumber, string emptyNumber)
        {
            this.buKrs = buKrs;
            this.fullNumber = fullNumber;
            this.emptyNumber = emptyNumber;
        }

		/// <summary>
		/// The key is composite: BuKrs "A" and FullNumber "123" give "A#123". Assignments are
		/// discarded, so the key always follows the two fields.
		/// </summary>
		public string Oid 
		{
            get { return this.BuKrs + "#" + this.FullNumber;}
            set { }
		}

        public string BuKrs 
        {
            get { return buKrs; }
            set { buKrs = value; }
        }

        public string FullNumber 
        {
            get { return fullNumber; }
            set { fullNumber = value; }
        }

        public string EmptyNumber 
        {
            get { return emptyNumber; }
            set { emptyNumber = value; }
        }

        /// <summary>
        /// Every instance returns the constant "1", and assignments are ignored.
        /// </summary>
        public string Id
        {
            get { return "1"; }
            set { }
        }

	}
}
