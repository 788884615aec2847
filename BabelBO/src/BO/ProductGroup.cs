/*
 * Holds product catalogue data for searches and lookups. ProductSearchParameter carries three
 * fixed search criteria. ProductGroup keeps one ZMCT_S_PRODUCT_GROUP entry per SAP language for a
 * gas code. Lookups turn the caller's language into an SAP language through the application's
 * language table and read that entry. When that entry is missing, they fall back to another stored
 * entry or to an empty string.
 */
using System.Collections.Generic;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// ProductSearchParameter class
    /// </summary>
    public class ProductSearchParameter
    {
        string containerType;
        bool customerOwned;
        bool full;

        /// <summary>
        /// All three values are set only here and the class exposes getters only, so an instance
        /// cannot change after construction.
        /// </summary>
        public ProductSearchParameter(string containerType, bool customerOwned, bool full)
        {
            this.containerType = containerType;
            this.customerOwned = customerOwned;
            this.full = full;
        }

        public string ContainerType
        {
            get { return containerType; }
        }
        public bool CustomerOwned
        {
            get { return customerOwned; }
        }
        public bool Full
        {
            get { return full; }
        }
    }

    /// <summary>
    /// ProductGroup class
    /// </summary>
    public class ProductGroup
    {
        string gasCode = string.Empty;
        /// <summary>
        /// Keyed by each entry's LANGUAGE, so at most one entry is kept per SAP language.
        /// </summary>
        Dictionary<string, ZMCT_S_PRODUCT_GROUP> descriptions = new Dictionary<string, ZMCT_S_PRODUCT_GROUP>();

        public ProductGroup(string gasCode)
        {
            this.gasCode = gasCode;
        }

        public List<ZMCT_S_PRODUCT_GROUP> Descriptions
        {
            get
            {
                // Builds a new list on each call, so a caller that changes it does not alter the
                // stored entries.
                List<ZMCT_S_PRODUCT_GROUP> result = new List<ZMCT_S_PRODUCT_GROUP>();
                foreach (ZMCT_S_PRODUCT_GROUP desc in descriptions.Values)
                {
                    result.Add(desc);
                }
                return result;
            }
        }

        public string GasCode
        {
            get { return gasCode; }
        }


        public void AddDescription(ZMCT_S_PRODUCT_GROUP entry)
        {
            // A second entry for a language already held replaces the first instead of being added
            // beside it.
            if (descriptions.ContainsKey(entry.LANGUAGE))
            {
                descriptions[entry.LANGUAGE] = entry;
            }
            else
            {
                descriptions.Add(entry.LANGUAGE, entry);
            }
        }

        public string GetDescription(string lang)
        {
            string sapLang = BabelAppContext.BabelContext.Languages.GetSapConnector(lang);
            if (descriptions.ContainsKey(sapLang))
            {
                return descriptions[sapLang].DESCRIPTION;
            }
            // With no entry for the requested language, this returns the description of whichever
            // entry the dictionary enumerates first, or an empty string when nothing was added.
            if (descriptions.Count > 0)
            {
                Dictionary<string, ZMCT_S_PRODUCT_GROUP>.ValueCollection.Enumerator enumerator = descriptions.Values.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    return enumerator.Current.DESCRIPTION;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the two-letter ISO name of the application's current culture as the language.
        /// </summary>
        public string GetDescription()
        {
            return GetDescription(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
        }


        public string GetBatchTerm(string lang)
        {
            string sapLang = BabelAppContext.BabelContext.Languages.GetSapConnector(lang);
            // An entry with an empty BATCH_TERM counts as missing, so the lookup falls through to
            // the first stored entry, whose batch term may itself be empty.
            if (descriptions.ContainsKey(sapLang) && !descriptions[sapLang].BATCH_TERM.Equals(string.Empty))
            {
                return descriptions[sapLang].BATCH_TERM;
            }
            if (descriptions.Count > 0)
            {
                Dictionary<string, ZMCT_S_PRODUCT_GROUP>.ValueCollection.Enumerator enumerator = descriptions.Values.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    return enumerator.Current.BATCH_TERM;
                }
            }
            return string.Empty;
        }

        public string GetBatchTerm()
        {
            return GetBatchTerm(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName);
        }
    }
}
