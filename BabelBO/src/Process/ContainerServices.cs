/*
 * Collects, for one plant, the container positions and services chosen for a container-services
 * run, plus separate lists of containers added and removed. Ready2Process becomes true once at
 * least one container is in the list. Reset empties all four lists in place and keeps the plant.
 */
using System.Collections.Generic;


using Vallalor.Babel.BO;

namespace Vallalor.Babel.Process
{
    public class ContainerServices
    {
        private Plant plant;
        private string testDate = string.Empty;
        private List<ContainerListPosition> container = new List<ContainerListPosition>();
        public List<ContainerListPosition> addedContainer = new List<ContainerListPosition>();
        public List<ContainerListPosition> removedContainer = new List<ContainerListPosition>();
        private List<IService> services = new List<IService>();

        public ContainerServices(Plant plant)
        {
            this.plant = plant;
        }

        public List<ContainerListPosition> Container
        {
            get { return container; }
        }

        public List<IService> Services
        {
            get { return services; }
        }

        public bool Ready2Process
        {
            get { return (container.Count > 0); }
        }

        public List<ContainerListPosition> AddedContainer
        {
            get { return addedContainer; }
        }

        public List<ContainerListPosition> RemovedContainer
        {
            get { return removedContainer; }
        }

        /// <summary>
        /// Because the lists are cleared rather than replaced, references obtained earlier through
        /// Container, Services, AddedContainer or RemovedContainer see the empty lists.
        /// </summary>
        public void Reset()
        {
            container.Clear();
            services.Clear();
            addedContainer.Clear();
            removedContainer.Clear();
        }
    }
}
