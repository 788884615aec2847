/*
 * Checks and converts a shipment's start data, then writes it onto the shipment and persists it.
 * Every failed check throws ArgumentException. Format errors, a non-positive distance and an empty
 * unit show a dialog first, while a null shipment or an empty date or time throw without one. The
 * shipment is changed only after all checks pass.
 */
using System;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Persistence;


namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// setstartPerformanceDataOp
	/// </summary>
	public class SetStartPerformanceDataOperation
	{

		private Interface.IBabelResourceManager manager = BabelContext.BabelResourceManager;

		/// <summary>
		/// Sets the start performance data.
		/// </summary>
		/// <param name="shipment">Shipment object</param>
		/// <param name="date">start date</param>
		/// <param name="time">start time</param>
		/// <param name="distance">mileage</param>
		/// <param name="distanceUnit">distanceUnit</param>
		public void Operate(Shipment shipment, string date, string time, decimal distance, string distanceUnit)
		{
			if (shipment == null) 
			{
				throw new ArgumentException();
			}

			if (date.Equals(string.Empty)) 
			{
				throw new ArgumentException();
			}

			try 
			{
				// The converted date replaces the input, so the converted form is what gets
				// stored; any conversion failure becomes ArgumentException after the dialog.
				date = StringUtil.ConvertDate(date);
			}
			catch (Exception) 
			{
				BabelContext.Dialog.Show(this.manager.GetString("WRONG_DATE_FORMAT"));
				throw new ArgumentException();
			}

			if (time.Equals(string.Empty)) 
			{
				throw new ArgumentException();
			}

			try 
			{
				time = StringUtil.ConvertTime(time);
			}
			catch (Exception) 
			{
				BabelContext.Dialog.Show(this.manager.GetString("WRONG_TIME_FORMAT"));
				throw new ArgumentException();
			}

			// Zero is rejected as well as negative values, so a mileage of 0 fails here.
			if (distance <= 0)
			{
				BabelContext.Dialog.Show(this.manager.GetString("WRONG_DISTANCE"));
				throw new ArgumentException();
			}

			if (distanceUnit.Equals(string.Empty)) 
			{
				BabelContext.Dialog.Show("");
				throw new ArgumentException();
			}

			// save shipment
			shipment.StartDate = date; 
			shipment.StartTime = time;
			shipment.StartMileage = distance;
			shipment.DistanceUnit = distanceUnit;
			// Persisted only after all four start fields are set on the shipment.
			PersistenceConnection.Instance.UpdateShipment(shipment);
		}
	}
}
