/*
 * Abstract base for untracked helpers: subclasses supply the deliverable, the untracked item and
 * the need and add logic. The base shows localized dialogs built from the untracked item's product
 * number and the deliverable's number.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Workflow.Helper
{
    public abstract class AUntrackedHelper : IUntrackedHelper
    {
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;


        public  abstract IDeliverable Deliverable
        {
            get;
        }


        public  abstract IUntracked Untracked
        {
            get;
        }

       
        public abstract bool UntrackedNeeded();

        public abstract bool AllowsUntrackedAsExtraLoad();

        public abstract void AddUntrackedAsExtraload();

        public abstract void AddUntracked();

        /// <summary>
        /// The format text takes the untracked product number as argument 0 and the deliverable
        /// number as argument 1; the user's Yes/No answer is returned unchanged.
        /// </summary>
        public virtual BabelDialogResult ShowNotNeededDialog()
        {
            return BabelContext.Dialog.Show(string.Format(manager.GetString("QUESTION_UNTRACKED_NOT_NECESSARY"), Untracked.ProductNumber, Deliverable.Number), string.Empty, BabelMessageBoxButtons.YesNo);  
        }

        public BabelDialogResult ShowNotNeededInformation()
        {
            return BabelContext.Dialog.Show(string.Format(manager.GetString("INFO_UNTRACKED_NOT_NECESSARY"), Untracked.ProductNumber, Deliverable.Number));  
        }

        /// <summary>
        /// Accepts every division unless a subclass overrides it.
        /// </summary>
        public virtual bool IsCorrectDivision()
        {
            return true;
        }
    
    }
}
