using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Action class for views, where the user shall decide if additional full containers shall be picked
    /// to a delivery.
    /// </summary>
    public class PickFullContainerListAction : APickContainerListAction
    {
        /// <summary>
        /// Initializes the action and fills the view data.
        /// </summary>
        /// <param name="view">view to initialize</param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IPickFullContainerListView;
            // Status "02" must be set before base.Perform, which fills the view.
            status = "02";

            this.view.EmptyContainerButtonText = manager.GetString("EMPTY");             
            
            base.Perform(view);
        }
    }
}
