using System;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
	using System.Collections.Generic;

	/// <summary>
	/// 	<para>Object for containing picked container</para>
	/// </summary>
	public class ContainerListItem : IItem
	{

        /// <summary>
        ///     Saves the Containers picked for this item
        /// </summary>
		private SortedList<string, IContainer> containers;

        /// <summary>
        ///     Stores the Matnr for this Item
        ///     This is useful, when doing an empty return
        ///     --> offline, there is no other way to retrieve the MatNr for the Customer Container, because
        ///     these Containers aren't stored in the offline-DB
        /// </summary>
        private string matnr;

        /// <summary>
        ///     Stores the ItemNumber that belongs to this MatNr
        /// </summary>
		private string itemNumber;


		/// <summary>
		/// 	<para>Constructor</para>
		/// </summary>
		public ContainerListItem()
		{
			// Defaults to item number "0" and an empty MatNr.
			this.Init("0", string.Empty);
		}

        public ContainerListItem(string itemNumber)
        {
            this.Init(itemNumber, string.Empty);
        }

        public ContainerListItem(string itemNumber, string matnr)
        {
            this.Init(itemNumber, matnr);
        }

        private void Init(string itemNumber, string matnr)
        {
            // Keyed by barcode, so containers stay in barcode order rather than picking order.
            // GetPickedContainer's index follows that order.
            this.containers = new SortedList<string, IContainer>();
            this.itemNumber = itemNumber;
            this.matnr = matnr;
        }

        public void Add(IContainer container)
		{
			// A barcode can be picked only once per item. A null barcode makes SortedList throw
			// ArgumentNullException.
			if (this.containers.ContainsKey(container.Barcode))
			{
				throw new ContainerAlreadyDeliveredException();
			}

			this.containers.Add(container.Barcode, container);
		}

		public void Remove(IContainer container)
		{
			// Removing a barcode that is not in the list does nothing.
			this.containers.Remove(container.Barcode);
		}

        /// <summary>
        /// Gets the number of containers already picked
        /// </summary>
		public int PickedContainerCount
		{
			get
			{
				return containers.Count;
			}
		}

		public decimal QuantityActual
		{
			get
			{
				// One unit per picked container.
				return containers.Count;
			}
			set 
            {
                // Not implemented. Throw away!
            }
		}

		public string ItemNumber
		{
			get
			{
				return this.itemNumber;
			}
			set 
            {
                // Not implemented. Throw away!
            }
		}

		public string MatNr
        {
            get
            {
                return this.matnr;
            }
            set
            {
                // Not implemented. Throw away!
            }
        }

		public IContainer GetPickedContainer(int index)
		{
			// An index at or past the count returns null; a negative index throws from SortedList.
			if (index >= containers.Count)
			{
				return null;
			}

			return containers[containers.Keys[index]];
		}

		public bool ContainerIsAlreadyPicked(IContainer container)
		{
			return this.containers.ContainsKey(container.Barcode);
		}
	}
}
