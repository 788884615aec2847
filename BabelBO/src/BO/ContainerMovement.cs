/*
 * Wraps one backend movement record and exposes read-only views of a few of its fields. Movement
 * types are two-digit string codes held in constants. Each Is...Movement property compares the
 * record's type with one code. MovementTypeDescription turns a code into localized text through
 * the resource manager taken from BabelContext, and falls back to the raw code. The parameterless
 * constructor gives every field a non-null default, so these comparisons can run on a fresh
 * object.
 */
using System;

using Vallalor.Babel.SapWas;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Responsible for creating a single container-movement.
    /// </summary>
    public class ContainerMovement
    {
        /// <summary>
        /// Codes 01 to 29 are strings with a leading zero, and comparisons are exact, so "9" or "
        /// 09" would not match MvtTypeReceive.
        /// </summary>
        private const string MvtTypePick = "01";
        /// <summary>
        /// Only the deliver, return and claim codes are public; every other code is used only
        /// inside this class.
        /// </summary>
        public const string MvtTypeDeliver = "02";
        public const string MvtTypeReturn = "03";
        public const string MvtTypeClaim = "04";
        private const string MvtTypeScrap = "05";
        private const string MvtTypeCrossborderOut = "06";
        private const string MvtTypeCrossborderIn = "07";
        private const string MvtTypeSort = "08";
        private const string MvtTypeReceive = "09";
        private const string MvtTypeFill = "10";
        private const string MvtTypeInventory = "11";
        private const string MvtTypeUnpick = "12"; // purpose: pick container type to stock
        private const string MvtTypeBundle = "13";
        private const string MvtTypeDebundle = "14";
        private const string MvtTypePalletise = "15";
        private const string MvtTypeDepalletise = "16";
        private const string MvtTypeCorrect = "17";
        private const string MvtTypeAnalysisPassed = "18";
        private const string MvtTypeAnalysisDowngrade = "19";
        private const string MvtTypeAnalysisScrapgas = "20";
        private const string MvtTypeAnalysisScrapAll = "21";
        private const string MvtTypeTest = "22";
        private const string MvtTypeCalibration = "23";
        private const string MvtTypeCreateOrder = "24";
        private const string MvtTypeOfflineLockChange = "25";
        private const string MvtTypeInventoryMissed = "26";
        private const string MvtTypeIcebinContentReduction = "27";
        private const string MvtTypeReprintBatchLabels = "28";
        private const string MvtTypeExternalTest = "29";

        /// <summary>
        /// Taken from BabelContext when each instance is created; MovementTypeDescription is its
        /// only user here.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        /// <summary>
        /// The parameterized constructor replaces this initial record with the one passed in. That
        /// record's fields are then used as they are, without the empty defaults set by the other
        /// constructor.
        /// </summary>
        private ZMCT_MOVEMENT movement = new ZMCT_MOVEMENT();

        /// <summary>
        /// Create a ContainerMovement.
        /// </summary>
        /// <param name="movement">ZMCT_MOVEMENT</param>
        public ContainerMovement(ZMCT_MOVEMENT movement)
        {
            // The getters below read straight from the given record. Its MOVEMENTTYPE needs to be
            // non-null, because the Is...Movement properties call Equals on it.
            this.movement = movement;
        }

        /// <summary>
        /// Builds an empty movement: every string field becomes an empty string and AMOUNT becomes
        /// zero. Each getter therefore returns "" rather than null, and MovementTypeDescription,
        /// finding no matching code, returns that empty code.
        /// </summary>
        public ContainerMovement()
        {
            movement.AGGREGATIONID = string.Empty;
            // AMOUNT is the only non-string field set here.
            movement.AMOUNT = decimal.Zero;
            movement.ANALYSENUMBER = string.Empty;
            movement.BARCODE = string.Empty;
            movement.BATCHNUMBER = string.Empty;
            movement.CLAIMLABEL = string.Empty;
            movement.COMPANYCODE = string.Empty;
            movement.CONTAINERID = string.Empty;
            movement.CONTENTMATNR = string.Empty;
            movement.CORRECTIONTYPE = string.Empty;
            movement.CUSTDEPTID = string.Empty;
            movement.CUSTOMERNUMBER = string.Empty;
            movement.DELIVEREDTO = string.Empty;
            movement.DELIVERYDATE = string.Empty;
            movement.DELIVERYITEM = string.Empty;
            movement.DELIVERYNUMBER = string.Empty;
            movement.ENDPLANT = string.Empty;
            movement.FILLSTATION = string.Empty;
            movement.INTERNALBATCH = string.Empty;
            movement.INVENTORYITEM = string.Empty;
            movement.INVENTORYNUMBER = string.Empty;
            movement.MANDT = string.Empty;
            movement.MATDOCNUMBER = string.Empty;
            movement.MATNR = string.Empty;
            movement.MATNR_EMPTY = string.Empty;
            movement.MATNR_FULL = string.Empty;
            movement.MOVEMENTDATE = string.Empty;
            movement.MOVEMENTNUMBER = string.Empty;
            movement.MOVEMENTSTATUS = string.Empty;
            movement.MOVEMENTTIME = string.Empty;
            movement.MOVEMENTTYPE = string.Empty;
            movement.MOVEMENTUSER = string.Empty;
            movement.MOVEMENTUSERTYPE = string.Empty;
            movement.ORDERITEM = string.Empty;
            movement.ORDERNUMBER = string.Empty;
            movement.ORDERREASON = string.Empty;
            movement.SEPITEM = string.Empty;
            movement.SEPPROCESS = string.Empty;
            movement.STARTPLANT = string.Empty;
            movement.STATUS = string.Empty;
            movement.STOCKTYPE = string.Empty;
            movement.STORAGELOCATION = string.Empty;
            movement.TOURNUMBER = string.Empty;
            movement.UNIT = string.Empty;
            movement.VENDORNUMBER = string.Empty;
        }

        /// <summary>
        /// This is the raw two-digit code; use MovementTypeDescription for display text.
        /// </summary>
        public string MovementType
        {
            get
            {
                return movement.MOVEMENTTYPE;
            }
        }

        public string OrderNumber
        {
            get
            {
                return movement.ORDERNUMBER;
            }
        }

        public string MovementNumber
        {
            get
            {
                return movement.MOVEMENTNUMBER;
            }
        }

        /// <summary>
        /// Returned as the stored string, with no date parsing or formatting.
        /// </summary>
        public string MovementDate
        {
            get
            {
                return movement.MOVEMENTDATE;
            }
        }

        /// <summary>
        /// Reads INTERNALBATCH, not BATCHNUMBER; the record has both.
        /// </summary>
        public string InternalBatchNumber
        {
            get
            {
                return movement.INTERNALBATCH;
            }
        }

        // Receiving Movement Type
        public bool IsReceiveMovement
        {
            get
            {
                // True only for code 09. On a fresh object the type is empty, so every
                // Is...Movement property is false.
                return movement.MOVEMENTTYPE.Equals(MvtTypeReceive);
            }
        }

        // Filling Movement Type
        public bool IsFillingMovement
        {
            get
            {
                return movement.MOVEMENTTYPE.Equals(MvtTypeFill);
            }
        }

        // CrossborderIn Movement Type
        public bool IsCrossBorderInMovement
        {
            get
            {
                // Matches code 07, the same code whose description key is
                // MOVEMENT_TYPE_CROSSBORDER_INBOUND.
                return movement.MOVEMENTTYPE.Equals(MvtTypeCrossborderIn);
            }
        }

        // Delivery Movement Type
        public bool IsDeliverMovement
        {
            get
            {
                // Uses the same code as the public MvtTypeDeliver constant, so callers can test
                // either way.
                return movement.MOVEMENTTYPE.Equals(MvtTypeDeliver);
            }
        }

        // Palletise Movement Type
        public bool IsPalletiseMovement
        {
            get
            {
                // Palletise (15) and depalletise (16) are separate codes, so at most one of these
                // two properties is true for a record.
                return movement.MOVEMENTTYPE.Equals(MvtTypePalletise);
            }
        }

        // DePalletise Movement Type
        public bool IsDePalletiseMovement
        {
            get
            {
                return movement.MOVEMENTTYPE.Equals(MvtTypeDepalletise);
            }
        }

        /// <summary>
        /// Gives display text for the movement type: the switch picks a resource key for a known
        /// code, and the result is used only if the lookup returns non-empty text.
        /// </summary>
        public string MovementTypeDescription
        {
            get
            {
                // Stays empty when no case matches, which selects the raw-code fallback below.
                string description = string.Empty;
                // Each case is one of the 29 constants, and a code outside 01 to 29 leaves
                // description empty. For example, "08" looks up MOVEMENT_TYPE_SORT, while "30"
                // matches nothing.
                switch (movement.MOVEMENTTYPE)
                {
                    case MvtTypePick:
                        description = manager.GetString("MOVEMENT_TYPE_PICK");
                        break;
                    case MvtTypeDeliver:
                        description = manager.GetString("MOVEMENT_TYPE_DELIVER");
                        break;
                    case MvtTypeReturn:
                        description = manager.GetString("MOVEMENT_TYPE_RETURN");
                        break;
                    case MvtTypeClaim:
                        description = manager.GetString("MOVEMENT_TYPE_CLAIM");
                        break;
                    case MvtTypeScrap:
                        description = manager.GetString("MOVEMENT_TYPE_SCRAP");
                        break;
                    case MvtTypeCrossborderOut:
                        description = manager.GetString("MOVEMENT_TYPE_CROSSBORDER_OUT");
                        break;
                    case MvtTypeCrossborderIn:
                        // The key name ends in _INBOUND rather than _IN, unlike the constant.
                        description = manager.GetString("MOVEMENT_TYPE_CROSSBORDER_INBOUND");
                        break;
                    case MvtTypeSort:
                        description = manager.GetString("MOVEMENT_TYPE_SORT");
                        break;
                    case MvtTypeReceive:
                        description = manager.GetString("MOVEMENT_TYPE_RECEIVE");
                        break;
                    case MvtTypeFill:
                        description = manager.GetString("MOVEMENT_TYPE_FILL");
                        break;
                    case MvtTypeInventory:
                        description = manager.GetString("MOVEMENT_TYPE_INVENTORY");
                        break;
                    case MvtTypeUnpick:
                        description = manager.GetString("MOVEMENT_TYPE_UNPICK");
                        break;
                    case MvtTypeBundle:
                        description = manager.GetString("MOVEMENT_TYPE_BUNDLE");
                        break;
                    case MvtTypeDebundle:
                        description = manager.GetString("MOVEMENT_TYPE_DEBUNDLE");
                        break;
                    case MvtTypePalletise:
                        description = manager.GetString("MOVEMENT_TYPE_PALLETISE");
                        break;
                    case MvtTypeDepalletise:
                        description = manager.GetString("MOVEMENT_TYPE_DEPALLETISE");
                        break;
                    case MvtTypeCorrect:
                        description = manager.GetString("MOVEMENT_TYPE_CORRECT");
                        break;
                    case MvtTypeAnalysisPassed:
                        description = manager.GetString("MOVEMENT_TYPE_ANALYSIS_PASSED");
                        break;
                    case MvtTypeAnalysisDowngrade:
                        description = manager.GetString("MOVEMENT_TYPE_ANALYSIS_DOWNGRADE");
                        break;
                    case MvtTypeAnalysisScrapgas:
                        description = manager.GetString("MOVEMENT_TYPE_ANALYSIS_SCRAP_GAS");
                        break;
                    case MvtTypeAnalysisScrapAll:
                        description = manager.GetString("MOVEMENT_TYPE_ANALYSIS_SCRAP_ALL");
                        break;
                    case MvtTypeTest:
                        description = manager.GetString("MOVEMENT_TYPE_TEST");
                        break;
                    case MvtTypeCalibration:
                        description = manager.GetString("MOVEMENT_TYPE_CALIBRATION");
                        break;
                    case MvtTypeCreateOrder:
                        description = manager.GetString("MOVEMENT_TYPE_CREATE_ORDER");
                        break;
                    case MvtTypeOfflineLockChange:
                        description = manager.GetString("MOVEMENT_TYPE_OFFLINE_LOCK_CHANGE");
                        break;
                    case MvtTypeInventoryMissed:
                        description = manager.GetString("MOVEMENT_TYPE_INVENTORY_MISSED");
                        break;
                    case MvtTypeIcebinContentReduction:
                        // Code 27 reads the MOVEMENT_TYPE_REDUCE_QUANTITY key, whose name differs
                        // from the constant's.
                        description = manager.GetString("MOVEMENT_TYPE_REDUCE_QUANTITY");
                        break;
                    case MvtTypeReprintBatchLabels:
                        description = manager.GetString("MOVEMENT_TYPE_REPRINT_BATCH_LABELS");
                        break;
                    case MvtTypeExternalTest:
                        description = manager.GetString("MOVEMENT_TYPE_EXTERNAL_TEST");
                        break;
                }
                // Null is checked as well as empty, so a missing resource string for a known code
                // also falls back to the raw code.
                if (description != null && !description.Equals(string.Empty))
                {
                    return description;
                }
                else
                {
                    // For example, code "08" with no text for MOVEMENT_TYPE_SORT returns "08", and
                    // an unknown code "30" returns "30".
                    return movement.MOVEMENTTYPE;
                }
            }
        }

        /// <summary>
        /// Like every property here, this is read-only: the class has no setters, so values come
        /// from the wrapped record or from the empty defaults.
        /// </summary>
        public string Endplant
        {
            get
            {
                return movement.ENDPLANT;
            }
        }
    }
}
