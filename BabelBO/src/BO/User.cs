/*
 * Holds a user built from a ZMCT_S_USER_ALTERNATIVE record, and most properties read and write
 * that record directly. Alongside it the class keeps the user's transaction authorisations, a
 * name-keyed parameter table and product list configurations. Plant, filling station and product
 * mapper objects are assigned from outside. Many decisions are read from the parameter table
 * through GetParameterValue, ParameterActive and related methods, so parameters must be added with
 * AddParameter before these lookups give more than their defaults. For printer, print layout and
 * COM port, BabelContext hardware settings take precedence over parameters.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Session;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// User logged on to Babel.
    /// </summary>
    public class User : APersistentObject
    {
        private ZMCT_S_USER_ALTERNATIVE zmctUser;
        /// <summary>
        /// Kept in step with the user id: the first two constructors and the UserId setter copy the
        /// id into it.
        /// </summary>
        private UserTransactions credentials = new UserTransactions();
        /// <summary>
        /// One entry per parameter name; AddParameter replaces an existing entry, so the last one
        /// added wins.
        /// </summary>
        private Dictionary<string, Parameter> parameter = new Dictionary<string, Parameter>();
        /// <summary>
        /// Filled through the list returned by ProductListConfigs; GetProductListConfig searches it
        /// in order.
        /// </summary>
        private List<ProductListConfig> productListConfigs = new List<ProductListConfig>();
        private Plant plant;
        private string companyName = string.Empty;
        private FillingStation fillingStation;
        private ProductMapper productMapper;
        public const string UsertypeBabel = "01";
        public const string UsertypeSalsa = "02";
        public const string UsertypeSapgui = "03";

        /// <summary>
        /// Initial password that has to be changed at the first logon.
        /// </summary>
        private const string initialPasswd = "1234";

        public User(ZMCT_S_USER_ALTERNATIVE zmctUser, ZMCT_S_SOAP_USER_AUTH[] authorisation)
        {
            this.zmctUser = zmctUser;
            this.credentials.UserId = zmctUser.USERID;
            // Clears, then loads the authorisation rows, so the credentials hold exactly those
            // passed in.
            this.credentials.RemoveAll();
            this.credentials.Add(authorisation);
        }

        public User(ZMCT_S_USER_ALTERNATIVE zmctUser)
        {
            this.zmctUser = zmctUser;
            this.credentials.UserId = zmctUser.USERID;
        }

        public User()
        {
            // The credentials get no user id here until UserId is set.
            this.zmctUser = new ZMCT_S_USER_ALTERNATIVE();
        }

        public string UserId
        {
            get { return zmctUser.USERID; }
            set
            {
                zmctUser.USERID = value;
                // Also updates the credentials, so authorisation checks use the new id.
                this.credentials.UserId = value;
            }
        }

        public string Mandt
        {
            get { return zmctUser.MANDT; }
            set { zmctUser.MANDT = value; }
        }

        public string CompanyCode
        {
            get { return zmctUser.COMPANYCODE; }
            set { zmctUser.COMPANYCODE = value; }
        }

        public string NameFirst
        {
            get { return zmctUser.NAMEFIRST; }
            set { zmctUser.NAMEFIRST = value; }
        }

        public string NameLast
        {
            get { return zmctUser.NAMELAST; }
            set { zmctUser.NAMELAST = value; }
        }

        /// <summary>
        /// For performance reasons, you should not use this property to read the plant of the user. Refer to property
        /// "Plant" instead.
        /// </summary>
        public string Werks
        {
            get { return zmctUser.PLANT; }
            set { zmctUser.PLANT = value; }
        }

        /// <summary>
        /// Quick access to the plant class. The user's plant is loaded directly at logon,
        /// which helps to avoid subsequent loading of this object (for performance reasons).
        /// </summary>
        public Plant Plant
        {
            get { return this.plant; }
            set { this.plant = value; }
        }

        public string VkOrg
        {
            get { return zmctUser.VKORG; }
            set { zmctUser.VKORG = value; }
        }

        public string VtWeg
        {
            get { return zmctUser.VTWEG; }
            set { zmctUser.VTWEG = value; }
        }

        public string SpArt
        {
            get { return zmctUser.SPART; }
            set { zmctUser.SPART = value; }
        }

        public string VkGrp
        {
            get { return zmctUser.VKGRP; }
            set { zmctUser.VKGRP = value; }
        }

        public string VkBur
        {
            get { return zmctUser.VKBUR; }
            set { zmctUser.VKBUR = value; }
        }

        public string EkOrg
        {
            get { return zmctUser.EKORG; }
            set { zmctUser.EKORG = value; }
        }

        public string EkGrp
        {
            get { return zmctUser.EKGRP; }
            set { zmctUser.EKGRP = value; }
        }

        /// <summary>
        /// The password must never be stored in the database and can be accessed only for setting
        /// the value in the Authentication process.
        /// </summary>
        public String Password
        {
            get { return zmctUser.PASSWORD; }
            set { zmctUser.PASSWORD = value; }
        }

        public UserTransactions Credentials
        {
            get { return this.credentials; }
            set { this.credentials = value; }
        }

        public List<Parameter> Parameter
        {
            get
            {
                // Returns a new list on every read, so adding to it does not change the
                // parameters; use AddParameter instead.
                List<Parameter> returnList = new List<Parameter>();
                foreach (Parameter param in this.parameter.Values)
                {
                    returnList.Add(param);
                }
                return returnList;
            }
        }

        public List<ProductListConfig> ProductListConfigs
        {
            // Returns the live list, so callers add configs to it directly.
            get { return productListConfigs; }
        }

        public string FillStation
        {
            get { return zmctUser.FILLSTATION; }
        }

        public FillingStation FillingStation
        {
            set { this.fillingStation = value;  }
            get { return this.fillingStation; }
        }

        public SalesDocumentType DefaultSalesDocumentType
        {
            get
            {
                // Maps the stored default order type code to a delivery type; an unknown, empty or
                // missing code falls back to the same type as "SO".
                switch (zmctUser.DEFAULT_AUART)
                {
                    case "SO":
                        return new SalesDocumentType(Delivery.LfArtSdo);
                    case "BV":
                        return new SalesDocumentType(Delivery.LfArtCashSales);
                    case "LA":
                        return new SalesDocumentType(Delivery.LfArtReturnEmpties);
                    case "BLNK":
                        return new SalesDocumentType(Delivery.LfArtBlankVoucher);
                    case "FREE":
                        return new SalesDocumentType(Delivery.LfArtSdoFreeOfCharge);
                    case "ZTSO":
                        return new SalesDocumentType(Delivery.LfArtSdoWithTransport);
                    case "RE":
                        return new SalesDocumentType(Delivery.LfArtClaim);
                    default:
                        return new SalesDocumentType(Delivery.LfArtSdo);
                }
            }
        }

        /// <summary>
        /// Each fill station belongs to a company. That is why this id consists of the fill station
        /// number and the user's company code.
        /// </summary>
        private string FillStationOid
        {
            // Example: fill station "12" with company code "0100" gives "12#0100".
            get { return this.FillStation + "#" + this.CompanyCode; }
        }

        public ProductMapper ProductMapper
        {
            get { return this.productMapper; }
            set { this.productMapper = value; }
        }

        /// <summary>
        /// Returns the default value friendly printer configured on the User
        /// if it is not overwritten by BabelInxx.ini.
        /// If it is overwritten, BabelInxx.ini takes priority.
        /// </summary>
        public string Printer
        {
            get
            {
                // A non-empty hardware setting wins; only an empty one falls back to
                // OFFLINE_PRINTER, which reads as empty when that parameter is absent.
                string friendlyPrinter = BabelContext.HardwareType.Printer;
                if (friendlyPrinter.Equals(string.Empty))
                {
                    return GetParameterValue("OFFLINE_PRINTER");
                }
                else return friendlyPrinter;
            }
        }

        public string PrintLayout
        {
            get
            {
                // Same precedence as Printer, with OFFLINE_PRINT_LAYOUT as the fallback.
                string layout = BabelContext.HardwareType.PrintLayout;
                if (layout.Equals(string.Empty))
                {
                    return this.GetParameterValue("OFFLINE_PRINT_LAYOUT");
                }
                else return layout;
            }
        }

        public string ComPort
        {
            get
            {
                // Same precedence as Printer, with COM_PORT as the fallback.
                string comPort = BabelContext.HardwareType.ComPort;
                if (comPort.Equals(string.Empty))
                {
                    return this.GetParameterValue("COM_PORT");
                }
                else return comPort;
            }
        }

        public static bool PasswordIsInitial(String passwd)
        {
            return passwd.Equals(initialPasswd);
        }

        public void AddParameter(Parameter newParameter)
        {
            // Removing first lets a parameter with an existing name replace the old entry instead
            // of making Add throw.
            if (this.parameter.ContainsKey(newParameter.ParameterName))
            {
                this.parameter.Remove(newParameter.ParameterName);
            }
            this.parameter.Add(newParameter.ParameterName, newParameter);
        }

        public string GetParameterValue(string parameterName)
        {
            // A missing parameter reads as an empty string.
            if (this.parameter.ContainsKey(parameterName))
            {
                return this.parameter[parameterName].ParameterValue;
            }
            else return string.Empty;
        }

        public int GetIntParameterValue(string parameterName)
        {
            try
            {
                // Returns -1 both when the name is missing and when the value does not parse, e.g.
                // "abc"; "7" gives 7. A stored value of -1 cannot be told apart from these cases.
                if (this.parameter.ContainsKey(parameterName))
                {
                    return int.Parse(this.parameter[parameterName].ParameterValue);
                }
            }
            catch 
            {
                
            }
           
            return -1;
        }

        public int GetParameterIntegerValue(string parameterName)
        {
            // Unlike GetIntParameterValue this has no fallback: the name must exist, or the
            // dictionary throws KeyNotFoundException.
            return this.parameter[parameterName].IntegerValue;
        }

        public bool ParameterActive(string parameterName)
        {
            // A missing parameter counts as inactive.
            return this.parameter.ContainsKey(parameterName) && this.parameter[parameterName].Active;
        }

        public bool ComposedParameterActive(string parameterName, byte entry)
        {
            // Tests bits of the composed value: with ComposedValue 5 (binary 101), entry 4 gives
            // true and entry 2 gives false. A missing parameter gives false.
            return this.parameter.ContainsKey(parameterName) &&
                ((this.parameter[parameterName].ComposedValue & entry) > 0);
        }

        public ProductListConfig GetProductListConfig(ProductListTransaction transaction)
        {
            // Returns the first config whose TCODE maps to the transaction, or null. Configs with
            // unknown codes map to None, so they match a search for None.
            foreach (ProductListConfig config in ProductListConfigs)
            {
                if (config.Transaction == transaction)
                {
                    return config;
                }
            }
            return null;
        }

        public override Object GetIdentifier()
        {
            // The identifier is the type name plus the user id, so two User objects with the same
            // id share it.
            return this.GetType().ToString() + "#" + this.UserId;
        }

        /// <summary>
        /// Returns true if the user has the permission as per parameter UNIT_EMPTY/FULL
        /// and it is allowed to change the container state according to the system
        /// configuration.
        /// </summary>
        /// <param name="isFull">Status of the unit before changing the container state.</param>
        /// <returns>True if allowed.</returns>
        public bool IsAllowedToChangeContainerState(bool isFull)
        {
            // Without ALLOW_CONTAINERSTATE_CHANGE nothing is allowed. Otherwise the needed
            // transaction depends on the current state: empty needs ChangeEmpty2Full, full needs
            // ChangeFull2Empty.
            if (this.ParameterActive("ALLOW_CONTAINERSTATE_CHANGE"))
            {
                if (!isFull)
                {
                    return this.credentials.IsValidTransaction(Transactions.ChangeEmpty2Full);
                }
                else
                {
                    return this.credentials.IsValidTransaction(Transactions.ChangeFull2Empty);
                }

            }
            return false;
        }

        public bool IsESignMandatory(bool babelIsOnline, bool isReplenishmentDelivery)
        {
            // "X": the signature is always mandatory.
            string eSignAllways = this.GetParameterValue("DELIVER_ESIGN_MANDATORY");
            if (eSignAllways.Equals("X"))
            {
                return true;
            }

            // "A" / "B": online / offline only; "C" / "D": the same, but not for replenishment deliveries.
            if (babelIsOnline && (eSignAllways.Equals("A") || !isReplenishmentDelivery && eSignAllways.Equals("C")) ||
                !babelIsOnline && (eSignAllways.Equals("B") || !isReplenishmentDelivery && eSignAllways.Equals("D")))
            {
                // && binds tighter than ||, so the test splits into an online and an offline
                // branch. Example: online with "C" is true for a normal delivery and false for a
                // replenishment delivery; offline with "A" is false.
                return true;
            }
            // Any other value, including empty when the parameter is missing, leaves the signature
            // optional.
            return false;
        }

    } //class User
}
