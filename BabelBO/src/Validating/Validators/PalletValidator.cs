/*
 * Validates a pallet container for a given transaction. Validate clears earlier errors, runs the
 * base checks and then the pallet's mandatory-field check, and finally applies
 * transaction-specific rules. Palletisation validates every cylinder on the pallet and throws one
 * IncompleteChildException listing the failing cylinder validators. Container services always
 * record that a pallet cannot be processed there, and other transactions add nothing beyond the
 * common checks.
 */
using System;
using System.Text;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators.Exceptions;

namespace Vallalor.Babel.Validating.Validators
{
    public class PalletValidator : AValidator
    {
        private IBabelResourceManager manager = Vallalor.Babel.BabelAppContext.BabelContext.BabelResourceManager;

        public override void Validate(Transactions code)
        {
            // Clearing first keeps errors from an earlier Validate call on the same validator from
            // being reported again.
            ClearErrors();
            base.Validate(code);

            Vallalor.Babel.BO.Pallet pallet = Container as Vallalor.Babel.BO.Pallet;

            CheckMandatoryFields(code);
            switch (code)
            {
                case Transactions.Palletisation:
                    // Cylinder errors are collected rather than thrown one at a time, so a single
                    // exception reports every incomplete cylinder; when none fail it is never
                    // thrown.
                    IncompleteChildException excPallet = new IncompleteChildException();
                    foreach (Vallalor.Babel.BO.Cylinder cyl in pallet.Cylinder)
                    {
                        IValidator cylValidator = ValidatorFactory.Instance.GetValidator(cyl);
                        cylValidator.Validate(code);

                        if (cylValidator.HasErrors)
                        {
                            excPallet.Validators.Add(cylValidator as CylinderValidator);
                        }
                    }
                    if (excPallet.Validators.Count > 0)
                    {
                        throw excPallet;
                    }
                    break;
                case Transactions.ContainerServices:
                    Errors.Add(ValidatingError.WrongContainerType, manager.GetString("PALLET_NOT_PROCESSABLE"));
                    break;
                default:
                    break;
            }
        }

        public override void CheckMandatoryFields(Transactions code)
        {
            Vallalor.Babel.BO.Pallet pallet = Container as Vallalor.Babel.BO.Pallet;
            try
            {
                // Parsed as decimal with the current culture. An error is recorded when the
                // maximum is zero or less or smaller than the cylinders already on the pallet,
                // e.g. a maximum of 5 with 6 cylinders fails while 6 with 6 passes.
                decimal count = decimal.Parse(pallet.MaxCylinderQuantity);
                if ((count < pallet.Cylinder.Count) || count <= 0)
                {
                    AddClientIncompleteClientDataError();
                    Errors.Add(ValidatingError.MissingMaxCylQty, manager.GetString("ERROR_EMPTY_MAXCYLQTY"));
                }
            }
            catch
            {
                // Any exception in the check records the same errors as a bad quantity: a null,
                // empty or non-numeric quantity, or a null pallet when Container is not a Pallet.
                AddClientIncompleteClientDataError();
                Errors.Add(ValidatingError.MissingMaxCylQty, manager.GetString("ERROR_EMPTY_MAXCYLQTY"));
            }
            finally
            {
                // The base checks run in finally, so they happen whether the quantity check
                // passed, failed or threw.
                base.CheckMandatoryFields(code);
            }
        }

        public void AddClientIncompleteClientDataError()
        {
            // Guarded so the shared incomplete-data error is recorded once, however many checks
            // report missing data.
            if (!Errors.Contains(ValidatingError.IncompleteClientData))
            {
                Errors.Add(ValidatingError.IncompleteClientData, manager.GetString("ERROR_NOT_ALL_CONTAINERDATA_SPECIFIED"));
            }
        }
    }
}
