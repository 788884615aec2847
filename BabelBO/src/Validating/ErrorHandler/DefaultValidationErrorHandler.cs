/*
 * Turns a table of validation errors for a scanned container into dialogs, container corrections
 * or a thrown HandleValidationErrorException. Handle walks the errors in Configuration order. For
 * each error present in the table, it finds the handler method through reflection by the name
 * "Handle" plus the error's text, and it stops at the first handler that returns an exception.
 * Handlers do one of three things. Some show the message and return an exception. Some ask a
 * Yes/No question and, on Yes, correct the container and save it through the session. The rest add
 * their message to a shared list, which a later handler such as the IncompleteClientData one can
 * show in a single dialog. Subclasses change behaviour by overriding the virtual handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using BabelContext=Vallalor.Babel.BabelAppContext.BabelContext;

namespace Vallalor.Babel.Validating.ErrorHandler
{

	/// <summary>
	/// Handlers are matched to errors only by method name, so an error with no method of the
	/// matching name makes Handle log the failure and report that error instead of running a
	/// handler.
	/// </summary>
	public class DefaultValidationErrorHandler : IValidationErrorHandler
	{
		/// <summary>
		/// Resource lookup for dialog texts and the caption, read from the context once when the
		/// handler is created.
		/// </summary>
		private IBabelResourceManager manager = BabelContext.BabelResourceManager;
		/// <summary>
		/// Session singleton captured at construction. It supplies the user with its parameters and
		/// credentials, the current plant and transaction, and the container save.
		/// </summary>
		private BabelSession session = BabelSession.Instance;
		private static readonly ILogger log = LogManager.GetLogger();
		private const string methodPrefix = "Handle";
		/// <summary>
		/// Supplies the ordered error list and the collection rules. Handle dereferences it without
		/// a null check, so it must be assigned before Handle is called with a non-empty table.
		/// </summary>
		private Configuration configuration;

		public Configuration Configuration
		{
			get { return configuration; }
			set { configuration = value;}
		}
			/// <summary>
		/// Handles the error table according to the configuration.
		/// </summary>
		/// <param name="container"></param>
		/// <param name="errorTable"></param>
		public virtual void Handle(IContainer container, System.Collections.Hashtable errorTable)
		{
			// One list instance is passed to every handler, so the Missing* handlers can append to
			// it. It is replaced whenever a collecting error is reached in the loop, which drops
			// anything appended before that point.
			List<string> messageList = new List<string>();

			// An empty table returns before Configuration is touched, so no dialog is shown and
			// nothing is thrown.
			if (errorTable.Count == 0)
				return;

			// The configured order decides which error wins. For example, if WrongPlant is
			// configured before ExpiredTestDate and both are in the table, a WrongPlant exception
			// ends the call before ExpiredTestDate is handled. Errors in the table but not in this
			// array are ignored.
			ValidatingError[] configured = Configuration.Errors;

			HandleValidationErrorException result = null;

			string caption = GetCaption(container);

			foreach (ValidatingError error in configured)
			{
				// The list is rebuilt whether or not this error is itself in the table, and before
				// its handler runs, so that handler sees the messages of the errors it collects.
				if (Configuration.Collects(error))
				{
					messageList = CollectErrors(errorTable, error, container);
				}
				// Only errors present in the table get a handler call, and the table value's
				// ToString becomes the handler's message argument.
				if (errorTable.Contains(error))
				{
					try
					{
						// The method is found by name through reflection; if none matches,
						// GetMethod returns null and the resulting exception is logged and
						// reported as this error.
						result = (HandleValidationErrorException)GetType().GetMethod(methodPrefix + error, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, new object[] { container, errorTable[error].ToString(), caption, messageList });
					}
					catch (Exception e)
					{
						// A HandleValidationErrorException reaching this catch is passed on
						// unchanged. Any other exception is logged and turned into a plain
						// exception for the current error, which then stops the loop below.
						if (e is HandleValidationErrorException)
							throw e;

						log.Error("DefaultValidationErrorHandler - Handle", e);
						result = new HandleValidationErrorException(error);
					}
				
					// A non-null result is thrown at once, so later configured errors are not
					// handled. A null result means the handler settled the error, and the loop
					// goes on.
					if (result != null)
						throw result;
				}
			}
		}

		/// <summary>
		/// Implement GetCustom error if this function is overridden
		/// </summary>
		/// <param name="errorTable"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		protected virtual List<string> CollectErrors(Hashtable errorTable, ValidatingError error, IContainer container)
		{
			// Gathers one message per error that Configuration.GetCollected names for this error,
			// in that order, keeping only those present in the table.
			List<string> messages = new List<string>();
			
			ValidatingError[] errs = Configuration.GetCollected(error);
			
			foreach (ValidatingError err in errs)
			{
				if (errorTable.Contains(err))
				{
					// A null table value falls back to the error's own text, so every collected
					// error present in the table yields exactly one line.
					messages.Add((errorTable[err] != null) ? errorTable[err].ToString() : err.ToString());
				}
			}

			return messages;
		}

		#region HandleErrorMethods

		/// <summary>
		/// Each handler returns null to let Handle continue or an exception for Handle to throw.
		/// The simple ones show the message first through ShowAndReturnException.
		/// </summary>
		protected virtual HandleValidationErrorException HandleUnexpectedError(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.UnexpectedError);
		}

		protected virtual HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.ExpiredBestBeforeDate);
		}

		protected virtual HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
		{
			// If ALERT_UNDERRUN_MIN_SHELF_LIFE is active, a dialog is shown and the error blocks.
			// If the parameter is inactive but has a non-empty value, the message is shown only as
			// information and processing continues. An empty value shows nothing.
			if (session.User.ParameterActive("ALERT_UNDERRUN_MIN_SHELF_LIFE"))
				return ShowAndReturnException(message, caption, ValidatingError.UnderRunMinRemainingShelfLife);
			else
				if (!session.User.GetParameterValue("ALERT_UNDERRUN_MIN_SHELF_LIFE").Equals(string.Empty))
					BabelContext.Dialog.Show(message, caption);

			return null;
		}

		protected virtual HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
		{
			// Users without the AlertExpiredTestDate transaction pass silently. For the others,
			// ALERT_EXPIRED_TEST_DATE chooses between block, inform only or silent, as in the
			// shelf-life check.
			if (session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
			{
				if (session.User.ParameterActive("ALERT_EXPIRED_TEST_DATE"))
					return ShowAndReturnException(message, caption, ValidatingError.ExpiredTestDate);
				else
					if (!session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty))
						BabelContext.Dialog.Show(message, caption);
			}

			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingBatchNumber(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.MissingBatchNumber);
		}

		protected virtual HandleValidationErrorException HandleWrongContainerState(IContainer container, string message, string caption, List<string> messages)
		{
			// The right to change state is checked for the container's current fill state. Without
			// that right, or for a container that is not full and whose full product uses batch or
			// split valuation, the message is only shown and the error blocks.
			if (session.User.IsAllowedToChangeContainerState(container.IsFull))
			{
				if (container.IsFull || !container.FullProduct.IsBatchOrSplitValuation)
				{
					// With ALERT_CONTAINERSTATE active, the user is asked about the switch, with
					// the barcode, the current state text and the target state text filled into
					// the question. Otherwise the switch happens without asking.
					BabelDialogResult result = (session.User.ParameterActive("ALERT_CONTAINERSTATE")) 
						? BabelContext.Dialog.Show(string.Format(manager.GetString("QUESTION_WRONG_CONTAINERSTATE"), container.Barcode, container.IsFull ? manager.GetString("FULL") : manager.GetString("EMPTY"), container.IsFull ? manager.GetString("EMPTY") : manager.GetString("FULL")), caption, BabelMessageBoxButtons.YesNo)
						: BabelDialogResult.Yes;
				
					switch (result)
					{
						case BabelDialogResult.Yes:
							// Sets the opposite status. A failed save returns an exception without
							// showing another dialog.
							container.Status = container.IsFull ? AContainer.Empty : AContainer.Full;

							if (!session.UpdateContainer(container, true))
								return new HandleValidationErrorException(ValidatingError.WrongContainerState);

							return null;
						case BabelDialogResult.No:
						default:
							// A No, or any other dialog result, blocks without showing the message
							// again.
							return new HandleValidationErrorException(ValidatingError.WrongContainerState);
					}
				}
			}

			return ShowAndReturnException(message, caption, ValidatingError.WrongContainerState);
		}

		protected virtual HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.WrongStockType);
		}

		protected virtual HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.WrongStorageLocation);
		}

        protected virtual HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages)
		{
		    if (session.User.Credentials.IsValidTransaction(Transactions.CorrectContainerPlant))
		    {
                // In an Analysis transaction the user sees an error text instead of a question,
                // and correction follows only if that dialog returns Yes. In other transactions
                // ALERT_WRONG_PLANT decides between asking first and correcting at once.
                BabelDialogResult result = session.Transaction.Transaction.Equals(Transactions.Analysis) ?
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_WRONG_PLANT"), container.Plant))
                    : (session.User.ParameterActive("ALERT_WRONG_PLANT"))
                        ? BabelContext.Dialog.Show(string.Format(manager.GetString("QUESTION_WRONG_PLANT"), container.Plant, session.Plant.Werks), caption, BabelMessageBoxButtons.YesNo)
                        : BabelDialogResult.Yes;

				switch (result)
				{
					case BabelDialogResult.Yes:
						// Moves the container to the session plant and the user's company code.
						// The incomplete flag is cleared only after the save succeeds.
						container.Plant = session.Plant.Werks;
						container.CompanyCode = session.User.CompanyCode;

						if (!session.UpdateContainer(container))
							return new HandleValidationErrorException(ValidatingError.WrongPlant);

						container.CheckResult.IncompleteFlag = string.Empty;
						return null;
					case BabelDialogResult.No:
					default:
						return new HandleValidationErrorException(ValidatingError.WrongPlant);
				}
			}

			return ShowAndReturnException(message, caption, ValidatingError.WrongPlant);
		}

		protected virtual HandleValidationErrorException HandleBundledCylinderScanned(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.BundledCylinderScanned);
		}

		/// <summary>
		/// The Missing* and NoValid* handlers never block on their own. They append their message
		/// to the shared list for a later collecting handler and return null.
		/// </summary>
		protected virtual HandleValidationErrorException HandleMissingWorkingpressure(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingWeight(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingWatercapa(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingValvesernumber(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingTextoncyl(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingTestPressure(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingOrigincode(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingManufdate(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingManufcylnumber(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingManufId(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingManufbatch(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingCompletetare(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingCleandate(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingCertifnumber(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingActualtare(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingContainerNumb(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingNextImpdate(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

        protected virtual HandleValidationErrorException HandleMissingMaxCylQty(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.MissingAufnr);	
		}

		protected virtual HandleValidationErrorException HandleNoValidCustomerNumber(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleNoValidActualAmount(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleNoValidContentMaterial(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleNoValidFullMaterial(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleNoValidEmptyMaterial(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleWrongDateTimeFormat(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleTemporaryBarcodeScanned(IContainer container, string message, string caption, List<string> messages)
		{
			messages.Add(message);
			return null;
		}

		protected virtual HandleValidationErrorException HandleTemporaryContainerScanned(IContainer container, string message, string caption, List<string> messages)
		{
			// The container is auto-completed and its incomplete flag cleared before the dialog.
			// An exception is always returned, carrying the OK or Cancel choice.
			ContainerDataAutoCompletion.Complete(container);
			container.CheckResult.IncompleteFlag = string.Empty;
            return ShowAndReturnException(message, caption, ValidatingError.TemporaryContainerScanned, BabelMessageBoxButtons.OKCancel);
		}

		protected virtual HandleValidationErrorException HandleIncompleteClientData(IContainer container, string message, string caption, List<string> messages)
		{
			// With no collected messages there is nothing to show, and the error does not block.
			if (messages.Count == 0)
			{
				return null;
			}
			foreach (string infomessage in messages)
			{
				// Each collected message goes on its own line below the handler's message. For
				// example, messages A and B give "message\nA\nB".
				message += "\n" + infomessage;
			}
			return ShowAndReturnException(message, caption, ValidatingError.IncompleteClientData, BabelMessageBoxButtons.OKCancel);
		}

		protected virtual HandleValidationErrorException HandleIncompleteServerData(IContainer container, string message, string caption, List<string> messages)
		{
			// With ALERT_INCOMPLETE_SERVER_DATA inactive, the data is completed without asking.
			BabelDialogResult result = (session.User.ParameterActive("ALERT_INCOMPLETE_SERVER_DATA")) ? BabelContext.Dialog.Show(string.Format(manager.GetString("QUESTION_INCOMPLETE_SERVER_DATA_AUTO"), container.CompanyCode), caption, BabelMessageBoxButtons.YesNo): BabelDialogResult.Yes;

			switch (result)
			{
				case BabelDialogResult.Yes:
					// The completed data is saved first. A pallet's cylinder collection is cleared
					// only after a successful save, and the incomplete flag is cleared last.
					ContainerDataAutoCompletion.Complete(container);
					if (!session.UpdateContainer(container))
						return new HandleValidationErrorException(ValidatingError.IncompleteServerData);
					if (container is Pallet)
						((Pallet)container).Cylinder.Clear();
					container.CheckResult.IncompleteFlag = string.Empty;
					return null;
				case BabelDialogResult.No:
				default:
					return new HandleValidationErrorException(ValidatingError.IncompleteServerData);
			}
		}

		protected virtual HandleValidationErrorException HandleWrongContainerType(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.WrongContainerType);
		}
		
		protected virtual HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
		{
			// Only users with RemoveOfflineLock may lift the lock. Other users just see the
			// message and are blocked.
			if (session.User.Credentials.IsValidTransaction(Transactions.RemoveOfflineLock))
			{
				BabelDialogResult result = (session.User.ParameterActive("ALERT_OFFLINE_LOCK")) ? BabelContext.Dialog.Show(message + " " + manager.GetString("DIALOG_REMOVE_OFFLINE_LOCK"), caption, BabelMessageBoxButtons.YesNo) : BabelDialogResult.Yes;
				switch (result)
				{
					case BabelDialogResult.Yes:
						// All four lock fields are blanked before the save. The offline flag is
						// cleared only when the save succeeds.
						container.LockNumber = string.Empty;
						container.LockType = string.Empty;
						container.LockUser = string.Empty;
						container.LockUserType = string.Empty;

						//Reset status 5 to 1. Needed after forced remove_offline_lock
						if (container.StockType.Equals("5"))
							container.StockType = "1";

						if (!session.UpdateContainer(container))
							return new HandleValidationErrorException(ValidatingError.ContainerOffline);

						container.CheckResult.OfflineFlag = string.Empty;
						return null;
					case BabelDialogResult.No:
					default:
						return new HandleValidationErrorException(ValidatingError.ContainerOffline);
				}
			}

			return ShowAndReturnException(message, caption, ValidatingError.ContainerOffline);
		}

		protected virtual HandleValidationErrorException HandleWrongCompanyCode(IContainer container, string message, string caption, List<string> messages)
		{
			// With CrossBorderMovement, the container may be moved to the user's company code and
			// plant with storage location 0001. Without it, the incoming message is replaced by
			// ERROR_CBM_NOT_ALLOWED naming the container's company code.
			if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
			{
				BabelDialogResult result = (session.User.ParameterActive("ALERT_COMPANYCODE")) ? BabelContext.Dialog.Show(string.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode), caption, BabelMessageBoxButtons.YesNo) : BabelDialogResult.Yes;
				switch (result)
				{
					case BabelDialogResult.Yes:
						return CorrectContainerCompanyCode(container, "0001");
					case BabelDialogResult.No:
					default:
						return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
				}
			}

			return ShowAndReturnException(string.Format(manager.GetString("ERROR_CBM_NOT_ALLOWED"), container.CompanyCode), caption, ValidatingError.WrongCompanyCode);
		}

		protected virtual HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.ContainerPicked);
		}

		protected virtual HandleValidationErrorException HandleContainerMessageError(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.ContainerMessageError);
		}

		protected virtual HandleValidationErrorException HandleContainerMessageInfo(IContainer container, string message, string caption, List<string> messages)
		{
			BabelContext.Dialog.Show(message, caption);
			return null;

		}

		protected virtual HandleValidationErrorException HandleExistingManufDataCylinder(IContainer container, string message, string caption, List<string> messages)
		{
			// The user is always asked here; no parameter skips the question.
			BabelDialogResult result = BabelContext.Dialog.Show(message, caption, BabelMessageBoxButtons.YesNo);

			switch (result)
			{
				case BabelDialogResult.Yes:
					// The container is cast to Cylinder, so any other type throws here. Handle
					// then logs the exception and reports this error.
					Cylinder cylinder = (Cylinder)container;
					HandleValidationErrorException error;
					bool wasTemporary = false;
					// A TempContFlag of M marks the cylinder as temporary. It is first mapped onto
					// the session's existing cylinder by a MapContainer workflow, and an aborted
					// workflow ends the handler with an IncompleteClientData exception.
					if (cylinder.CheckResult.TempContFlag.Equals("M"))
					{
						wasTemporary = true;
						MapContainerOperation operation = new MapContainerOperation();
						MapContainer command = new MapContainer(operation, cylinder, session.ExistingManufDataCylinder);
						IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
						try
						{
							controller.Process(false);
						}
						catch (ActionAbortedException)
						{
							error = new HandleValidationErrorException(ValidatingError.IncompleteClientData, BabelDialogResult.OK);
							return error;
						}
					}
					// These five fields are blanked so that the copy loop below fills them from
					// the existing cylinder.
					cylinder.ErDat = string.Empty;
					cylinder.ErNam = string.Empty;
					cylinder.ErType = string.Empty;
					cylinder.Plant = string.Empty;
					cylinder.CompanyCode = string.Empty;

					PropertyInfo[] properties = cylinder.GetType().GetProperties();

					// A writable property is copied from the existing cylinder when its scanned
					// value is an empty string, a zero decimal, or a null of any other non-bool
					// type. A writable CheckResult is always copied. Non-empty strings, non-zero
					// decimals and all bools keep their scanned values.
					foreach (PropertyInfo property in properties)
					{
						if (property.CanWrite)
						{
							object value = property.GetValue(cylinder, null);
							if (value is string && value.Equals(string.Empty))
							{
								property.SetValue(cylinder, property.GetValue(session.ExistingManufDataCylinder, null), null);
							}
							if (value is decimal && (decimal)value == 0)
							{
								property.SetValue(cylinder, property.GetValue(session.ExistingManufDataCylinder, null), null);
							}
							else if (!(value is string || value is decimal || value is bool) && (property.GetValue(cylinder, null) == null || property.Name == "CheckResult"))
							{
								property.SetValue(cylinder, property.GetValue(session.ExistingManufDataCylinder, null), null);
							}

						}
					}

					cylinder.PropertyChanged = true;
					
					error = null;
					// A non-temporary cylinder gets its ids and status aligned and returns an
					// IncompleteClientData exception with OK, so Handle throws and stops. A
					// temporary cylinder takes the existing container id and the TEMP_BC_PREFIX
					// parameter as its barcode and returns null.
					if (!wasTemporary)
					{
						cylinder.CylinderData.CONTAINERID = cylinder.ContainerId;
						cylinder.Status = session.ExistingManufDataCylinder.Status;
						//default manuf cyl infos after workflow end
						error = new HandleValidationErrorException(ValidatingError.IncompleteClientData, BabelDialogResult.OK);

					}
					else
					{
						cylinder.ContainerData.CONTAINERID = cylinder.CylinderData.CONTAINERID = session.ExistingManufDataCylinder.ContainerId;
						cylinder.Barcode = session.User.GetParameterValue("TEMP_BC_PREFIX");
					}
					// The existing cylinder is read before the session reference is cleared. Every
					// outcome of the dialog clears that reference.
					cylinder.MappedFromExistingCylinderBarcode = session.ExistingManufDataCylinder.Barcode;
					session.ExistingManufDataCylinder = null;
					return error;

				case BabelDialogResult.No:
				default:
					session.ExistingManufDataCylinder = null;
					return new HandleValidationErrorException(ValidatingError.ExistingManufDataCylinder, BabelDialogResult.OK);
			}
		}

		protected virtual HandleValidationErrorException HandleContainerScrapped(IContainer container, string message, string caption, List<string> messages)
		{
			return ShowAndReturnException(message, caption, ValidatingError.ContainerScrapped);
		}

		protected virtual HandleValidationErrorException HandleOwnershipMismatch(IContainer container, string message, string caption, List<string> messages)
		{
			if (session.User.ParameterActive("ALERT_OWNERSHIP_MISMATCH"))
				return ShowAndReturnException(message, caption, ValidatingError.OwnershipMismatch, BabelMessageBoxButtons.OKCancel);
			else
				if (!session.User.GetParameterValue("ALERT_OWNERSHIP_MISMATCH").Equals(string.Empty))
					BabelContext.Dialog.Show(message, caption);

			return null;
		}

        protected virtual HandleValidationErrorException HandlePlantChangeWithoutAuth(IContainer container, string message, string caption, List<string> messages)
        {
            return ShowAndReturnException(message, caption, ValidatingError.PlantChangeWithoutAuth, BabelMessageBoxButtons.OK);
        }

		#endregion

		#region HelperMethods

		/// <summary>
		/// Shows the message with the default buttons and returns an exception carrying the
		/// message. It never returns null, so Handle always throws after it.
		/// </summary>
		protected HandleValidationErrorException ShowAndReturnException(string message, string caption, ValidatingError error)
		{
			BabelContext.Dialog.Show(message, caption);
			return new HandleValidationErrorException(error, message);
		}

		/// <summary>
		/// Shows the message with the given buttons and stores the pressed button in the returned
		/// exception, next to the message.
		/// </summary>
		protected HandleValidationErrorException ShowAndReturnException(string message, string caption, ValidatingError error, BabelMessageBoxButtons buttons)
		{
			return new HandleValidationErrorException(error, message, BabelContext.Dialog.Show(message, caption, buttons));
		}

		/// <summary>
		/// The caption is the CONTAINER resource text, a space and the barcode. It is built once
		/// per Handle call and shared by all handlers.
		/// </summary>
		private string GetCaption(IContainer container)
		{
			return string.Format(manager.GetString("CONTAINER") + " " + container.Barcode);
		}

		/// <summary>
		/// Moves the container to the user's company code and the session plant, with the given
		/// storage location and stock type 1, then saves. It returns null on success and a
		/// WrongCompanyCode exception on a failed save. A pallet's cylinder collection is cleared
		/// only after success.
		/// </summary>
		protected HandleValidationErrorException CorrectContainerCompanyCode(IContainer container, string storageLoc)
		{
			container.CompanyCode = session.User.CompanyCode;
			container.Plant = session.Plant.Werks;
			container.StorageLoc = storageLoc;
			container.StockType = "1";

			if (!session.UpdateContainer(container))
				return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);

			if (container is Pallet)
				((Pallet)container).Cylinder.Clear();
			return null;
		}

		#endregion
	}
}
