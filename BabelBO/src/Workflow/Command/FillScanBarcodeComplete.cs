/*
 * Packages a list of IBatchable items with the operation that completes barcode-scan filling,
 * deferring the call until Execute. The list reference is kept, so items the caller adds before
 * Execute are included.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Command
{
	public class FillScanBarcodeComplete: ICommand
	{
		#region PrivateMemebers

		private FillScanBarcodeCompleteOperation operation;
		private List<IBatchable> container;
		#endregion // PrivateMemebers

		#region ConstructionDestruction

		public FillScanBarcodeComplete(FillScanBarcodeCompleteOperation operation
            , List<IBatchable> container)
		{
            this.operation = operation;
			this.container = container;
		}

		#endregion // ConstructionDestruction

		#region Methods

		public void Execute()
		{
            operation.Operate(container);
		}

		#endregion // Methods
	}
}
