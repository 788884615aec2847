/*
 * Base class for pickable items that keeps the containers picked for the item in a list and
 * rejects a container that is already in it. Its identifier comes from a private object created
 * for each instance. Equality and hashing inherited from APersistentObject therefore rest on that
 * object's hash code rather than on any item data.
 */
using System.Collections.Generic;

using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO {
    public abstract class AItem : APersistentObject, IPickable {
        private object hashCodeObject = new object();
        protected List<IContainer> pickedContainer = new List<IContainer>();

        #region Properties
        /// <summary>
        /// Returns the list itself, so changes made through it bypass the duplicate check in
        /// AddPickedContainer.
        /// </summary>
        public List<IContainer> PickedContainer {
            get { return pickedContainer; }
        }

        #endregion

        public int PickedContainerCount {
            get { return PickedContainer.Count; }
        }

        #region Methods
        public virtual void AddPickedContainer(IContainer container) {
            // What counts as a duplicate is decided by ContainerIsAlreadyPicked, which subclasses
            // may override.
            if (ContainerIsAlreadyPicked(container)){
                throw new ContainerAlreadyPickedException();
            }
            pickedContainer.Add(container);
        }

		public virtual void RemovePickedContainer(IContainer container){
			pickedContainer.Remove(container);
		}

        /// <summary>
        /// The index must not be negative; an index at or past the count gives null instead of an
        /// exception.
        /// </summary>
        public IContainer GetPickedContainer(int index) {
            if (pickedContainer.Count > index) {
                return pickedContainer[index];
            }
            return null;
        }

        public List<IContainer> GetPickedContainer(string matNr) {
            List<IContainer> result = new List<IContainer>();

            foreach(IContainer c in pickedContainer) {
                // Each container is matched on its full or empty material number, depending on its
                // current IsFull state; matNr must not be null.
                if (matNr.Equals(c.IsFull ? c.MatNrFull : c.MatNrEmpty)) {
                    result.Add(c);
                }
            }
            return result;

        }

        public virtual void ClearPickedItems() {
            pickedContainer.Clear();
        }

		public virtual bool ContainerIsAlreadyPicked(IContainer container) {
			return PickedContainer.Contains(container);
		}

		public override object GetIdentifier() {
			return hashCodeObject.GetHashCode();
		}
		#endregion
    }
}
