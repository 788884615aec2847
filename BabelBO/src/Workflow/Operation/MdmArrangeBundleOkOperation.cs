/*
 * Adds a scanned cylinder to a bundle after checking that it fits. Operate first calls
 * CylinderIsForBundle, which shows a dialog and refuses the cylinder in these cases: it belongs to
 * another bundle, sits on a pallet, has a different empty product than the bundle's first
 * cylinder, or is already in the bundle. Next, AutoUpdateCylinder may copy the bundle's location
 * data onto the cylinder and store it. Only when both steps succeed does Operate link cylinder and
 * bundle in both directions.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel.Workflow.Operation
{
    public class MdmArrangeBundleOkOperation
    {
        /// <summary>
        /// Session and resource manager are taken from the shared instances when the operation is
        /// constructed.
        /// </summary>
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private static readonly ILogger log = LogManager.GetLogger();
        
        public MdmArrangeBundleOkOperation()
        {
        }

        public void Operate(Cylinder cylinder, Bundle bundle)
        {
            if (CylinderIsForBundle(cylinder, bundle))
            {
                bool ok = AutoUpdateCylinder(cylinder, bundle);
                if (ok)
                {
                    // add cylinder to bundle if correct
                    bundle.Cylinder.Add(cylinder);
                    cylinder.Bundle = bundle;
                }
            }
        }

        #region private methods
        protected bool CylinderIsForBundle(Cylinder cylinder, Bundle bundle)
        {
            // A bundle with the same barcode counts as this bundle. A cylinder already in it
            // passes this check, and the duplicate loop below catches it instead.
            if (cylinder.Bundle != null && cylinder.Bundle.Barcode != bundle.Barcode)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_BUNDLED"), cylinder.Barcode, cylinder.Bundle.Barcode));
                return false;
            }
            if (cylinder.Pallet != null)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CYLINDER_ALREADY_PALLETISED"), cylinder.Barcode, cylinder.Pallet.Barcode));
                return false;
            }
            // check bundle is empty
            if (bundle.Cylinder.Count > 0)
            {
                // check cylinder type is the same as the bundle
                if (!bundle.Cylinder[0].EmptyProduct.ProductNumber.Equals(cylinder.EmptyProduct.ProductNumber))
                {
                    // The first cylinder fixes the bundle's product type. For example, a bundle
                    // holding product A rejects a cylinder of product B, and that cylinder's
                    // container is unlocked.
                    BabelContext.Dialog.Show(string.Format(manager.GetString("WRONG_CYLINDERTYPE_FOR_BUNDLE"), cylinder.EmptyProduct.ProductNumber, bundle.Cylinder[0].EmptyProduct.ProductNumber));

                    session.UnlockContainer(cylinder); // delete current package

                    return false;
                }
                // check if cylinder is already exist
                foreach (Cylinder temp in bundle.Cylinder)
                {
                    // A cylinder already in the bundle makes the method return false on every
                    // path. Answering Yes runs the location update. If the update succeeds, the
                    // old entry is unlocked and removed from the list. Returning right after the
                    // removal ends the foreach before the changed list is enumerated again.
                    if (cylinder.Barcode.Equals(temp.Barcode))
                    {
                        BabelDialogResult result;
                        result = BabelContext.Dialog.Show(manager.GetString("BARCODE_ALREADY_SCANNED"), string.Empty, BabelMessageBoxButtons.YesNo);
                        bool ok;
                        switch (result)
                        {
                            case BabelDialogResult.Yes: 
                                ok = AutoUpdateCylinder(cylinder, bundle);
                                if (ok)
                                {
                                    session.UnlockContainer(temp); // delete old package
                                    bundle.Cylinder.Remove(temp);
                                }
                                break;
                            case BabelDialogResult.No:
                            default:
                                return false;
                        }
                        return false;
                    }
                }
            }
            return true; // we got a good cylinder which can be added to bundle
        }

        /// <summary>
        /// Autoupdate if parameter active
        /// </summary>
        /// <param name="cylinder"></param>
        /// <param name="bundle"></param>
        /// <returns></returns>
        private bool AutoUpdateCylinder(Cylinder cylinder, Bundle bundle)
        {
            // Without the UPDATE_CYL_ON_BUNDLE_MAINT parameter, or when all four fields already
            // match, the method returns true with no update. If any field differs, all four are
            // copied from the bundle. A failed UpdateContainer returns false, so Operate does not
            // add the cylinder.
            if (session.User.ParameterActive("UPDATE_CYL_ON_BUNDLE_MAINT"))
            {
                if (!cylinder.CompanyCode.Equals(bundle.CompanyCode) || !cylinder.Plant.Equals(bundle.Plant) ||
                    !cylinder.StorageLoc.Equals(bundle.StorageLoc) || !cylinder.StockType.Equals(bundle.StockType))
                {
                    cylinder.CompanyCode = bundle.CompanyCode;
                    cylinder.Plant = bundle.Plant;
                    cylinder.StorageLoc = bundle.StorageLoc;
                    cylinder.StockType = bundle.StockType;
                    if (!session.UpdateContainer(cylinder))
                    {
                        return false; // we don't dare to add cylinder to bundle if update wasn’; successful.
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
