/*
 * Four command classes keep an operation and its arguments in fields set by the constructor, and
 * Execute passes those same values to the operation's Operate method. The work runs only when
 * Execute is called, not at construction. One command can be built and handed on before anything
 * happens.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Each command holds an operation and its arguments until the workflow runs Execute.
	/// </summary>
	public class TestAddTestable : ICommand
	{
		private TestAddTestableOperation operation;
		private ExtendedTesting extendedTesting;
		private ITestable testable;
		/// <summary>
		/// No argument is checked here; a null operation fails only once Execute runs.
		/// </summary>
		public TestAddTestable( TestAddTestableOperation operation, ExtendedTesting extendedTesting, ITestable testable) 
		{
			this.operation = operation;
			this.extendedTesting = extendedTesting;
			this.testable = testable;
		}
		
		public void Execute() 
		{
			operation.Operate(extendedTesting, testable);
		}
	}
	
	public class MdmArrangeBundleOk : ICommand
	{
		private MdmArrangeBundleOkOperation operation;
		
		private Bundle bundle;
		
		private Cylinder cylinder;
		
		/// <summary>
		/// The constructor takes the cylinder before the bundle, and Execute keeps that order when
		/// it calls Operate.
		/// </summary>
		public MdmArrangeBundleOk(MdmArrangeBundleOkOperation operation, Cylinder cylinder, Bundle bundle)
		{
			this.operation = operation;
			this.bundle = bundle;
			this.cylinder = cylinder;			
		}

		public void Execute()
		{
			operation.Operate(cylinder, bundle);
		}
	}
	
	public class GetAvailabeBatchs : ICommand
	{
		private GetAvailabeBatchsOperation operation;
		private string material;
		
		public GetAvailabeBatchs(GetAvailabeBatchsOperation operation, string material)
		{
			this.operation = operation;
			this.material = material;
		}
		
		public void Execute()
		{
			// The material string is passed to Operate exactly as it was given.
			operation.Operate(material);
		}
	}
	
	public class CheckFillingAddContainer : ICommand
	{
		private CheckFillingAddContainerOperation operation;
		private IBatchable container;
		
		public CheckFillingAddContainer(CheckFillingAddContainerOperation operation, IBatchable container)
		{
			this.operation = operation;
            this.container = container;
        }
		
		public void Execute()
		{
            this.operation.Operate(container);
        }
    }
}
