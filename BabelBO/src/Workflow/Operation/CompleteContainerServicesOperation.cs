using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Provides the handling of Container Services. (Completes of adding new services)
    /// </summary>
    internal class CompleteContainerServicesOperation
    {
        #region Attributes

        /// <summary>
        /// Member for access to session.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        #endregion Attributes


        #region Methods


        /// <summary>
        /// Calls to commit the used own themselves service.
        /// </summary>
        public void Operate(ContainerServices containerServices, bool updateEntries)
        {
            // A false result becomes ActionAbortedException so the workflow stops.
            if (!this.session.CompleteContainerServices(containerServices, updateEntries))
            {
                throw new Exceptions.ActionAbortedException();
            }
        }
        #endregion Methods


    }
}
