/*
 * Keeps the containers of a filling run in one LimsFilling with a single product. It offers copies
 * of the container list, a cylinder view, list positions, and lookup by barcode or id. Containers
 * come in through AddContainer and leave through RemoveContainer.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Process
{
    public class LimsFillBatch
    {
        private BabelSession session = BabelSession.Instance;

        private LimsFilling filling = new LimsFilling();

        public LimsFilling Filling
        {
            get { return filling; }
        }

        public List<IBatchable> Container
        {
            get
            {
                // A new list is built on every read, so changes to it do not reach the filling.
                List<IBatchable> containers = new List<IBatchable>();
                containers.AddRange(filling.Container);
                return containers;
            }
        }

        public List<IBatchable> Cylinder
        {
            get
            {
                List<IBatchable> cylinders = new List<IBatchable>();
                // When the product's container type is Cylinder, every container counts as a
                // cylinder; otherwise the list is empty. CountCylinder builds this list just to
                // count it.
                if(filling.Product.TypeOfContainer.Equals(ContainerType.Cylinder))
                    cylinders.AddRange(filling.Container);
                return cylinders;
            }
        }

        public int CountCylinder()
        {
            return Cylinder.Count;
        }

        public List<ContainerListPosition> ContainerListPositions
        {
            get
            {
                List<ContainerListPosition> listPositions = new List<ContainerListPosition>();
                // Unlike FillBatch, this keeps palletized cylinders in the list.
                foreach (IBatchable container in filling.Container)
                {
                    listPositions.Add(new ContainerListPosition(container as IContainer, filling.Product));
                }
                return listPositions;
            }
        }

        private void ClearFillings()
        {
            filling = new LimsFilling();
        }

        public void AddContainer(IBatchable container)
        {
            // Adds with no duplicate check; ContainerAlreadyScanned can find an existing match by
            // id or barcode first.
            filling.Container.Add(container);
        }

        public void RemoveContainer(IContainer container)
        {
            foreach (IBatchable currentContainer in filling.Container)
            {
                // Removes the first match by barcode or id; returning right after Remove keeps the
                // loop from running over the changed list.
                if (currentContainer.Barcode.Equals(container.Barcode) || currentContainer.ContainerId.Equals(container.ContainerId))
                {
                    filling.Container.Remove(currentContainer);
                    return;
                }
            }
        }

        public bool ContainerAlreadyScanned(IContainer container)
        {
            foreach (IBatchable currentContainer in filling.Container)
            {
                if (currentContainer.ContainerId.Equals(container.ContainerId) || currentContainer.Barcode.Equals(container.Barcode))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
