/*
 * Validates an IceBin for a transaction code and collects keyed errors in the inherited Errors
 * collection. Validate clears old errors, then checks retest expiry, a future clean date, the
 * best-before flag and the minimum shelf-life date. It then runs CheckMandatoryFields and finally
 * the base validation. Missing or invalid fields share one IncompleteClientData entry, which is
 * added at most once.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Validating.Validators
{
    public class IceBinValidator : AValidator
    {
        IBabelResourceManager manager = BabelContext.BabelResourceManager;
        BabelSession session = BabelSession.Instance;

        public override void Validate(Transactions code)
        {
            ClearErrors();

            // Precondition: Container must be an IceBin; otherwise the cast yields null and the
            // next member access throws.
            IceBin iceBin = Container as IceBin;

            // A Retest of zero or below counts as an expired test date, and the message shows
            // NextImpDate.
            if (iceBin.CheckResult.Retest <= 0)
            {
                Errors.Add(ValidatingError.ExpiredTestDate, string.Format(
                    manager.GetString("ERROR_TEST_DATE_EXPIRED"), iceBin.NextImpDate));
            }

            // Checked only when CleanDate is visible and filled. The date is split into year,
            // month and day strings and parsed, so a non-numeric part makes int.Parse throw.
            if (session.MdmScreenPropertyIsVisible(MdmScreenConfig.CleanDate) && !iceBin.CleanDate.Equals(string.Empty))
            {
                string year = StringUtil.GetYearFromSapWasDate(iceBin.CleanDate);
                string month = StringUtil.GetMonthFromSapWasDate(iceBin.CleanDate);
                string day = StringUtil.GetDayFromSapWasDate(iceBin.CleanDate);

                DateTime cleanDate = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));

                // A clean date later than the current time is reported both as a wrong date and as
                // incomplete data.
                if (cleanDate > DateTime.Now)
                {
                    AddClientIncompleteClientDataError();
                    AddWrongDateTimeFormatError(manager.GetString("ERROR_CLEANDATE"));
                }
            }

            //use CheckResult.BestBeforeExpiredFlag
            if (!iceBin.CheckResult.BestBeforeExpiredFlag.Equals(string.Empty))
            {
                Errors.Add(ValidatingError.ExpiredBestBeforeDate, manager.GetString("ERROR_BESTBEFORE_DATE_EXPIRED"));
            }

            DateTime minShelfLifeUnderRunDate = iceBin.MinShelfLifeUnderRunDate;
            // Underrun is reported when the computed date is now or earlier.
            if (minShelfLifeUnderRunDate <= DateTime.Now)
            {
                Errors.Add(ValidatingError.UnderRunMinRemainingShelfLife, string.Format(
                    manager.GetString("ERROR_MIN_SHELF_LIFE_UNDERRUN"), StringUtil.ConvertDate(minShelfLifeUnderRunDate)));
            }

            // Mandatory checks run after the date checks and before the base validation, so all
            // errors build up in one pass.
            CheckMandatoryFields(code);
            base.Validate(code);
        }

        public override void CheckMandatoryFields(Transactions code)
        {
            IceBin iceBin = Container as IceBin;

            if (iceBin.NextImpDate == null || iceBin.NextImpDate.Equals(string.Empty))
            {
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingNextImpdate, manager.GetString("ERROR_EMPTY_NEXTIMPDATE"));
            }
            if (session.MdmPropertyIsMandatory(MdmScreenConfig.CleanDate) && iceBin.CleanDate.Equals(string.Empty))
            {
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingCleandate, manager.GetString("ERROR_EMPTY_CLEANDATE"));
            }

            // Content material and amount are checked only for a full bin.
            if (iceBin.IsFull)
            {
                Product product = session.GetProduct(iceBin.ContentMatNr);
                if (product == null || !product.IsIceBinContent)
                {
                    AddClientIncompleteClientDataError();
                    Errors.Add(ValidatingError.NoValidContentMaterial, manager.GetString("ERROR_INVALID_CONTENTMATNR"));
                }

                if (iceBin.ActualAmount <= 0)
                {
                    AddClientIncompleteClientDataError();
                    Errors.Add(ValidatingError.NoValidActualAmount, manager.GetString("ERROR_INVALID_ACTUALAMOUNT"));
                }
            }
            base.CheckMandatoryFields(code);
        }

        public void AddClientIncompleteClientDataError()
        {
            // This guard keeps a single IncompleteClientData entry however many fields fail.
            if (!Errors.Contains(ValidatingError.IncompleteClientData))
            {
                Errors.Add(ValidatingError.IncompleteClientData,
                    manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
            }
        }
    }
}
