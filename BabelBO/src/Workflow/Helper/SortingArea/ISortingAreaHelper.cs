/*
 * Sorting-area helper that does not extend IHelper; ProcessedByAnotherTransaction returns another
 * ISortingAreaHelper instance.
 */
using System;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Helper.SortingArea
{
    public interface ISortingAreaHelper
    {
        #region Methods
        void ProcessContainer();
        void RemoveContainer();
        /// <summary>
        /// The type is fully qualified because, inside this namespace, the bare name SortingArea
        /// would resolve to the enclosing Helper.SortingArea namespace and not to the Process
        /// member.
        /// </summary>
        Boolean IsScannableTransaction(Vallalor.Babel.Process.SortingArea sortingArea);
        Boolean IsAlreadyProcessed();
        ISortingAreaHelper ProcessedByAnotherTransaction();
        #endregion
        #region Properties
        Boolean IsProcessable { get; }
        ContainerListPosition Clp { get; }
        String BookingDate { get; }
  
        #endregion
    }
}
