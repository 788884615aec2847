/*
 * Completes a sorting run through the session, optionally first replacing a pallet's cylinders
 * with a given list and saving the pallet. The session's CompleteSorting runs even when the pallet
 * step is skipped. Afterwards either the goods movement or the scanned deliverable is cleared, and
 * only then does a failed completion abort the action.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
	internal class CompleteSortingOperation
	{
		#region PrivateMemebers

		private BabelSession session = BabelSession.Instance;

		#endregion // PrivateMemebers

		#region Methods

        internal void Operate(IGoodsMovement goodsMovement, Pallet pallet , List<Cylinder> cylinders)
		{
            if (pallet != null && cylinders != null)
            {
                // Clearing first makes the given list the pallet's whole content rather than an
                // addition. A failed save throws before sorting is completed.
                pallet.Cylinder.Clear();
                foreach (Cylinder item in cylinders)
                {
                    pallet.Cylinder.Add(item);
                }
                if (!session.SaveContainer(pallet))
                {
                    throw new PalletisationFailedException();
                }
            }


            bool completed = session.CompleteSorting(goodsMovement);

            #region move to sorting session
            if (pallet != null && cylinders != null)
            {
                goodsMovement.Clear();
            }
            else
            {
                session.ScannedDeliverable = null;
            }
            #endregion // move to sorting session 

            if (!completed)
            {
                throw new ActionAbortedException();
            }

		}

		#endregion // Methods
	}
}
