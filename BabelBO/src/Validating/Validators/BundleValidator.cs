/*
 * Validates a bundle: its test date, best-before and minimum shelf life, its mandatory fields and,
 * for master data maintenance, each bundled cylinder through that cylinder's own validator.
 * Cylinder errors that the bundle already covers or that don't apply to a bundled cylinder are
 * removed. Cylinders still in error are gathered and thrown together as one
 * IncompleteChildException after the base validation has run.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Validating.Validators
{
	public class BundleValidator : AValidator
	{
		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
		
		private BabelSession session = BabelSession.Instance;
		
		public override void Validate(Transaction.Transactions code)
		{
			IncompleteChildException e = new IncompleteChildException();
			
			Bundle bundle = Container as Bundle;
			
			ClearErrors();
			
			// A retest value of zero or less means the test date has passed; the message shows the
			// next inspection date.
			if (bundle.CheckResult.Retest <= 0)
			{
				Errors.Add(ValidatingError.ExpiredTestDate, String.Format(manager.GetString("ERROR_TEST_DATE_EXPIRED"), bundle.NextImpDate));
			}
			
			if (!bundle.CheckResult.BestBeforeExpiredFlag.Equals(String.Empty))
			{
				Errors.Add(ValidatingError.ExpiredBestBeforeDate, manager.GetString("ERROR_BESTBEFORE_DATE_EXPIRED"));
			}
			
			// The shelf-life check is skipped when best-before has already expired, so only one
			// date error is reported.
			if (!Errors.Contains(ValidatingError.ExpiredBestBeforeDate))
			{
				DateTime minShelfLife = bundle.MinShelfLifeUnderRunDate;
				if (minShelfLife <= DateTime.Now)
				{
					Errors.Add(ValidatingError.UnderRunMinRemainingShelfLife, string.Format(manager.GetString("ERROR_MIN_SHELF_LIFE_UNDERRUN"), StringUtil.ConvertDate(minShelfLife)));
				}
			}
			
			CheckMandatoryFields(code);
				
			switch (code)
			{
				case Transaction.Transactions.MasterdataMaintenance :
					// Only master data maintenance checks the bundled cylinders; other
					// transactions skip them.
					foreach (Cylinder cylinder in bundle.Cylinder)
					{
						IValidator validator = ValidatorFactory.Instance.GetValidator(cylinder);
						validator.Validate(code);
						
						if (validator.IsError(ValidatingError.BundledCylinderScanned))
						{
							validator.Errors.Remove(ValidatingError.BundledCylinderScanned);
						}

						if (validator.IsError(ValidatingError.ContainerMessageError))
						{
							validator.Errors.Remove(ValidatingError.ContainerMessageError);
						}
						
						if (validator.IsError(ValidatingError.ContainerMessageInfo))
						{
							validator.Errors.Remove(ValidatingError.ContainerMessageInfo);
						}
						
						if (validator.IsError(ValidatingError.WrongCompanyCode))
						{
							validator.Errors.Remove(ValidatingError.WrongCompanyCode);
						}
						
						if (validator.IsError(ValidatingError.WrongPlant))
						{
							validator.Errors.Remove(ValidatingError.WrongPlant);
						}
						
						if (validator.IsError(ValidatingError.PlantChangeWithoutAuth))
						{
							validator.Errors.Remove(ValidatingError.PlantChangeWithoutAuth);
						}
						
						// A cylinder's expired test date is dropped only when the bundle reports
						// the same error, so it isn't listed twice.
						if (Errors.Contains(ValidatingError.ExpiredTestDate) && validator.IsError(ValidatingError.ExpiredTestDate))
						{
							validator.Errors.Remove(ValidatingError.ExpiredTestDate);
						}
						
						if (validator.HasErrors)
						{
							e.Validators.Add(validator as CylinderValidator);
						}
					}
					break;
				default:
					break;
			}
			
			base.Validate(code);
				
			// Thrown after base.Validate, so the bundle's own errors are complete when the caller
			// gets the failing cylinders.
			if (e.Validators.Count > 0)
			{
				throw e;
			}
		}

		public override void CheckMandatoryFields(Transaction.Transactions code)
		{
			Bundle bundle = Container as Bundle;
			
			if (bundle.NextImpDate == null || bundle.NextImpDate.Equals(String.Empty))
			{
				AddClientIncompleteClientDataError();
				Errors.Add(ValidatingError.MissingNextImpdate, manager.GetString("ERROR_EMPTY_NEXTIMPDATE"));
			}

			// The text on the cylinder is required only when the MDM screen configuration marks it
			// mandatory.
			if(session.MdmPropertyIsMandatory(MdmScreenConfig.TextOnCyl) && bundle.TextOnCyl.Equals(String.Empty))
			{
				AddClientIncompleteClientDataError();
				Errors.Add(ValidatingError.MissingTextoncyl, manager.GetString("ERROR_EMPTY_TEXTONCYL"));
			}
			
			base.CheckMandatoryFields(code);
		}
		
		public void AddClientIncompleteClientDataError()
		{
			// The guard keeps a single incomplete-data entry even when several mandatory fields
			// are missing.
			if (!Errors.Contains(ValidatingError.IncompleteClientData))
			{
				Errors.Add(ValidatingError.IncompleteClientData, manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
			}
		}
	}
}
