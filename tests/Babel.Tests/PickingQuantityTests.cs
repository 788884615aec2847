using System.Linq;
using Vallalor.Babel.BO;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Quantities of untracked (mass) products as the picking and loading jobs book them.
	/// </summary>
	[Collection( "core" )]
	public class PickingQuantityTests
	{
		public PickingQuantityTests( CoreHost host )
		{
		}

		private static readonly Product gas = new Product { ProductNumber = "GAS1", BuKrs = "1000" };

		private static MassProduct Picked( string batch, decimal quantity )
		{
			return new MassProduct( gas, batch ) { Quantity = quantity };
		}

		[Fact]
		public void ADeliveryItemCorrectionCannotTakeBackMoreThanWasPicked()
		{
			DeliveryItem item = new DeliveryItem { MatNr = "GAS1", ItemType = "TAN" };
			item.AddPickedUntracked( Picked( "B1", 3 ) );
			item.AddPickedUntracked( Picked( "B2", 2 ) );
			item.AddPickedUntracked( Picked( "B2", 1 ) );
			Assert.Equal( 6, item.QuantityActual );

			// taking back 5 of batch B1 takes back the 3 picked and drops the entry
			item.AddPickedUntracked( Picked( "B1", -5 ) );
			// a correction of a batch that was never picked changes nothing
			item.AddPickedUntracked( Picked( "B3", -1 ) );

			IUntracked left = Assert.Single( item.Untracked );
			Assert.Equal( "B2", left.BatchNumber );
			Assert.Equal( 3, left.Quantity );
			Assert.Equal( 3, item.QuantityActual );
		}

		[Fact]
		public void ATourAddsUpPicksPerProductAndBatchAndCountsOnlyWhatItsDeliveriesHaveNotDelivered()
		{
			Shipment tour = new Shipment { Number = "T1" };
			Delivery delivery = new Delivery();
			DeliveryItem item = new DeliveryItem { MatNr = "GAS1", ItemType = "TAN" };
			item.Untracked.Add( new MassProduct( gas, "B1" ) { QuantityDelivered = 4 } );
			delivery.Items.Add( item );
			tour.Deliveries.Add( delivery );

			MassProduct first = Picked( "B1", 5 );
			tour.AddPickedUntracked( first );
			tour.AddPickedUntracked( Picked( "B1", -2 ) );
			tour.AddPickedUntracked( Picked( "B2", 7 ) );

			Assert.Equal( new[] { "B1", "B2" }, tour.PickedUntracked.Select( u => u.BatchNumber ).ToArray() );
			Assert.Equal( "T1", first.PickingNumber );
			Assert.Equal( 3, tour.PickedUntrackedQty( first ) );
			// 3 picked of B1, 4 already delivered: nothing is left to deliver
			Assert.Equal( 0, tour.UndeliveredPickedUntrackedQty( first ) );
			Assert.Equal( 7, tour.UndeliveredPickedUntrackedQty( Picked( "B2", 1 ) ) );
		}
	}
}
