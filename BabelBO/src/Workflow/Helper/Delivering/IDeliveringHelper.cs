/*
 * Delivery checks layered on IHelper: Boolean tests for delivery state, division, customer and
 * transaction type, plus matching dialogs. Only ShowAlreadyDeliveredDialog returns a
 * BabelDialogResult, so it is the one dialog where the caller can branch on the operator's answer.
 */
using System;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
	public interface IDeliveringHelper : IHelper
	{
		#region methods
		Boolean ContainerIsAlreadyDelivered();
        Boolean ContainerIsAlreadyProcessed();
        void RemoveDeliveredContainer();
        void ShowAlreadyProcessedDialog();
        Boolean IsForTransaction();
        Boolean IsForDelivery();
        Boolean IsCorrectDivision();
        Boolean IsCorrectCustomer();
        void UnlockContainer();
        BabelDialogResult ShowAlreadyDeliveredDialog();
        void ShowNotForDeliverDialog();
		void ShowNotForReturnDialog();
		void ShowNotForClaimDialog();
        void ShowNotForTransactionDialog();
		void ShowNotForDeliveryDialog();
		#endregion

		#region properties
		DeliveryItemType DeliveryItemType { get;}
		#endregion
	}
}
