/*
 * Runs the shared container-handling steps for scan actions. ErrorsHandled passes validation
 * errors to a handler chosen for the reference and transaction. If the handler throws, it reacts
 * to the error kind: it sends the container to master data maintenance (GotoMDM or SearchMDM) or
 * unlocks it in the session. GotoMDM and SearchMDM store the container and its type in the
 * session, navigate, and then throw GotoMdmException. HandleNoContainerFound and SetScanner cover
 * barcodes with no container, either navigating or re-arming the scanner so BarcodeScanned is
 * called on the next scan.
 */
using System;
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Validating;
using System.Collections;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility;

namespace Vallalor.Babel.Action {
  public abstract class AContainerAction : AbstractAction, IContainerAction {
    private IScanner scanner;

    protected abstract void BarcodeScanned(string barcode);

    /// <summary>
    /// Returns true when the handler finishes without a HandleValidationErrorException, and false
    /// after reacting to one. A GotoMdmException thrown from GotoMDM or SearchMDM inside the catch
    /// block is not caught by this try, so it leaves the method instead of returning false.
    /// </summary>
    public bool ErrorsHandled(object reference, Hashtable errors, Transactions transaction, IContainer container) {

      IValidationErrorHandler handler = ErrorHandlerFactory.GetHandler(reference, transaction);
      try {
        handler.Handle(container, errors);
      }
      catch (HandleValidationErrorException ex) {
        switch (ex.Error) {
          case ValidatingError.IncompleteClientData:
          case ValidatingError.OwnershipMismatch:
            // Moving to master data maintenance needs both an OK answer in the dialog and the
            // maintenance right. Otherwise the container is unlocked only if it has a non-empty
            // ContainerId.
            if (ex.DialogResult.Equals(BabelDialogResult.OK) && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
              this.GotoMDM(container);
            else if(!container.ContainerId.Equals(string.Empty))
              session.UnlockContainer(container);
            break;
          case ValidatingError.TemporaryContainerScanned:
            if (ex.DialogResult.Equals(BabelDialogResult.OK) && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)) {
              // The navigator mark is set before SearchMDM, which throws and so ends this branch.
              BabelContext.Navigator.SetMark();
              this.SearchMDM(container);
            }
            else if (!container.ContainerId.Equals(string.Empty))
              session.UnlockContainer(container);
            break;
          case ValidatingError.ExpiredTestDate:
            // An expired test date leads to maintenance only during Filling, with the
            // FILLING_CORRECT_TEST_DATE parameter active and the maintenance right. Unlike the
            // cases above, the fallback unlocks without checking ContainerId.
            if (session.Transaction.Transaction == Transactions.Filling 
              && session.User.ParameterActive("FILLING_CORRECT_TEST_DATE")
              && session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance))
                this.GotoMDM(container);
            else
              session.UnlockContainer(container);
            break;
          case ValidatingError.ContainerScrapped:
            session.UnlockContainer(container);
            break;
          // This error kind makes no unlock call.
          case ValidatingError.ExistingManufDataCylinder:
            break;
          default:
            session.UnlockContainer(container);
            break;
        }
        return false;
      }
      return true;
    }

    /// <summary>
    /// The session's barcode, selected type and scanned container are set before navigating, so the
    /// target view can read them. If the container matches none of the five types, only the barcode
    /// is set and nothing is navigated.
    /// </summary>
    protected void GotoMDM(IContainer container) {
      session.Barcode = container.Barcode;
      if (container is Bundle) {
        session.SelectedContainerType = ContainerType.Bundle;
        session.ScannedBundle = container as Bundle;
        Navigate("mdmInputBundleDataView");
      }
      else if (container is Cylinder) {
        session.SelectedContainerType = ContainerType.Cylinder;
        session.ScannedCylinder = container as Cylinder;
        Navigate("mdmInputCylinderDataView");
      }
      else if (container is IceBin) {
        session.SelectedContainerType = ContainerType.IceBin;
        session.ScannedIceBin = container as IceBin;
        Navigate("mdmInputIcebinDataView");
      }
      else if (container is Pallet) {
        session.SelectedContainerType = ContainerType.Pallet;
        session.ScannedPallet = container as Pallet;
        Navigate("mdmInputPalletDataView");
      }
      else if (container is GenericContainer) {
        session.SelectedContainerType = ContainerType.Generic;
        session.ScannedGenericContainer = container as GenericContainer;
        Navigate("mdmInputGenericDataView");
      }
      // Reached on every path, including when no type matched.
      throw new GotoMdmException();
    }

    /// <summary>
    /// If no type matches, SelectedContainerType keeps its earlier value, but the container is
    /// still stored as the scanned temporary container.
    /// </summary>
    protected void SearchMDM(IContainer container) {
      if (container is Bundle)
        session.SelectedContainerType = ContainerType.Bundle;
      else if (container is Cylinder)
        session.SelectedContainerType = ContainerType.Cylinder;
      else if (container is IceBin)
        session.SelectedContainerType = ContainerType.IceBin;
      else if (container is Pallet)
        session.SelectedContainerType = ContainerType.Pallet;
      else if (container is GenericContainer)
        session.SelectedContainerType = ContainerType.Generic;
      session.ScannedTemporaryContainer = container;
      Navigate("mdmDecideSearchOrMdmView");
      throw new GotoMdmException();
    }

    /// <summary>
    /// With the maintenance right, this returns true after navigating. The type-selection view
    /// (with a navigator mark) is used when no type is selected yet; otherwise the
    /// search-or-maintenance view is used. Without the right, it shows the barcode in an error
    /// message, re-enables the scanner and returns false.
    /// </summary>
    public virtual bool HandleNoContainerFound(string barcode) {
      if (session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance)) {
        if (session.SelectedContainerType.Equals(ContainerType.None)) {
          BabelContext.Navigator.SetMark();
          Navigate("mdmSelectContainerTypeView");
        }
        else
          Navigate("mdmDecideSearchOrMdmView");
        return true;
      }	
      else {
        BabelContext.Dialog.Show(string.Format(manager.GetString("OFFLINE_ERROR_NO_CONTAINER_FOR_BARCODE"), barcode), string.Empty, BabelMessageBoxButtons.OK);
        this.SetScanner(true);
        return false;
      }
    }

    /// <summary>
    /// The scanner is read from the context on each call, and its scan callback is rebound to this
    /// action's BarcodeScanned before it is enabled or disabled.
    /// </summary>
    protected void SetScanner(bool enabled) {
      scanner = BabelContext.Scanner;
      scanner.SetOnScan(new Vallalor.Babel.Interface.OnScan(this.BarcodeScanned));
      scanner.Enable(enabled);
    }

    /// <summary>
    /// Each flag is checked on its own: only the value "X" becomes "M", and any other value is left
    /// as is.
    /// </summary>
    protected void ResetTempBCFlag(IContainer container) {
      if (container.CheckResult.TempBarcodeFlag.Equals("X"))
        container.CheckResult.TempBarcodeFlag = "M";
      if (container.CheckResult.TempContFlag.Equals("X"))
        container.CheckResult.TempContFlag = "M";
    }

    /// <summary>
    /// A container with an empty ContainerId can always have its product edited. Otherwise the
    /// MdmChangeMaterial right decides.
    /// </summary>
    protected bool CanEditProduct(IContainer container) {
      if (container.ContainerId.Equals(string.Empty))
        return true;
      
      return this.session.User.Credentials.IsValidTransaction(Transactions.MdmChangeMaterial);
    }
  }
}
