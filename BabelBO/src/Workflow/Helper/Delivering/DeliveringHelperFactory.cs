/*
 * Maps a delivery item type to the helper that validates containers for it. Component and
 * DeliverReturnsPo both get the component helper, and any type without a case yields null, so
 * callers must check the result. Untracked items always get the untracked helper, whatever their
 * type.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Workflow.Helper.Delivering
{
  public class DeliveringHelperFactory
  {
    public static IDeliveringHelper GetInstance(DeliveryItemType deliveryItemType, Delivery delivery, IContainer container)
    {

      switch (deliveryItemType)
      {
        case DeliveryItemType.Claim:
          return new DeliveringClaimHelper(delivery, container);

        case DeliveryItemType.AnyDeliver:
          return new DeliveringDeliverHelper(delivery, container);

        case DeliveryItemType.AnyReturn:
          return new DeliveringReturnHelper(delivery, container);

        case DeliveryItemType.Component:
          return new DeliveringComponentHelper(delivery, container);

        case DeliveryItemType.DeliverReturnsPo:
          return new DeliveringComponentHelper(delivery, container);

        case DeliveryItemType.Stock:
          return new DeliveringStockHelper(delivery, container);
      }

      return null;
    }



    public static IUntrackedHelper GetInstance(DeliveryItemType deliveryItemType, Delivery delivery, IUntracked untracked)
    {
      return new DeliveringUntrackedHelper(deliveryItemType, delivery, untracked);
    }
  }
}
