/*
 * Models a filling station around one ZMCT_S_FILLSTATIONDATA record. It exposes the record's
 * station, company code and plant read-only, plus caller-filled lists of per-language
 * descriptions, permitted material numbers and user ids. Product checks read the material numbers
 * directly, while group checks resolve each number through BabelSession.Instance.GetProduct and
 * skip any number for which it returns null.
 */
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    public class FillingStation
    {
        #region Constructors
        /// <summary>
        /// Gives an empty record so the properties read fields of an empty record instead of a null
        /// one.
        /// </summary>
        private FillingStation()
        {
            this.fillStationData = new ZMCT_S_FILLSTATIONDATA();
        }

        public FillingStation(ZMCT_S_FILLSTATIONDATA fillStationData)
        {
            this.fillStationData = fillStationData;
        }
        #endregion

        #region Variables
            private ZMCT_S_FILLSTATIONDATA fillStationData;
            private Hashtable descriptions = new Hashtable();
            private List<string> matNumbers = new List<string>();
            private List<string> userIds = new List<string>();
            private bool calibration;
        #endregion

        #region Properties
        private string Oid
        {
            get { return this.FillStation + "#" + this.CompanyCode; }
        }

        public string FillStation
        {
            get { return this.fillStationData.FILLSTATION; }
        }

        public string CompanyCode
        {
            get { return this.fillStationData.COMPANYCODE; }
        }

        public string Plant
        {
            get { return this.fillStationData.PLANT; }
        }

        public Hashtable Descriptions
        {
            get { return this.descriptions; }
        }

        public List<string> MatNumbers
        {
            get { return this.matNumbers; }
        }

        public List<string> UserIds
        {
            get { return this.userIds; }
        }
        
        public bool Calibration 
        {
            get { return this.calibration; }
            set { this.calibration = value; }
        }
        #endregion

        #region Methods
        public void ClearDescriptions()
        {
            this.descriptions.Clear();
        }

        /// <summary>
        /// The first description per language is kept: adding "EN" with "Station A" and then "EN"
        /// with "Station B" leaves "Station A", so call ClearDescriptions first to replace texts.
        /// </summary>
        public void AddDescription(string lang, string description)
        {
            if (!this.descriptions.ContainsKey(lang))
                this.descriptions.Add(lang, description);
        }
       
        /// <summary>
        /// A plain membership test on the material number list with no session lookup; a null
        /// product yields false.
        /// </summary>
        public bool AllowsProduct(Product product)
        {
            if (null != product && this.matNumbers.Contains(product.ProductNumber))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Stops at the first resolved product whose ProductGroup equals the group's GasCode and
        /// which is neither ice bin content nor configurable; an empty material list gives false.
        /// </summary>
        public bool AllowsProductGroup(ProductGroup group)
        {
            foreach (String matNr in this.MatNumbers)
            {
                Product prod = BabelSession.Instance.GetProduct(matNr);
                if (null != prod && prod.ProductGroup.Equals(group.GasCode) && !prod.IsIceBinContent && !prod.IsConfigurable)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps ice bin content and configurable products, so it may return products for a group
        /// where AllowsProductGroup is false; a material number listed twice adds its product
        /// twice.
        /// </summary>
        public List<Product> GetAllowedProducts4Group(ProductGroup group)
        {
            List<Product> retList = new List<Product>() ;

            foreach (String matNr in this.MatNumbers)
            {
                Product prod = BabelSession.Instance.GetProduct(matNr);
                if (null != prod && prod.ProductGroup.Equals(group.GasCode))
                {
                    retList.Add(prod);
                }
            }

            return retList;
        }
        #endregion
    }
}
