/*
 * Command holding a FillScanBarcodeCompleteOperation and a list of batchable items, where Execute
 * passes the list as given at construction to Operate. The field named container holds the whole
 * list, not one container.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation;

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
