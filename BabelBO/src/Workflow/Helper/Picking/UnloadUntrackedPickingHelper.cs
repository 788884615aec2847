/*
 * Adapts an unload collection and one untracked entry to the AUntrackedHelper contract, so picking
 * code can ask whether the collection needs the entry and then add it. The normal add and the
 * extra-load add put the entry into the collection the same way, and extra load is always allowed.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.Workflow.Helper.Picking
{
    public class UnloadUntrackedPickingHelper : AUntrackedHelper
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

        private UnloadCollection collection;
        private IUntracked untracked; 
        private string status;

        public UnloadUntrackedPickingHelper(IDeliverable deliverable, IUntracked untracked, string status)
        {
            // The deliverable must be an UnloadCollection; otherwise the as cast leaves collection
            // null and every member that uses it fails.
            this.collection = deliverable as UnloadCollection;
            this.untracked = untracked;
            this.status = status;
        }

        public override IDeliverable Deliverable
        {
            get { return collection; }
        }

        public override IUntracked Untracked
        {
            get { return untracked; }
        }

        public override bool UntrackedNeeded()
        {
            return collection.Needs(untracked);
        }

        public override void AddUntracked()
        {
            collection.Add(untracked);
        }

        public override bool AllowsUntrackedAsExtraLoad()
        {
            return true;
        }

        public override void AddUntrackedAsExtraload()
        {
            collection.Add(untracked);
        }
    }
}
