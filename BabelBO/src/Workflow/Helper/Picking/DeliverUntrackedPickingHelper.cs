/*
 * Picking helper for untracked material that adds a division check on top of
 * UntrackedPickingHelper. The check compares the product's Spart with the delivery's Spart and
 * shows an error dialog when they differ.
 */
namespace Vallalor.Babel.Workflow.Helper.Picking
{
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Interface;
    using Vallalor.Babel.Session;
    public class DeliverUntrackedPickingHelper : UntrackedPickingHelper
    {
        #region Fields (2)

        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        #endregion Fields

        #region Constructors (1)

        public DeliverUntrackedPickingHelper(IDeliverable deliverable, IUntracked untracked, string status)
            : base(deliverable, untracked, status)
        {
        }

        #endregion Constructors

        #region Methods (1)

        // Public Methods (1)

        public override bool IsCorrectDivision()
        {
            Delivery delivery = (this.Deliverable as Delivery);

            // Stock and stock CC deliveries pass without a check. So do all deliveries when the
            // user's DELIVER_ON_SPART_LEVEL parameter is inactive.
            if (delivery.IsStock || delivery.IsStockCC || !this.session.User.ParameterActive("DELIVER_ON_SPART_LEVEL"))
            {
                return true;
            }

            if (!this.Untracked.Product.Spart.Equals(delivery.Spart))
            {
                // The message shows the product number, the product's Spart and the delivery's
                // Spart. The title is the material label followed by the description.
                BabelContext.Dialog.Show(string.Format(
                                                       this.manager.GetString("ERROR_WRONG_SPART"),
                                                       this.Untracked.ProductNumber,
                                                       this.Untracked.Product.Spart,
                                                       delivery.Spart),
                                                       this.manager.GetString("MATERIAL") + " " + this.Untracked.Description);
                return false;
            }
            return true;
        }

        #endregion Methods
    }
}
