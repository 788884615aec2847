/*
 * Runs the product-entry step of a rededication. Perform fills in the view's texts, attaches
 * OkClicked, CancelClicked and ProductNumberChanged to the view, and routes Enter and Escape on
 * the navigator to the same handlers. While the user types, ProductNumberChanged returns either a
 * description or "--". OkClicked repeats the product checks, resolves the material number, stores
 * a ProductRededicationMovement in the session and moves on to the container scan view.
 */
using System;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.View;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Action
{
    public class RededicEnterProductAction : AbstractAction
    {
        private IRededicEnterProductView view;
        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(View.IBabelView view)
        {
            this.view = view as IRededicEnterProductView;
            BabelContext.Navigator.ActionText = manager.GetString("ENTER_PRODUCT");
            this.view.NewProductLabelText = manager.GetString("NEW_PRODUCT");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.NewProduct = String.Empty;
            this.view.ProductDescritpionLabel = "--";
            // Handlers are attached only when none are attached yet, so a view reused across
            // Perform calls does not run OkClicked twice per click.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += OkClicked;
                this.view.CancelButtonClicked += CancelClicked;
                this.view.NewProductChanged += ProductNumberChanged;
            }
            BabelContext.Navigator.EscapeHandler = CancelClicked;
            BabelContext.Navigator.EnterHandler = OkClicked;
            this.view.Show();
            this.view.SetInputFocus();
        }

        protected void OkClicked()
        {
            string product = view.NewProduct;
            BO.Product pd = BabelSession.Instance.GetProduct(product);
            // An empty entry also fails this test, but only a non-empty entry shows an error
            // dialog; an empty one just returns focus to the input.
            if (pd == null || pd.IsEmpty || !pd.IsTracked || (pd.IsConfigurable && session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF")))
            {
                if (!product.Equals(String.Empty))
                    BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_INVALID_NEW_MATERIAL"), product));
                view.SetInputFocus();
                return;
            }

            if (pd.IsBatchOrSplitValuation)
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_BATCHABLE_PRODUCT_NOT_ALLOWED"), pd.ProductNumber));
                view.SetInputFocus();
                return;
            }

            string matNr = string.Empty;
            // For container types 01 and 02, the material number comes from the product mapper's
            // GetEmpty result; any other type uses the product's own number.
            if (pd.ContainerType.Equals("01") || pd.ContainerType.Equals("02"))
            {
                matNr = session.ProductMapper.GetEmpty(pd.ProductNumber);
            }
            else
            {
                matNr = pd.ProductNumber;
            }

            // An empty material number from either branch stops here, before any movement is
            // created or the session is changed.
            if (matNr.Equals(String.Empty))
            {
                BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_INVALID_NEW_MATERIAL"), product));
                view.SetInputFocus();
                return;
            }

            session.SortingTitle = string.Format(manager.GetString("SORT_TITLE_REDEDICATION"), product);
            BabelSession.Instance.ScannedDeliverable = new ProductRededicationMovement(pd, matNr);
            Navigate("sortScanContainersView");
        }

        protected string ProductNumberChanged(string matNr)
        {
            BO.Product pd = session.GetProduct(matNr);
            // Applies the same tests as the first two checks in OkClicked, so a description
            // appears only for products those checks let through; "--" matches the placeholder set
            // in Perform.
            if (pd != null && !pd.IsEmpty && pd.IsTracked && !pd.IsBatchOrSplitValuation && (!pd.IsConfigurable || !session.User.ParameterActive("CONFIGURABLE_NEEDS_ORDER_REF")))
            {
                return pd.GetProductDescription().Description;
            }
            return "--";
        }

    }
}
