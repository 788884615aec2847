/*
 * Tracks ordered versus actually loaded quantities per material and decides which scanned
 * containers fit the order. Items maps a key to a QuantityCacheItem: Add(DeliveryItem) raises its
 * Ordered count, while Collect, Add(IContainer) and Remove change its Actual count. Needs then
 * works through a batch of containers, using the same keys. It sorts each container into an
 * existing entry or into extraload, recording every touched entry in changedItems. Because
 * changedItems holds the same objects as Items, ResetAssignment must run before each new batch to
 * clear the previous assignment.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.Session;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO.Util
{
	public class ItemCollection : ICloneable
	{
		/// <summary>
		/// Key is a material number, or a composite "material#order#position" string for
		/// configurable products; value is a QuantityCacheItem.
		/// </summary>
		private Hashtable items					= new Hashtable();
		/// <summary>
		/// Entries touched by the current Assign pass, including entries created only for
		/// containers that match no ordered item.
		/// </summary>
		private Hashtable changedItems			= new Hashtable();
        private BabelSession session            = BabelSession.Instance;

		public Hashtable Items
		{
			get{ return items; }
			set {items = value;}
		}

		public Hashtable ChangedItems
		{
			get{ return changedItems; }
		}

		public void Add(DeliveryItem item)
		{
			// Quantities for lines with the same key accumulate into one entry instead of adding
			// duplicates.
			object key = GetKey(item);

			if (items.ContainsKey(key))
				(items[key] as QuantityCacheItem).Ordered += item.QuantityOrdered;
            else items.Add(key, new QuantityCacheItem(item));
		}

		/// <summary>
		/// Must yield the same key as GetKey(IContainer) for the matching container, or ordered and
		/// actual counts land on different entries.
		/// </summary>
		private object GetKey(DeliveryItem item)
		{
			if (item.Product.IsConfigurable  && item.Status.Equals("02") && this.session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
				return (item.MatNr + "#" + item.VgBel + "#" + item.VgPos);
			
			return (item.MatNr);
		}

		/// <summary>
		/// A full configurable container gets a per-order key only when the user parameter is
		/// active; otherwise the key is the empty or full material number, depending on IsFull.
		/// </summary>
		private object GetKey(IContainer container)
		{
			if (container.IsFull && container.FullProduct.IsConfigurable && this.session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF"))
				return (container.MatNrFull + "#" + container.AufNr + "#" + container.PosNr);
			
			if (!container.IsFull)
				return (container.MatNrEmpty);
			
			return (container.MatNrFull);
		}

		public void Collect(string matNr, string status, decimal quantity, string stockType, string storageLocation)
		{
			// First sight of a material creates an entry with Actual 0 from the session's product
			// data, so the shared add below covers both new and existing entries.
			if (!items.ContainsKey(matNr))
			{
				Product product = session.GetProduct(matNr);

                items.Add(matNr, new QuantityCacheItem(matNr, status, 0,
                  product.GetProductDescription().Description, product.SalesUnit, product.Volum.ToString(),
                  product.VolEh, product.IsCustomerOwned, stockType, storageLocation, product.ContainerType, product.IsContainerProduct));
			}
			(items[matNr] as QuantityCacheItem).Actual += quantity;
		}

		public void Remove(IContainer container)
		{
			object key = GetKey(container);

			if (items.ContainsKey(key))
			{
				QuantityCacheItem quantityItem = items[key] as QuantityCacheItem;
				quantityItem.Actual--;

				// An entry is dropped only once it has neither ordered nor actual quantity left; a
				// missing key makes Remove a no-op.
				if ((items[key] as QuantityCacheItem).Ordered == 0 && (items[key] as QuantityCacheItem).Actual == 0)
					items.Remove(key);						   
			}
		}

		public void Add(IContainer container)
		{
			object key = GetKey(container);
			if (!items.ContainsKey(key))
			{
                Product product = container.IsFull ? container.FullProduct : container.EmptyProduct;

                items.Add(key, new QuantityCacheItem(key.ToString(), container.Status, 0,
                    product.GetProductDescription().Description, product.SalesUnit, product.Volum.ToString(), 
                    product.VolEh, product.IsCustomerOwned, container.StockType, container.StorageLoc, product.ContainerType, product.IsContainerProduct));
			}
            // Each container counts as one unit of Actual, whatever the product's sales unit.
            QuantityCacheItem item = items[key] as QuantityCacheItem;
            item.Actual++;
		}

        internal bool Needs(List<IContainer> affectedContainers, List<IContainer> extraload)
		{
			ResetAssignment();

			bool result = true;

			foreach(IContainer container in affectedContainers )
			{
				// Full configurable containers always go to extraload without calling Assign; any
				// container that Assign rejects also goes there and makes the result false.
				if (!(container.IsFull && container.FullProduct.IsConfigurable) && Assign(container))
					continue;

				result = false;

				extraload.Add(container);
			}

			return result;
		}

		internal void ResetAssignment()
		{
			// Clearing Container on these shared objects also clears the lists held by the same
			// entries in Items.
			foreach (DictionaryEntry de in changedItems)
			{
				QuantityCacheItem item = de.Value as QuantityCacheItem;
				item.Container.Clear();
				item.Additional = 0;
			}

			changedItems.Clear();
		}

		private bool Assign(IContainer container)
		{
			bool result = true;
			object key = GetKey(container);
			QuantityCacheItem quantityItem = null;

			if (!items.ContainsKey(key) && !changedItems.ContainsKey(key))
			{
				quantityItem = new QuantityCacheItem(container);
				changedItems.Add(key, quantityItem);
				
				result = false;
			}
			else
			{
				quantityItem = items[key] as QuantityCacheItem;

				if (quantityItem == null)
				{
					quantityItem = changedItems[key] as QuantityCacheItem;
					result = false;
				}
				else
				{
					// Count is taken before this container is added, e.g. Ordered 5, Actual 3, one
					// assigned: 5 > 4 accepts it, and the next one fails 5 > 5.
					result = (quantityItem.Ordered > (quantityItem.Actual + quantityItem.Container.Count));
				}
			}

			quantityItem.Container.Add(container);

			if (!changedItems.ContainsKey(key))
				changedItems.Add(key, quantityItem);			
			
			return (result);

		}

		public void ResetCollection()
		{
			// Keys are collected first because removing from a Hashtable while enumerating it
			// throws InvalidOperationException.
			Hashtable delList = new Hashtable();

			foreach (DictionaryEntry de in Items)
			{
				QuantityCacheItem item = de.Value as QuantityCacheItem;
				item.Container.Clear();
				item.Actual = 0;
				if (item.Ordered == 0) delList.Add(de.Key, de.Value);
			}

			foreach (DictionaryEntry de in delList)
				Items.Remove(de.Key);
		}

        /// <summary>
        /// Hashtable.Clone is shallow, so the clone shares its QuantityCacheItem objects with this
        /// instance.
        /// </summary>
        public object Clone()
        {
            return new ItemCollection()
            {
                items = this.items.Clone() as Hashtable,
                changedItems = this.changedItems.Clone() as Hashtable
            };
        }
	}
}
