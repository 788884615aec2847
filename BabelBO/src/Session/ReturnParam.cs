/*
 * Wraps an ERP return record so callers can read its severity and its message class and number, or
 * build such a record from scratch. Both constructors that take a record run the same switch on ID
 * and NUMBER. For two pairs they call a formatter that fetches a resource template and rewrites
 * MESSAGE from the message variables, with GetObjectTypeString supplying the localized object
 * name. HasError and SetError map ErrorType values onto the private number constants, HasError by
 * comparing and SetError by assigning through Number. All instance properties read or write the
 * one stored record, so a change made through Type, Number or Message is seen by every later read.
 */
using System;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Session
{
    /// <summary>
    /// Wraps one BAPIRET2 return message from the ERP. Codes are kept as strings and compared
    /// exactly, and two known ID/number pairs get their text replaced by a localized one at
    /// construction.
    /// </summary>
    public class ReturnParam
    {
        /// <summary>
        /// Values of the message class (ID): MessageWAS with number "016" and MessageR3 with number
        /// "001" get a localized text.
        /// </summary>
        public const string MessageWAS = "ZMCT_MESSAGE";
        public const string MessageR3  = "ZMCT";
        public const string MessageAG  = "AG";

        // MESSAGE MSG-Nr
        private const string sessionNotExists               = "069";
		/// <summary>
		/// Message numbers are kept as three-character strings and compared with string Equals, so
		/// a NUMBER of "1" or "01" matches none of them; the leading zeros are part of the code.
		/// </summary>
		private const string sessionTimestampNotUpdatable   = "001";
		private const string userAlreadyRunsASession        = "002";
		private const string connectionNotPossible          = "003";
		private const string sessionDataNotValid            = "004";
		private const string userNotExists                  = "005";
		private const string userNotUpdatable               = "006";
		private const string wrongPasswd                    = "007";
		private const string objectNotLoadable              = "008";
		private const string objectNotRemovable             = "009";
		private const string parameterNotExists             = "010";
		private const string objectNotRestorable            = "011";
		private const string containerNotFoundForId         = "012";
		private const string containerNotFoundForBarcode    = "013";
		private const string enterIdOrBarcode               = "014";
		private const string invalidType                    = "015";
        /// <summary>
        /// The constructors localize this number only under MessageWAS, but HasError matches it
        /// under whatever messageId the caller passes.
        /// </summary>
        private const string containerLockedBySession       = "016";
        private const string loginToPlantNotAllowed         = "131";

        /// <summary>
        /// Konstants for dummy error messages over session
        /// </summary>
        private const string legacyMappingBC                = "030";
        private const string legacyMappingID                = "058";
        private const string legacyMappingManufData         = "071";
        private const string legacyMappingProduct           = "080";
        private const string legacyMappingCustomer          = "081";

        /// <summary>
        /// Shares "001" with sessionTimestampNotUpdatable, so for the same message ID HasError
        /// reports both types as true.
        /// </summary>
        private const string objectNotFound                 = "001";

        /// <summary>
        /// This one, loginToPlantNotAllowed and the legacy mapping numbers are only matched by
        /// HasError; SetError has no case for them.
        /// </summary>
        private const string invalidUserPlant               = "018";

        /// <summary>
        /// Every instance property goes through this record, so each constructor must assign it
        /// before any property is used.
        /// </summary>
        private Vallalor.Babel.SapWas.BAPIRET2 ret;

		/// <summary>
		/// Field initializers run before the constructor bodies, so the manager is ready when they
		/// format messages.
		/// </summary>
		private IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;
        /// <summary>
        /// Single-letter values of BAPIRET2.TYPE exposed by the static properties below;
        /// comparisons are exact and case-sensitive.
        /// </summary>
        private const string error         = "E";
        private const string info          = "I";
        private const string abort         = "A";
        private const string warn          = "W";
        private const string success       = "S";

        /// <summary>
        /// IsError compares Type against this value, so callers that set Type to Error make IsError
        /// report true.
        /// </summary>
        public static string Error
        {
            get
            {
                return error;
            }
        }

        public static string Info
        {
            get
            {
                return info;
            }
        }

        public bool IsInfo
        {
            get
            {
                // Compared from the constant side, so a null Type gives false instead of throwing.
                return(info.Equals(this.Type));
            }
        }

        /// <summary>
        /// There is no instance check for A, W or S; callers compare Type with Abort, Warn or
        /// Success themselves.
        /// </summary>
        public static string Abort
        {
            get
            {
                return abort;
            }
        }

        public static string Warn
        {
            get
            {
                return warn;
            }
        }
        public static string Success
        {
            get
            {
                return success;
            }
        }

        /// <summary>
        /// Writable so a record built with the parameterless constructor can be given a severity;
        /// IsError and IsInfo both read this value.
        /// </summary>
        public string Type
        {
            get
            {
                return ret.TYPE;
            }
            set
            {
                ret.TYPE = value;
            }
        }
        /// <summary>
        /// Read-only here; after construction only SetError changes the ID, and it writes the
        /// record field directly.
        /// </summary>
        public string Id
        {
            get
            {
                return ret.ID;
            }
        }
		/// <summary>
		/// SetError stores its code through this setter, and HasError compares the getter's value
		/// exactly, so any value written here decides what HasError reports.
		/// </summary>
		public string Number
		{
			get
			{
				return ret.NUMBER;
			}
            set
			{
				ret.NUMBER = value;
			}
		}
        /// <summary>
        /// After construction this holds the localized text for the two recognized ID/number pairs;
        /// setting it later replaces that text, and the formatting is not run again.
        /// </summary>
        public string Message
        {
            get
            {
                return ret.MESSAGE;
            }
            set
            {
                ret.MESSAGE = value;
            }
        }
        /// <summary>
        /// LogNo, LogMessageNo, Parameter, Field and System are only passed through; no method of
        /// this class sets or checks them.
        /// </summary>
        public string LogNo
        {
            get
            {
                return ret.LOG_NO;
            }
        }
        public string LogMessageNo
        {
            get
            {
                return ret.LOG_MSG_NO;
            }
        }
        /// <summary>
        /// MESSAGE_V1 to MESSAGE_V3 are the inputs to the two formatters; MESSAGE_V4 is only
        /// exposed through its getter.
        /// </summary>
        public string MessageV1
        {
            get
            {
                return ret.MESSAGE_V1;
            }
        }
        public string MessageV2
        {
            get
            {
                return ret.MESSAGE_V2;
            }
        }
        public string MessageV3
        {
            get
            {
                return ret.MESSAGE_V3;
            }
        }
        public string MessageV4
        {
            get
            {
                return ret.MESSAGE_V4;
            }
        }
        public string Parameter
        {
            get
            {
                return ret.PARAMETER;
            }
        }
        public string Field
        {
            get
            {
                return ret.FIELD;
            }
        }
        /// <summary>
        /// The only non-string field of the record; it is returned as stored, with no conversion.
        /// </summary>
        public int Row
        {
            get
            {
                return ret.ROW;
            }
        }
        public string System
        {
            get
            {
                return ret.SYSTEM;
            }
        }

        /// <summary>
        /// Unlike IsInfo, this calls Equals on Type itself, so Type must be set before it is read.
        /// </summary>
        public bool IsError
        {
            get
            {
                return this.Type.Equals(Error);
            }
        }

        /// <summary>
        /// Rewrites MESSAGE of ret for the two recognized ID/number pairs before storing it; a null
        /// ID or any other pair leaves MESSAGE as received.
        /// </summary>
        public ReturnParam(Vallalor.Babel.SapWas.BAPIRET2 ret)
        {
            if (ret.ID != null)
            {
                switch(ret.ID)
                {
                    case ReturnParam.MessageWAS:
                        // A null NUMBER matches no case and falls to default, so MESSAGE stays as
                        // received.
                        switch(ret.NUMBER)
                        {
                            case ReturnParam.containerLockedBySession:
                                // The formatter writes into the passed record before it is stored
                                // below, so the stored record already carries the localized text.
                                this.FormatObjectLockedMessage(ret);
                                break;
                            default:
                                break;
                        }
                        break;
                    case ReturnParam.MessageR3:
                        switch(ret.NUMBER)
                        {
                            case ReturnParam.objectNotFound:
                                this.FormatObjectNotFoundMessage(ret);
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Assigned last, after any rewrite of MESSAGE by the switch above.
            this.ret = ret;
        }

        /// <summary>
        /// Copies every field into a SapWas.BAPIRET2 so the rest of the class handles one type;
        /// formatting then works on the copy, never on the passed object.
        /// </summary>
        public ReturnParam(Vallalor.Babel.SapWasOriginSOAP.BAPIRET2 ret)
        {
            // A fresh record receives the fourteen fields one by one before the switch runs, so
            // the formatter sees the values the SOAP record carried.
            this.ret = new Vallalor.Babel.SapWas.BAPIRET2();
            this.ret.FIELD = ret.FIELD;
            this.ret.ID = ret.ID;
            this.ret.LOG_MSG_NO = ret.LOG_MSG_NO;
            this.ret.LOG_NO = ret.LOG_NO;
            this.ret.MESSAGE = ret.MESSAGE;
            this.ret.MESSAGE_V1 = ret.MESSAGE_V1;
            this.ret.MESSAGE_V2 = ret.MESSAGE_V2;
            this.ret.MESSAGE_V3 = ret.MESSAGE_V3;
            this.ret.MESSAGE_V4 = ret.MESSAGE_V4;
            this.ret.NUMBER = ret.NUMBER;
            this.ret.PARAMETER = ret.PARAMETER;
            this.ret.ROW = ret.ROW;
            this.ret.SYSTEM = ret.SYSTEM;
            this.ret.TYPE = ret.TYPE;

            // This switch repeats the one in the other constructor, so a new ID/number pair that
            // needs localizing has to be added to both, or the two record types will give
            // different texts.
            if (this.ret.ID != null)
            {
                switch (this.ret.ID)
                {
                    case ReturnParam.MessageWAS:
                        switch (this.ret.NUMBER)
                        {
                            case ReturnParam.containerLockedBySession:
                                this.FormatObjectLockedMessage(this.ret);
                                break;
                            default:
                                break;
                        }
                        break;
                    case ReturnParam.MessageR3:
                        switch (this.ret.NUMBER)
                        {
                            case ReturnParam.objectNotFound:
                                this.FormatObjectNotFoundMessage(this.ret);
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Starts with all fields unset; HasError needs an ID, set through SetError, before it can
        /// be called.
        /// </summary>
        public ReturnParam()
        {
            this.ret = new Vallalor.Babel.SapWas.BAPIRET2();
        }

		/// <summary>
		/// True only when Id equals messageId and Number equals the code for type; Id must not be
		/// null. ErrorType values without a case give false.
		/// </summary>
		public bool HasError(ErrorType type, string messageId)
		{
			// Equals is called on the stored ID, so a record whose ID was never set throws here
			// instead of returning false; a null messageId with a set ID simply gives false.
			if (this.Id.Equals(messageId))
			{
				// Each case calls Equals on Number, so a null Number throws NullReferenceException
				// for every listed type once the ID has matched.
				switch(type)
				{
					case ErrorType.ConnectionNotPossible: 
						return this.Number.Equals(connectionNotPossible);
					case ErrorType.ContainerNotFoundForBarcode: 
						return this.Number.Equals(containerNotFoundForBarcode);
					case ErrorType.ContainerNotFoundForId: 
						return this.Number.Equals(containerNotFoundForId);
					case ErrorType.EnterIdOrBarcode: 
						return this.Number.Equals(enterIdOrBarcode);
					case ErrorType.InvalidType: 
						return this.Number.Equals(invalidType);
					case ErrorType.ObjectNotLoadable: 
						return this.Number.Equals(objectNotLoadable);
					case ErrorType.ObjectNotRemovable: 
						return this.Number.Equals(objectNotRemovable);
					case ErrorType.ObjectNotRestorable: 
						return this.Number.Equals(objectNotRestorable);
					case ErrorType.ParameterNotExists: 
						return this.Number.Equals(parameterNotExists);
					case ErrorType.SessionDataNotValid:
						return this.Number.Equals(sessionDataNotValid);
					case ErrorType.SessionNotExists:
						return this.Number.Equals(sessionNotExists);
					case ErrorType.SessionTimestampNotUpdatable:
						return this.Number.Equals(sessionTimestampNotUpdatable);
					case ErrorType.UserAlreadyRunsASession:
						return this.Number.Equals(userAlreadyRunsASession);
					case ErrorType.UserNotExists:
						return this.Number.Equals(userNotExists);
					case ErrorType.UserNotUpdatable:
						return this.Number.Equals(userNotUpdatable);
					case ErrorType.WrongPasswd: 
						return this.Number.Equals(wrongPasswd);
                    case ErrorType.ContainerLocked:
                        return this.Number.Equals(containerLockedBySession);
                    // SetError has no case for these legacy mapping types, so a true result can
                    // only come from a received record or from a Number written directly.
                    case ErrorType.LegacyMappingBC:
                        return this.Number.Equals(legacyMappingBC);
                    case ErrorType.LegacyMappingID:
                        return this.Number.Equals(legacyMappingID);
                    case ErrorType.LegacyMappingManufData:
                        return this.Number.Equals(legacyMappingManufData);
                    case ErrorType.LegacyMappingProduct:
                        return this.Number.Equals(legacyMappingProduct);
                    case ErrorType.LegacyMappingCustomer:
                        return this.Number.Equals(legacyMappingCustomer);
                    case ErrorType.ObjectNotFound:
                        return this.Number.Equals(objectNotFound);
                    case ErrorType.InvalidUserPlant:
                        return this.Number.Equals(invalidUserPlant);
                    case ErrorType.LoginToPlantNotAllowed:
                        return this.Number.Equals(loginToPlantNotAllowed);
					// An ErrorType value with no case here is reported as absent even when the ID
					// matches, so new enumeration members need a case added.
					default: 
						return false;
				}
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// ID is written before the switch, so a type without a case throws NotImplementedException
        /// with ID already changed.
        /// </summary>
        public void SetError(ErrorType error, string messageId)
        {
            // Only ID and NUMBER change; TYPE and MESSAGE keep their earlier values, so IsError
            // reflects a new error only if Type is set as well.
            this.ret.ID = messageId;
            switch(error)
            {
                case ErrorType.ConnectionNotPossible:
                    this.Number = connectionNotPossible;
                    break;
                case ErrorType.ContainerNotFoundForBarcode:
                    this.Number = containerNotFoundForBarcode;
                    break;
                case ErrorType.ContainerNotFoundForId:
                    this.Number = containerNotFoundForId;
                    break;
                case ErrorType.EnterIdOrBarcode:
                    this.Number = enterIdOrBarcode;
                    break;
                case ErrorType.InvalidType:
                    this.Number = invalidType;
                    break;
                case ErrorType.ObjectNotLoadable:
                    this.Number = objectNotLoadable;
                    break;
                case ErrorType.ObjectNotRemovable:
                    this.Number = objectNotRemovable;
                    break;
                case ErrorType.ObjectNotRestorable:
                    this.Number = objectNotRestorable;
                    break;
                case ErrorType.ParameterNotExists:
                    this.Number = parameterNotExists;
                    break;
                case ErrorType.SessionDataNotValid:
                    this.Number = sessionDataNotValid;
                    break;
                case ErrorType.SessionNotExists:
                    this.Number = sessionNotExists;
                    break;
                case ErrorType.SessionTimestampNotUpdatable:
                    this.Number = sessionTimestampNotUpdatable;
                    break;
                case ErrorType.UserAlreadyRunsASession:
                    this.Number = userAlreadyRunsASession;
                    break;
                case ErrorType.UserNotExists:
                    this.Number = userNotExists;
                    break;
                case ErrorType.UserNotUpdatable:
                    this.Number = userNotUpdatable;
                    break;
                case ErrorType.WrongPasswd:
                    this.Number = wrongPasswd;
                    break;
                case ErrorType.ContainerLocked:
                    this.Number = containerLockedBySession;
                    break;
                case ErrorType.ObjectNotFound:
                    this.Number = objectNotFound;
                    break;
                default: 
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Fills ERROR_OBJECT_LOCKED with {0} = localized object type from MESSAGE_V2, {1} =
        /// MESSAGE_V1, {2} = MESSAGE_V3; an index above 2 in the resource text makes Format throw.
        /// </summary>
        private void FormatObjectLockedMessage(Vallalor.Babel.SapWas.BAPIRET2 ret)
        {
            // The resource text is used as the format string; if GetString returns null,
            // string.Format throws ArgumentNullException and the constructor fails.
            ret.MESSAGE = string.Format(this.manager.GetString("ERROR_OBJECT_LOCKED"),
                this.GetObjectTypeString(ret.MESSAGE_V2),
                ret.MESSAGE_V1,
                ret.MESSAGE_V3);
        }

        /// <summary>
        /// Same placeholder order as the locked message, using ERROR_OBJECT_NOT_FOUND.
        /// </summary>
        private void FormatObjectNotFoundMessage(Vallalor.Babel.SapWas.BAPIRET2 ret)
        {
            // A null MESSAGE_V1 or MESSAGE_V3 is formatted as empty text, so the template still
            // fills without error.
            ret.MESSAGE = string.Format(this.manager.GetString("ERROR_OBJECT_NOT_FOUND"),
                this.GetObjectTypeString(ret.MESSAGE_V2),
                ret.MESSAGE_V1,
                ret.MESSAGE_V3);
        }

        /// <summary>
        /// Maps the object-type code in MESSAGE_V2 to a localized name by the object-type constants
        /// of ABabelObjectConst; for example "005" gives OBJECT_DELIVERY_ITEM. An unknown or
        /// null code gives an empty string, leaving {0} blank.
        /// </summary>
        private string GetObjectTypeString(string objectType)
        {
            // Starts as an empty string, so an unmatched code returns empty rather than null and
            // string.Format always gets a non-null argument for {0}.
            string translatedObjectType = string.Empty;

            // The case labels are constants from ABabelObjectConst; a null objectType matches none
            // of them and lands in default.
            switch(objectType)
            {
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeContainer:
                    // Containers use the CONTAINER resource key, without the OBJECT_ prefix that
                    // every other type here uses.
                    translatedObjectType = this.manager.GetString("CONTAINER");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeDelivery:
                    translatedObjectType = this.manager.GetString("OBJECT_DELIVERY");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeDeliveryItem:
                    translatedObjectType = this.manager.GetString("OBJECT_DELIVERY_ITEM");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeFillStation:
                    translatedObjectType = this.manager.GetString("OBJECT_FILLSTATION");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeInventory:
                    translatedObjectType = this.manager.GetString("OBJECT_INVENTORY");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeInventoryItem:
                    translatedObjectType = this.manager.GetString("OBJECT_INVENTORY_ITEM");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeMaterialDoc:
                    translatedObjectType = this.manager.GetString("OBJECT_MAT_DOC");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeMaterialDocItem:
                    translatedObjectType = this.manager.GetString("OBJECT_MAT_DOC_ITEM");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypePOrder:
                    translatedObjectType = this.manager.GetString("OBJECT_PO");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypePOrderItem:
                    translatedObjectType = this.manager.GetString("OBJECT_PO_ITEM");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeProcessOrder:
                    translatedObjectType = this.manager.GetString("OBJECT_PROCESS_ORDER");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeSdOrder:
                    translatedObjectType = this.manager.GetString("OBJECT_SD_ORDER");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeSdOrderItem:
                    translatedObjectType = this.manager.GetString("OBJECT_SD_ORDER_ITEM");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeSepProcess:
                    translatedObjectType = this.manager.GetString("OBJECT_SEP_PROCESS");
                    break;
                case Vallalor.Babel.BO.ABabelObjectConst.ObjectTypeTour:
                    // The tour constant is mapped to the OBJECT_TRANSPORT resource.
                    translatedObjectType = this.manager.GetString("OBJECT_TRANSPORT");
                    break;
                default:
                    break;
            }
            return(translatedObjectType);
        }
    }
}
