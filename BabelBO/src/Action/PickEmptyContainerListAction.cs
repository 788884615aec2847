/*
 * Empty-container picking screen: sets status "01" and the switch button text, then runs the
 * shared picking Perform.
 */
using System;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
	public class PickEmptyContainerListAction : APickContainerListAction
	{
		public override void Perform(IBabelView view)
		{
			this.view = view as IPickFullContainerListView;
			status = "01";

			this.view.EmptyContainerButtonText = manager.GetString("FULL");
			base.Perform(view);
		}
	}
}
