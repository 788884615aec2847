using System.Collections.Generic;


using Vallalor.Babel.BO;

namespace Vallalor.Babel.Process
{
    /// <summary>
    /// Containers listed for an extended test with the testables (services) to book on them; the
    /// added and removed containers are kept apart so the change can be sent later.
    /// </summary>
    public class ExtendedTesting
    {
        private List<ContainerListPosition> container = new List<ContainerListPosition>();
        private List<ContainerListPosition> addedContainer = new List<ContainerListPosition>();
        private List<ContainerListPosition> removedContainer = new List<ContainerListPosition>();
        private List<ITestable> testables = new List<ITestable>();

        public List<ContainerListPosition> Container
        {
            get { return container; }
        }

        public List<ITestable> Testables
        {
            get { return testables; }
        }

        public List<ContainerListPosition> AddedContainer
        {
            get { return addedContainer; }
        }

        public List<ContainerListPosition> RemovedContainer
        {
            get { return removedContainer; }
        }
    }
}
