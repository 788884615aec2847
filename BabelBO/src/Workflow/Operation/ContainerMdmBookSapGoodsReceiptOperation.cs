/*
 * Books a goods-issue-without-order movement for one container in its plant through
 * session.CompleteSorting. It then clears the container's BookSapGoodsReceipt flag, but only if
 * CompleteSorting returned without throwing.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ContainerMdmBookSapGoodsReceiptOperation
    {
        internal void Operate(IContainer container)
        {
            BabelSession session = BabelSession.Instance;
            GiWithoutOrderMovement gi = new GiWithoutOrderMovement(container.Plant);
            gi.Add(container);

            session.CompleteSorting(gi);

            container.BookSapGoodsReceipt = false;
        }
    }
}
