/*
 * Wraps one customer contact record and exposes its fields as read-write string properties that
 * pass straight through to that record. A few flags are derived from it: the partner role for
 * ship-to or sold-to, the default-partner mark, the extra-load mark, and a production-year limit
 * that can reject a cylinder delivery by throwing. The class also keeps the customer's own
 * material numbers, keyed by material number. It builds the display texts for a multiple-choice
 * list and a key of the form role#number for looking up contacts.
 */
using Vallalor.Babel.SapWas;
using System;
using Vallalor.Babel.BabelAppContext;
using System.Collections.Generic;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Class <see cref="CustomerContact"/>
    ///
    /// </summary>
    public class CustomerContact : IMultipleChoiceItem
    {
        /// <summary>
        /// Variable ZMCT_S_CUSTOMER_CONTACT
        ///
        /// </summary>
        private ZMCT_S_CUSTOMER_CONTACT contact;

        /// <summary>
        /// Constructor CustomerContact
        /// </summary>
        public CustomerContact(ZMCT_S_CUSTOMER_CONTACT contact)
        {
            // Keeps the given record itself, so every property getter and setter below reads and
            // writes that record's fields.
            this.contact = contact;
        }

        /// <summary>
        /// Constructor CustomerContact for inserting contact via AddCustomerMaterial
        /// </summary>
        public CustomerContact()
        {
            // The flags IsWe, IsAg, IsDefaultPartner and AllowsExtraload call Equals on record
            // fields. Set ParVw, DefPa and NoExtraload before reading those flags, because a null
            // field makes them throw.
            contact = new ZMCT_S_CUSTOMER_CONTACT();
        }

        /// <summary>
        /// Variable materials
        /// </summary>
        private Dictionary<string, CustomerMaterial> materials = new Dictionary<string, CustomerMaterial>();

        /// <summary>
        /// Variable oid
        ///
        /// </summary>
        long oid = -1;

        /// <summary>
        /// Property Oid
        ///
        /// </summary>
        public long Oid
        {
            get { return oid; }
            private set { oid = value; }
        }


        public string KunNr
        {
            get
            {
                return contact.KUNNR;
            }
            set
            {
                contact.KUNNR = value;
            }
        }

        public string KunNr2
        {
            get
            {
                return contact.KUNN2;
            }
            set
            {
                contact.KUNN2 = value;
            }
        }

        public string Name1
        {
            get
            {
                return contact.NAME1;
            }
            set
            {
                contact.NAME1 = value;
            }
        }

        public string Name2
        {
            get
            {
                return contact.NAME2;
            }
            set
            {
                contact.NAME2 = value;
            }
        }

        public string Ort01
        {
            get
            {
                return contact.ORT01;
            }
            set
            {
                contact.ORT01 = value;
            }
        }

        public string ParVw
        {
            get
            {
                return contact.PARVW;
            }
            set
            {
                contact.PARVW = value;
            }
        }

        public string ParZa
        {
            get
            {
                return contact.PARZA;
            }
            set
            {
                contact.PARZA = value;
            }
        }

        public string Pstlz
        {
            get
            {
                return contact.PSTLZ;
            }
            set
            {
                contact.PSTLZ = value;
            }
        }

        public string Regio
        {
            get
            {
                return contact.REGIO;
            }
            set
            {
                contact.REGIO = value;
            }
        }

        public string Spart
        {
            get
            {
                return contact.SPART;
            }
            set
            {
                contact.SPART = value;
            }
        }

        public string Stras
        {
            get
            {
                return contact.STRAS;
            }
            set
            {
                contact.STRAS = value;
            }
        }

        public string Telf1
        {
            get
            {
                return contact.TELF1;
            }
            set
            {
                contact.TELF1 = value;
            }
        }

        public string VkOrg
        {
            get
            {
                return contact.VKORG;
            }
            set
            {
                contact.VKORG = value;
            }
        }

        public string VtWeg
        {
            get
            {
                return contact.VTWEG;
            }
            set
            {
                contact.VTWEG = value;
            }
        }

        public string DefPa
        {
            get
            {
                return contact.DEFPA;
            }

            set
            {
                contact.DEFPA = value;
            }
        }

        public string NoExtraload
        {
            get
            {
                return contact.ZZ_EXTRALOAD;
            }

            set
            {
                contact.ZZ_EXTRALOAD = value;
            }
        }

        public bool IsWe
        {
            get
            {
                // The match is exact and case-sensitive, so "we" or "WE " does not count.
                return contact.PARVW.Equals("WE");
            }
        }

        public bool IsAg
        {
            get
            {
                return contact.PARVW.Equals("AG");
            }
        }

        public bool IsDefaultPartner
        {
            get
            {
                // Any non-empty DEFPA value marks the default partner, for example "X". Only the
                // empty string means "not default".
                return !contact.DEFPA.Equals(string.Empty);
            }
        }

        public bool AllowsExtraload
        {
            get
            {
                // This reads the mark the other way round: extra load is allowed only while
                // ZZ_EXTRALOAD is empty. Any value in that field blocks it.
                return contact.ZZ_EXTRALOAD.Equals(String.Empty);
            }
        }

        public string MaxCylProdYear
        {
            get
            {
                return contact.ZZ_MAX_CYL_PROD_YEAR;
            }
            set
            {
                contact.ZZ_MAX_CYL_PROD_YEAR = value;
            }
        }
        
        public void AllowsContainerDelivery(IContainer container)
        {
            // Only cylinders are checked. A contact with no year set accepts every container, and
            // the method returns without throwing.
            if (!(container is Cylinder) || contact.ZZ_MAX_CYL_PROD_YEAR.Equals(string.Empty))
            {
                return;
            }
            Cylinder cylinder = container as Cylinder;
            DateTime minimumProdYear;
            try
            {
                // The year becomes January 1 of that year. For example, "2010" gives 2010-01-01.
                minimumProdYear = new DateTime(Int32.Parse(contact.ZZ_MAX_CYL_PROD_YEAR), 1, 1);
            }
            catch
            {
                // If the text is not a number, or is outside the years DateTime accepts, parsing
                // fails. The delivery is then let through rather than rejected.
                return;
            }
            // Rejects cylinders made on or after the cutoff. With "2010", a cylinder made
            // 2010-03-05 throws, while one made 2009-12-31 passes.
            if(minimumProdYear <= cylinder.ManufDateDT) 
            {
                // The exception carries the container, the cutoff date and the KUNN2 number for
                // the caller to report.
                throw new ContainerNotAllowedForCustomerException(container, minimumProdYear, contact.KUNN2);
            }
        }

        #region IMultipleChoiceItem Members

        public string MultipleChoiceText
        {
            get
            {
                // One line: the customer number (passed through StringUtil.CutLeadingZeros), then
                // " (X)" if this is the default partner, then name, street, and postcode with
                // city, separated by commas.
                return StringUtil.CutLeadingZeros(KunNr2) + (IsDefaultPartner ? " (X)" : String.Empty)  
                    + ", " + Name1 + ", " + Stras + ", " + Pstlz + " " + Ort01;
            }
        }

        public string MultipleChoiceTextLineSeparated
        {
            get
            {
                // Multi-line form: the first line holds the number with sales organisation,
                // channel and division. Name, street, and postcode with city follow on separate
                // lines. A default partner also gets a blank line and the localized
                // CUSTOMER_DEFAULT_PARTNER text.
                return StringUtil.CutLeadingZeros(KunNr2) 
                    + ", " + VkOrg + ", " + VtWeg + ", " + Spart + "\n"
                    + Name1 + "\n" + Stras + "\n" + Pstlz + " " + Ort01
                    + (IsDefaultPartner ? "\n\n" + BabelContext.BabelResourceManager.GetString("CUSTOMER_DEFAULT_PARTNER") : String.Empty);
            }
        }

        #endregion

        public string DictionaryId
        {
            get
            {
                // Combines the role and the contact number, so one customer number in two roles
                // gets two keys. For example, "WE" and "100" give "WE#100", while "AG" and "100"
                // give "AG#100".
                return GetDictionaryId(ParVw, KunNr2);
            }
        }

        public ICollection<CustomerMaterial> CustomerMaterials
        {
            get
            {
                // Returns the dictionary's live value collection. Materials added later appear in
                // it, and its order is not defined.
                return materials.Values;
            }
        }
        public static string GetDictionaryId(string ParVw, string KunNr2)
        {
            // Static, so callers can build the same lookup key without an instance. StringBuilder
            // treats a null part as empty, so ("WE", null) gives "WE#".
            return new System.Text.StringBuilder(ParVw).Append("#").Append(KunNr2).ToString();
        }

        public void AddCustomerMaterial(CustomerMaterial customerMaterial)
        {
            // The first material added for a given Matnr is kept, and later duplicates are
            // ignored. A null Matnr makes the dictionary throw.
            if (!materials.ContainsKey(customerMaterial.Matnr))
            {
                materials.Add(customerMaterial.Matnr, customerMaterial);
            }
        }

        /// <summary>
        /// Returns customer material as string.
        /// </summary>
        /// <param name="productNumber"></param>
        /// <returns>customer material number; if not set returns an empty string</returns>
        public string GetCustomerMaterial(string productNumber)
        {
            // An unknown product number gives an empty string rather than an exception.
            if (!materials.ContainsKey(productNumber))
            {
                return String.Empty;
            }

            return materials[productNumber].KdMat;
        }
    }
}
