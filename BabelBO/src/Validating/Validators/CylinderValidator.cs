/*
 * Validates a scanned cylinder by collecting keyed errors with localized messages, rather than
 * stopping at the first problem. Validate clears earlier errors, checks bundling, test and
 * shelf-life dates, and then calls CheckMandatoryFields. For master data maintenance it also
 * converts the manufacture and next inspection dates in place before calling the base validator.
 * CheckMandatoryFields looks for another cylinder with the same manufacturer data, stores what it
 * finds on the shared session, and flags each required field that is empty or not positive.
 */
using System;
using System.Text;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Validating.Validators.Exceptions;

namespace Vallalor.Babel.Validating.Validators
{
    /// <summary>
    /// Represents the validator for cylinders. It validates cylinder specific fields.
    /// </summary>
    public class CylinderValidator : AValidator
    {
        #region private fields

        /// <summary>
        /// Manufacturer cylinder numbers with this prefix count as not entered and are cleared
        /// during the mandatory check.
        /// </summary>
        private const string tempManufCylNumberPrefix = "TEMP_";
        
        #endregion

        #region public methods

        /// <summary>
        /// Validates all the cylinder's fields. The valid ones will remain, the invalid ones will go.
        /// </summary>
        public override void Validate(Transactions code)
        {
            // Anything that isn't a Cylinder yields null here, and Validate then aborts with
            // ValidatorException.
            Cylinder cyl = this.Container as Cylinder; 

            // Clearing first makes each Validate call start from an empty error set, so errors
            // from an earlier scan don't carry over.
            this.ClearErrors();

            if (cyl == null)
            {
                throw new ValidatorException(manager.GetString("ERROR_UNEXPECTED"));
            }

            if (cyl.Bundle != null)
            {
                this.Errors.Add(ValidatingError.BundledCylinderScanned, manager.GetString("ERROR_BUNDLED_CYLINDER_SCANNED"));
            }

            // A Retest of zero or less is reported as an expired test date, with NextImpDate shown
            // in the message.
            if (cyl.CheckResult.Retest <= 0)
            {
                this.Errors.Add(ValidatingError.ExpiredTestDate, string.Format(manager.GetString("ERROR_TEST_DATE_EXPIRED"),cyl.NextImpDate));
            }

            if (!cyl.CheckResult.BestBeforeExpiredFlag.Equals(string.Empty))
            {
                this.Errors.Add(ValidatingError.ExpiredBestBeforeDate, manager.GetString("ERROR_BESTBEFORE_DATE_EXPIRED"));
            }

            // The shelf-life check is skipped once the best-before error exists, so such a
            // cylinder gets only one of the two date errors. Because the comparison is <=, a
            // MinShelfLifeUnderRunDate of yesterday or exactly now adds
            // UnderRunMinRemainingShelfLife.
            if (!this.Errors.Contains(ValidatingError.ExpiredBestBeforeDate))
            {
                DateTime minShelfUnderRunDate = cyl.MinShelfLifeUnderRunDate;
                if (minShelfUnderRunDate <= DateTime.Now)
                {
                    this.Errors.Add(ValidatingError.UnderRunMinRemainingShelfLife, 
                        string.Format(manager.GetString("ERROR_MIN_SHELF_LIFE_UNDERRUN"),
                                     StringUtil.ConvertDate(minShelfUnderRunDate)));
                }
            }

            // Runs before the conversions below, so the mandatory checks see ManufDate and
            // NextImpDate unconverted, and the TEMP_ number is cleared before the dates are
            // handled.
            this.CheckMandatoryFields(code);

            if (code == Transactions.MasterdataMaintenance)
            {
                // Convert Dates
                if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.ManufDate) || !cyl.ManufDate.Equals(string.Empty))
                {
                    try
                    {
                        // The converted string replaces ManufDate on the cylinder, and year, month
                        // and day are then read from that converted form.
                        cyl.ManufDate = StringUtil.ConvertDate(cyl.ManufDate);

                        string year = StringUtil.GetYearFromSapWasDate(cyl.ManufDate);
                        string month = StringUtil.GetMonthFromSapWasDate(cyl.ManufDate);
                        string day = StringUtil.GetDayFromSapWasDate(cyl.ManufDate);
                        // Building the DateTime also checks the parts: a non-numeric part or a
                        // month of 13 throws and is reported by the catch as a wrong format.
                        DateTime dtTmp = new DateTime(int.Parse(year), 
                            int.Parse(month),int.Parse(day));

                        // A manufacture date later than now adds the incomplete-data summary and a
                        // manufacture date error.
                        if (dtTmp > DateTime.Now)
                        {
                            this.AddClientIncompleteClientDataError();
                            this.AddWrongDateTimeFormatError(manager.GetString("ERROR_MANUFDATE"));
                        }
                    }
                    catch
                    {
                        // The message shows ManufDate as it stands at that moment, which is
                        // already converted if only the parsing failed.
                        AddClientIncompleteClientDataError();
                        AddWrongDateTimeFormatError(manager.GetString("INVAL_BOOKING_DATE") + ": " + cyl.ManufDate);
                    }
                }
                // Convert Dates
                try
                {
                    // A missing date is skipped here because CheckMandatoryFields has already
                    // reported it.
                    if (cyl.NextImpDate != null &&  !cyl.NextImpDate.Equals(string.Empty))
                    {
                        cyl.NextImpDate = StringUtil.ConvertDate(cyl.NextImpDate);
                    }

                }
                catch
                {
                    AddClientIncompleteClientDataError();
                    AddWrongDateTimeFormatError(manager.GetString("INVAL_BOOKING_DATE") + ": " + cyl.NextImpDate);
                }
            }
       

            // Base validation runs even when cylinder errors were added, and it sees the converted
            // dates.
            base.Validate(code);
        }

        /// <summary>
        /// Checks for mandatory fields.
        /// </summary>
        public override void CheckMandatoryFields(Transactions code)
        {
            // Precondition: the container must be a Cylinder; there is no null check here as there
            // is in Validate.
            Cylinder cyl = this.Container as Cylinder;

            // The duplicate lookup runs only for cylinders with no container id or with
            // TempContFlag "M", and only when a manufacturer id is present.
            if (cyl.ContainerId.Equals(string.Empty) || cyl.CheckResult.TempContFlag.Equals("M"))
            {
                if (!cyl.ManufacturerId.Equals(string.Empty))
                {
                    // Any exception from the conversion or the lookup is dropped by the empty
                    // catch, and the check then adds no error.
                    try
                    {
                        // The date is converted into a local copy for the lookup; cyl.ManufDate
                        // itself is not changed here.
                        string manufDate = StringUtil.ConvertDate(cyl.ManufDate);
                        this.session.ExistingManufDataCylinder = 
                            this.session.GetCylinderByManufacturerData(cyl.ManufacturerId, 
                            cyl.ManufCylNr, manufDate);

                        // A match counts only when it is a different cylinder by Equals, so
                        // finding the scanned cylinder itself adds nothing. The message gives both
                        // barcodes followed by the existing cylinder's details.
                        if (this.session.ExistingManufDataCylinder != null &&
                            !this.session.ExistingManufDataCylinder.Equals(cyl))
                        {
                            this.Errors.Add(ValidatingError.ExistingManufDataCylinder,
                                string.Format(manager.GetString("DIALOG_EXISTING_MANUF_DATA_CYLINDER"),
                                cyl.Barcode, this.session.ExistingManufDataCylinder.Barcode) +
                                StringUtil.FormatCylinderInfo(this.session.ExistingManufDataCylinder));
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // The manufacturer id is required whatever the configuration says; every later field
            // except NextImpDate is required only when MdmPropertyIsMandatory returns true.
            if (cyl.ManufacturerId.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingManufId, manager.GetString("ERROR_EMPTY_MANUF_ID"));
            }

            // Numeric fields count as missing when zero or negative, so an ActualTare of 0 fails
            // just as an empty text field does.
            if ((this.session.MdmPropertyIsMandatory(MdmScreenConfig.ActualTare)) && 
                (cyl.ActualTare <= 0))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingActualtare, manager.GetString("ERROR_EMPTY_ACTUALTARE"));
            }            
            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.CertifNumber) && cyl.CertifNumber.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingCertifnumber, manager.GetString("ERROR_EMPTY_CERTIFNUMBER"));
            }            
            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.CompleteTare) && (cyl.CompleteTare <= 0))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingCompletetare, manager.GetString("ERROR_EMPTY_COMPLETETARE"));
            }            
            if ((this.session.MdmPropertyIsMandatory(MdmScreenConfig.ManufBatch) && cyl.ManufBatch.Equals(string.Empty)))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingManufbatch, manager.GetString("ERROR_EMPTY_MANUFBATCH"));
            }            
            
            // "cleanup"
            if (cyl.ManufCylNr.StartsWith(tempManufCylNumberPrefix))
            {
                // A number such as "TEMP_123" becomes empty on the cylinder itself, so the next
                // check reports it as missing when the field is mandatory.
                cyl.ManufCylNr = string.Empty;
            }

            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.ManufCylNumber) && cyl.ManufCylNr.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingManufcylnumber, manager.GetString("ERROR_EMPTY_MANUFCYLNUMBER"));
            }            
            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.ManufDate) && cyl.ManufDate.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingManufdate, manager.GetString("ERROR_EMPTY_MANUFDATE"));
            }            
            if ((this.session.MdmPropertyIsMandatory(MdmScreenConfig.TestPressure)) && 
                (cyl.TestPressure <= 0))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingTestPressure, manager.GetString("ERROR_EMPTY_TESTPRESSURE"));
            }

            // The valve serial number is required only when the full product exists and is batch
            // managed.
            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.Valvesernumber) &&
                cyl.FullProduct != null &&
                cyl.FullProduct.IsBatchManaged &&
                cyl.ValveSerNumber.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingValvesernumber, manager.GetString("ERROR_EMPTY_VALVESERNUMBER"));
            }            
            if ((this.session.MdmPropertyIsMandatory(MdmScreenConfig.WaterCapa)) && (cyl.WaterCapa <= 0))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingWatercapa, manager.GetString("ERROR_EMPTY_WATERCAPA"));
            }            
            if ((this.session.MdmPropertyIsMandatory(MdmScreenConfig.Weight)) && (cyl.Weight <= 0))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingWeight, manager.GetString("ERROR_EMPTY_WEIGHT"));
            }            
            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.WorkingPressure) && (cyl.WorkingPressure <= 0))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingWorkingpressure, manager.GetString("ERROR_EMPTY_WORKINGPRESSURE"));
            }            
            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.TextOnCyl) && cyl.TextOnCyl.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingTextoncyl, manager.GetString("ERROR_EMPTY_TEXTONCYL"));
            }

            if (this.session.MdmPropertyIsMandatory(MdmScreenConfig.PorousMass) &&
                cyl.PorousMassa.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingPorousMass, manager.GetString("ERROR_EMPTY_POROUS_MASS"));
            }
            
            // NextImpDate is checked on every call regardless of configuration, and null counts as
            // missing.
            if (cyl.NextImpDate == null || cyl.NextImpDate.Equals(string.Empty))
            {
                this.AddClientIncompleteClientDataError();
                this.Errors.Add(ValidatingError.MissingNextImpdate, manager.GetString("ERROR_EMPTY_NEXTIMPDATE"));
            }
            base.CheckMandatoryFields(code);
        }

        /// <summary>
        /// Each missing-field branch calls this, but the summary is added only once per error set:
        /// three missing fields give three field errors plus one summary.
        /// </summary>
        public void AddClientIncompleteClientDataError()
        {
            if (!this.Errors.Contains(ValidatingError.IncompleteClientData))
            {
                this.Errors.Add(ValidatingError.IncompleteClientData,
                    manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
            }
        }

        #endregion

        /// <summary>
        /// Instance fields set when the validator is constructed; session is the shared
        /// BabelSession.Instance, which the duplicate lookup writes to.
        /// </summary>
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;
    }
}
