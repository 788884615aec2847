/*
 * Completes an analysis by choosing a goods movement from its result, filling that movement with
 * the analysed stock and handing the analysis to the session. Untracked analyses add one mass
 * product per filling info entry, and tracked ones add every container. A false result from the
 * session is turned into an AnalysisFailedException.
 */
namespace Vallalor.Babel.Workflow.Operation
{
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Workflow.Operation.Exceptions;
	using Vallalor.Babel.Session;
	using Vallalor.Babel.Process;

    internal class CompleteAnalysisOperation
    {
        private BabelSession session = BabelSession.Instance;

        internal void Operate(Analysing analysing)
        {
            // Passed, PackagingRelease and ConfOnProductionLevel all get the same movement, and
            // only Downgrade passes a target product. A result outside these cases leaves
            // GoodsMovement as it was.
            switch (analysing.AnalysisResult)
            {
                case Analysing.Passed:
                case Analysing.PackagingRelease:
                    analysing.GoodsMovement = new OutOfQualityStockMovement("321");
                    break;
                case Analysing.ConfOnProductionLevel:
                    analysing.GoodsMovement = new OutOfQualityStockMovement("321");
                    break;
                case Analysing.Downgrade:
                    analysing.GoodsMovement = new OutOfQualityStockMovement("309", analysing.DowngradeProduct);
                    break;
                case Analysing.ScrapGas:
                    analysing.GoodsMovement = new ScrapMovement("101", "2", false);
                    break;
                case Analysing.ScrapAll:
                    analysing.GoodsMovement = new ScrapMovement("553", "2", false);
                    break;
            }

            if (analysing.IsUntracked)
            {
                foreach (UntrackedFillingInfo untracked in analysing.UntrackedInfo)
                {
                    // Each entry supplies both the batch and the quantity of its mass product.
                    MassProduct massProduct = new MassProduct(analysing.Product, untracked.Batchnumber);
                    massProduct.Quantity = untracked.Quantity;
                    analysing.GoodsMovement.AddUntracked(massProduct, untracked.Batchnumber);
                }
            }
            else
            {
                foreach (IContainer container in analysing.AllContainer)
                {
                    analysing.GoodsMovement.Add(container);
                }
            }

            // The exception is the only failure signal this method gives its caller.
            if (!session.CompleteAnalysis(analysing))
            {
                throw new AnalysisFailedException();
            }
        }
    }
}
