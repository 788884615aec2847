/*
 * Base for the sort screens: an Ok caption, a storage-location combo filled through
 * AddStorageLocation and reset through ResetStorageLocations, and PressEnter.
 */
using System;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.View
{
	public delegate void OrderTypeSelected(ComboBoxItem selectedItem);

	public interface ISortView : IBabelView
	{
		#region Properties
		String OKButtonText { set; }
		Boolean InitStorageLocations { get; }
		#endregion

		#region methods
		void PressEnter();
		void AddStorageLocation(ComboBoxItem newStoreLoc);
		void ResetStorageLocations();
		#endregion
	}
}
