/*
 * Stores the arguments for one ContainerServicesAddServiceOperation call and replays them on
 * Execute, so the call can be handed on as a plain ICommand and run later.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	public class ContainerServicesAddService: ICommand
	{
        #region PrivateMemebers

        private ContainerServicesAddServiceOperation operation;
        private ContainerServices containerServices;
        private IService service;
        /// <summary>
        /// Passed through unchanged as the third Operate argument; this class never reads it
        /// itself.
        /// </summary>
        private bool askForRemoval;

        #endregion // PrivateMemebers

        #region ConstructionDestruction

        public ContainerServicesAddService(ContainerServicesAddServiceOperation operation, ContainerServices containerServices
			, IService service, bool askForRemoval)
		{
            this.operation = operation;
            this.containerServices = containerServices;
            this.service = service;
            this.askForRemoval = askForRemoval;
		}

		#endregion // ConstructionDestruction

		#region Methods

		public void Execute()
		{
            operation.Operate(containerServices, service, askForRemoval);
		}

		#endregion // Methods
	}
}
