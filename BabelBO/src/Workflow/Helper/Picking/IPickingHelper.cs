/*
 * Picking checks layered on IHelper; ShowAlreadyPickedDialog is the only dialog here that returns
 * a BabelDialogResult, and both state checks take the container status as a string.
 */
using System;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
  public interface IPickingHelper : IHelper
  {
    #region methods
    Boolean ContainerIsAlreadyPicked();
    void RemovePickedContainer();
    void UnlockContainer();
    BabelDialogResult ShowAlreadyPickedDialog();
    void CheckPalletisedContainerState(String status);
    void CheckContainerState(String status);
    Boolean IsCorrectContainerType();
    Boolean IsCorrectDivision();
    Boolean IsCorrectCustomer();
    #endregion
  }
}
