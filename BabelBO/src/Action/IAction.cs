using System;
using Vallalor.Babel.View;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Contract between a view and the logic that prepares and drives it.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Prepares all data which is needed by the its view before displaying it.
        /// </summary>
        /// <param name="view">the view on which the action operates</param>
        void Perform(IBabelView view);

        /// <summary>
        /// Tasks which should be performed when Babel is started.
        /// </summary>
        void PerformTasksOnInitialization();

        /// <summary>
        /// Navigates to the given view.
        /// </summary>
        /// <param name="nextView">the view the control should navigate to</param>
        void Navigate(string nextView);

        /// <summary>
        /// Defines, which view should be displayed if cancel was clicked.
        /// </summary>
        void CancelClicked();
    }
}
