using System;
using Vallalor.Babel.BO;
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Helper
{
    /// <summary>
    /// Provides all common access routines needed by each command before a process 
    /// check is called. Specialized helpers then inherit from this interface.
    /// </summary>
    public interface IHelper
    {
        #region Properties
        /// <summary>
        /// the deliverable associated to the container - or the deliverable selected by the operator as extra load
        /// </summary>
        IDeliverable Deliverable { get; set; }
        /// <summary>
        /// the container the helper works on
        /// </summary>
        IContainer Container { get; set; }
        /// <summary>
        /// if the container scanned by the operator is not part of the pallet, the Pallet property contains the physical
        /// pallet the operator has really scanned
        /// </summary>
        Pallet Pallet { get; }
        /// <summary>
        /// The containers that are affected on a pallet scan. These are the containers that needs to be shown to the
        /// operator.
        /// </summary>
        List<IContainer> AffectedContainers { get; }
        /// <summary>
        /// Determines the buttons to display when helper is palletising
        /// </summary>
        byte PalletDialogButtons2Display { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Checks whether the scanned container is needed for the deliverable; if not, the operator
        /// can be asked or it can be added as extra load.
        /// </summary>
        Boolean ContainerNeeded();
        void AddContainer();
        /// <summary>
        /// Checks the mapping result and error code and shows an error or adds the container according to the settings.
        /// </summary>
        void AddMappedContainer(ContainerItemMapping mapping);
        
        Boolean AllowsContainerAsExtraLoad();
        void AddContainerAsExtraload();
        /// <summary>
        /// The two ShowNotNeeded members return the operator's choice as a dialog result, so the
        /// caller decides what happens next.
        /// </summary>
        BabelDialogResult ShowNotNeededDialog();
        BabelDialogResult ShowNotNeededInformation();
        /// <summary>
        /// process the action for the pallet and all other containers on the pallet the operator has not scanned explicitly.
        /// </summary>
        IWorkflowController ProcessPallet(IContainerAction action);
        #endregion
    }
    /// <summary>
    /// Like IHelper, but for untracked items that have no container of their own; it does not
    /// inherit from IHelper.
    /// </summary>
    public interface IUntrackedHelper
    {
        #region Properties
        /// <summary>
        /// the deliverable associated to the container - or the deliverable selected by the operator as extra load
        /// </summary>
        IDeliverable Deliverable { get; }
        /// <summary>
        /// the container the helper works on
        /// </summary>
        IUntracked Untracked { get; }
        #endregion

        #region Methods
        Boolean UntrackedNeeded();
        Boolean AllowsUntrackedAsExtraLoad();
        void AddUntrackedAsExtraload();
        void AddUntracked();
        BabelDialogResult ShowNotNeededDialog();
        BabelDialogResult ShowNotNeededInformation();
        /// <summary>
        /// Checks that the untracked item is in the right division.
        /// </summary>
        Boolean IsCorrectDivision();
        #endregion
    }
}
