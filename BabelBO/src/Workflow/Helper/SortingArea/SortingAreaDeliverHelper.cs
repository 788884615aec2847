/*
 * Books a sorting-area container onto a delivery and takes it off again. GetDelivery finds the
 * matching delivery, either the one named by an external return or one with the same ship-to
 * party, booking date, stock type and Spart. ProcessContainer creates a missing delivery or item,
 * and RemoveContainer drops the delivery once no item holds a container. On claim-type deliveries
 * an ice bin's content is also added, or reversed, as an untracked quantity.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;
using Vallalor.Babel.Util;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper.Delivering;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
	public class SortingAreaDeliverHelper : ASortingAreaHelper
	{
		/// <summary>
		/// Creates an instance of delivery helper
		/// </summary>
		/// <param name="container">The container to process</param>
		/// <param name="sortingArea">The sorting area</param>
		/// <param name="externalReturn">in case of external return, the external return object in order to transfer deliveryType</param>
		public SortingAreaDeliverHelper(ContainerListPosition container, Vallalor.Babel.Process.SortingArea sortingArea, ExternalReturn externalReturn) : base(container, sortingArea, externalReturn) 
		{
			type = ContainerListPositionType.Delivery;
		}

		public override void ProcessContainer() 
		{
			DeliveryItem deliveryItem = null;
			
			Delivery delivery = GetDelivery();
			if(delivery == null)
			{
				delivery = new Delivery();
				// The number joins a dot, the lock number, the booking date and the stock type;
				// the lock number also becomes the ship-to party that GetDelivery matches.
				delivery.Number =  "." + container.LockNumber + BookingDate + container.StockType;
				// Empties give return-empties when ALLOW_RETURN_EMPTIES is active and the Sdo type
				// otherwise; other statuses give consignment pickup for stock type "5" and claim
				// otherwise.
				delivery.DeliveryType = clp.Status == SelectionItemType.Empties ? session.User.ParameterActive("ALLOW_RETURN_EMPTIES") ? Delivery.LfArtReturnEmpties : Delivery.LfArtSdo : container.StockType.Equals("5") ? Delivery.LfArtConsignmentPickup : Delivery.LfArtClaim;
				// With DELIVER_ON_SPART_LEVEL, empties take the empty product's Spart and others
				// the full product's, as GetDelivery checks; otherwise the literal "99" is used.
				delivery.Spart = session.User.ParameterActive("DELIVER_ON_SPART_LEVEL") ? (clp.Status == SelectionItemType.Empties ? container.EmptyProduct.Spart : container.FullProduct.Spart) : "99";
				delivery.VStel = session.Plant.Werks;
				delivery.VtWeg = session.User.VtWeg;
				delivery.VkOrg = session.User.VkOrg;
				delivery.VkBur = session.User.VkBur;
				delivery.BuKrs = session.User.CompanyCode;
				delivery.UpdateFlag = "I";
				delivery.DeliveryDate = BookingDate;
				delivery.ShipToParty = container.LockNumber;
				if (delivery.IsClaim || delivery.IsConsignmentPickup)
				{
					// Only order reasons in the current UI language are offered; cancelling the
					// choice aborts before the delivery reaches the sorting area.
					List<IMultipleChoiceItem> possibilities = new List<IMultipleChoiceItem>();
					
					foreach (OrderReason orderReason in session.OrderReasons)
					{
						if (orderReason.Spras.Equals(BabelAppContext.BabelContext.Languages.GetSapConnector(BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName), StringComparison.OrdinalIgnoreCase))
						{
							possibilities.Add(orderReason);
						}
					}
					{
						IMultipleChoiceItem orderReason = BabelAppContext.BabelContext.MultipleChoiceDialog.Show(string.Empty, manager.GetString("ORDER_REASON"), possibilities, possibilities[0]);
						if (orderReason != null)
						{
							delivery.OrderReason = ((OrderReason)orderReason).Augru;
						}
						else
						{
							throw new ActionAbortedException();
						}
							
					}
				}
				sortingArea.AddDeliverable(delivery, clp.Status);
			}
			
			deliveryItem = GetDeliveryItem(delivery);
			
			{
				if (deliveryItem == null)
				{
					// A new item is a claim item for claim and consignment pickup deliveries and a
					// delivery item otherwise; its item code follows the same choice.
					DeliveryItemCreator creator = new DeliveryItemCreator(delivery, delivery.IsClaim || delivery.IsConsignmentPickup ? DeliveryItemType.Claim : DeliveryItemType.Delivery);
					creator.CreateDeliveryItem(container, delivery.IsClaim || delivery.IsConsignmentPickup ? "02" : "01");
					// The container is recorded as added only when the sorting area's status
					// equals this position's status.
					if (sortingArea.Status == clp.Status)
					{
						sortingArea.AddedContainer.Add(clp);
					}
				}
				else
				{
					try
					{
						deliveryItem.AddDeliveredContainer(container);
						if (sortingArea.Status == clp.Status)
						{
							sortingArea.AddedContainer.Add(clp);
						}
					}
					catch (ContainerAlreadyDeliveredException)
					{
						throw new ContainerAlreadyProcessedException();
					}
				}
				
				if (delivery.IsClaim || delivery.IsConsignmentPickup)
				{
					// An ice bin's content goes on the item with the same product number and
					// creates that item if needed.
					if (container is IceBin)
					{
						MassProduct massproduct = (container as IceBin).Content;
						deliveryItem = GetDeliveryItem(delivery, massproduct);
						if (deliveryItem == null)
						{
							DeliveryItemCreator creator = new DeliveryItemCreator(delivery, DeliveryItemType.Claim);
							creator.CreateDeliveryItem(massproduct, "02");
						}
						else
						{
							deliveryItem.AddDeliveredUntracked(massproduct);
						}
					}
				}
			}
		}

		public override void RemoveContainer() 
		{
			Delivery delivery = GetDelivery();
			if(delivery != null)
			{
				int count = 0;
				
				foreach(DeliveryItem deliveryItem in delivery.Items)
				{
					if (deliveryItem.ContainerIsAlreadyDelivered(container))
					{
						deliveryItem.RemoveDeliveredContainer(container);
						if (sortingArea.Status == clp.Status)
						{
							sortingArea.RemovedContainer.Add(clp);
						}
					}
					
					count += deliveryItem.DeliveredContainerCount;
				}
				
				// The count covers every item, so the delivery is removed only when no item holds
				// any container.
				if(count == 0)
				{
					sortingArea.RemoveDeliverable(delivery, clp.Status);
				} 
				else 
				{
					if (delivery.IsClaim || delivery.IsConsignmentPickup)
					{
						if (container is IceBin)
						{
							// Cloned before negating so the bin's own content keeps its quantity;
							// a quantity of 3 is posted as -3 to reverse the earlier addition.
							MassProduct massproduct = (MassProduct)(container as IceBin).Content.Clone();
							massproduct.Quantity *= (-1);
							DeliveringHelperFactory.GetInstance(DeliveryItemType.Claim, delivery, massproduct).AddUntracked();
						}
					}
				}
			}
		}

		public override bool IsAlreadyProcessed()
		{
			DeliveryItem deliveryItem = null;
			
			Delivery delivery = GetDelivery();
			if(delivery == null)
			{
				return false;
			}

			deliveryItem = GetDeliveryItem(delivery);
			return deliveryItem != null && deliveryItem.ContainerIsAlreadyDelivered(container);
		}
		
		protected Delivery GetDelivery()
		{
			List<IDeliverable> deliverables = sortingArea.GetDeliverables(clp.Status);
			
			// A return-empties or claim external return is tied to its delivery number: searched
			// among the sorting area's deliverables, else loaded and, if initial, flagged "U",
			// dated and registered.
			if (externalReturn != null)
			{
				if (externalReturn.DeliveryType.Equals(Delivery.LfArtReturnEmpties) || externalReturn.DeliveryType.Equals(Delivery.LfArtClaim))
				{
					if (deliverables != null)
					{
						foreach (IDeliverable deliverable in deliverables)
						{
							if (deliverable is Delivery)
							{
								Delivery otmDelivery = deliverable as Delivery;
								if (otmDelivery.Number.Equals(externalReturn.DeliveryNumber))
								{
									return otmDelivery;
								}
							}
						}
					}
					
					Delivery delivery = session.GetDelivery(externalReturn.DeliveryNumber, string.Empty, true);
					if (delivery != null && delivery.IsInitial)
					{
						delivery.UpdateFlag = "U";
                        delivery.DeliveryDate = externalReturn.DeliveryDate;
                        sortingArea.AddDeliverable(delivery, clp.Status);
						return delivery;
					}
				}
			}
			
			// Otherwise the first delivery whose ship-to party is the lock number and whose date
			// is the booking date wins. Consignment pickups accept only stock type "5". With
			// Spart-level delivery, Sdo and return-empties deliveries must match the empty
			// product's Spart, and claims and consignment pickups the full product's.
			if (deliverables != null)
			{
				foreach(IDeliverable deliverable in deliverables)
				{
					if (deliverable is Delivery)
					{
						Delivery delivery = deliverable as Delivery;
						if (delivery.ShipToParty.Equals(container.LockNumber) && delivery.DeliveryDate.Equals(BookingDate))
						{
							if ((delivery.IsConsignmentPickup && container.StockType.Equals("5")) || !delivery.IsConsignmentPickup)
							{
								if (!session.User.ParameterActive("DELIVER_ON_SPART_LEVEL") || 
									(delivery.IsSdo && delivery.Spart.Equals(container.EmptyProduct.Spart) ||
									(delivery.IsReturnEmpties &&  delivery.Spart.Equals(container.EmptyProduct.Spart)) ||
									(delivery.IsClaim &&  delivery.Spart.Equals(container.FullProduct.Spart)) ||
									(delivery.IsConsignmentPickup &&  delivery.Spart.Equals(container.FullProduct.Spart))))
								{
									return delivery;
								}
							}
						}
					}
				}
			}
			
			return null;
		}

		protected DeliveryItem GetDeliveryItem(Delivery delivery) 
		{
			foreach(DeliveryItem deliveryItem in delivery.Items)
			{
				// Claim items are keyed by the container's full material number and return items
				// by its empty one.
				if ((deliveryItem.IsClaim && deliveryItem.MatNr.Equals(container.MatNrFull)) || 
					(deliveryItem.IsReturn && deliveryItem.MatNr.Equals(container.MatNrEmpty)))
				{
					return deliveryItem;
				}
			}
			
			return null;
		}

		protected DeliveryItem GetDeliveryItem(Delivery delivery, MassProduct massproduct) 
		{
			foreach(DeliveryItem deliveryItem in delivery.Items)
			{
				if (deliveryItem.MatNr.Equals(massproduct.ProductNumber))
				{
					return deliveryItem;
				}
			}
			
			return null;
		}
	}
}
