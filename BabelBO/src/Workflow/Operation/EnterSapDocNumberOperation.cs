/*
 * Resolves a typed document number to a shipment, or failing that a delivery, and stores it as the
 * session's scanned deliverable only if it passes the checks. A loaded or already updated
 * document, or a delivery whose VStel differs from the session plant, shows an error dialog and
 * leaves the scanned deliverable untouched; an unknown number stores null.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Operation
{
	public class EnterSapDocNumberOperation
	{
		private BabelSession session = BabelSession.Instance;
		
		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

		public void Operate( string sapDocNumber )
		{
			IDeliverable deliverable = session.GetShipment( sapDocNumber, string.Empty, true );
			if( deliverable == null )
			{
				deliverable = session.GetDelivery( sapDocNumber, string.Empty, false );
			}
			
			if( deliverable != null )
			{
				if( deliverable is Shipment )
				{
					if(!IsFittingStatus(deliverable))
					{
						return;
					}
					
					// Every delivery of a shipment must pass; the first one that fails stops the
					// loop, so only one dialog is shown.
					foreach( Delivery delivery in ((Shipment)deliverable).Deliveries )
					{
						if(!IsFittingStatus(delivery) || !IsFittingVstel(delivery))
						{
							return;
						}
					}
				} 
				else if (deliverable is Delivery && !(IsFittingStatus(deliverable) && IsFittingVstel((Delivery)deliverable)))
				{
					return;
				}

			}
			
			session.ScannedDeliverable = deliverable;
		}
		
		
		private bool IsFittingVstel(Delivery delivery)
		{
			if (!delivery.VStel.Equals(session.Plant.Werks))
			{
				BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_DELIVERY_WRONG_PLANT_PICKING"), delivery.Number, delivery.VStel));
				return false;
			}
			
			return true;
		}
		
		private bool IsFittingStatus(IDeliverable deliverable)
		{
			// Loaded is checked before updated, so a document that is both reports only the loaded
			// error.
			if (deliverable.IsLoaded)
			{
				BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString((deliverable is Shipment) ? "ERROR_SHIPMENT_LOADED" : "ERROR_DELIVERY_LOADED"), deliverable.Number));
				return false;
			}
			
			if (deliverable.IsUpdated)
			{
				BabelAppContext.BabelContext.Dialog.Show(String.Format(manager.GetString("ERROR_DELIVERY_ALREADY_PROCESSED"), deliverable.Number));
				return false;
			}
			
			return true;
		}
	}
}
