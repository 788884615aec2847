/*
 * Validates a scanned container for master-data maintenance and reports whether the analysis may
 * go on, while subclasses supply navigation and view handling. CheckContainer casts the batchable
 * to a container and runs the validator that the factory returns for it. Any errors are passed to
 * ErrorsHandled. If validation throws IncompleteChildException, the errors of each cylinder
 * validator are handled one cylinder at a time.
 */
using Vallalor.Babel.Action;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.Validators.Exceptions;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System;
using System.Data;

namespace Vallalor.Babel.Action
{
	public abstract class AAnalyseMainAction : AContainerAction
	{
		public abstract override void Navigate(string nextView);

		public abstract override void Perform(IBabelView view);

		/// <summary>
		/// Returns false when the argument is not an IContainer or an unexpected exception occurs,
		/// returns the ErrorsHandled result when validation found errors, and returns true
		/// otherwise.
		/// </summary>
		protected bool CheckContainer(IBatchable chargeable)
		{
			IContainer container = chargeable as IContainer;

			if (container != null)
			{
				IValidator validator = ValidatorFactory.Instance.GetValidator(container);

				try
				{
					validator.Validate(Transactions.MasterdataMaintenance);

					if (validator.HasErrors)
					{
						return ErrorsHandled(this, validator.Errors, Transactions.MasterdataMaintenance, container);
					}
				}
				catch (IncompleteChildException incompleteChildException)
				{
					// Errors are reported per cylinder and the ErrorsHandled results are ignored,
					// so this path ends with true unless a GotoMdmException escapes.
					foreach (CylinderValidator cylinderValidator in incompleteChildException.Validators)
					{
						IContainer cylinder = cylinderValidator.Container;

						try
						{
							ErrorsHandled(this, cylinderValidator.Errors, Transactions.MasterdataMaintenance, cylinder);
						}
						catch (GotoMdmException)
						{
							throw;
						}
					}
				}
				catch (GotoMdmException)
				{
					//Sollte aus ErrorsHandled auftreten  -- sonst könnte man auch dieses catch weglassen - (wird sonst von der exception on exception erledigt)
					throw;
				}
				catch (Exception)
				{
					// Any other failure shows a generic error dialog and returns false instead of
					// propagating.
					BabelContext.Dialog.Show(manager.GetString("ERROR_UNEXPECTED"));
					return false;
				}

				return true;
			}
			return false;
		}
	}
}
