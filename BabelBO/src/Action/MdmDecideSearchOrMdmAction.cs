/*
 * Shows a choice screen where the user either searches for a container or creates a new one of the
 * type selected in the session. `Perform` fills the labels from the resource manager, turns the
 * scanner off and sets each checkbox's visibility from session and user state. It also attaches
 * the button handlers once. `CreateClicked` builds the container from the template, from a
 * temporary scanned container or from scratch. It then stores the container in the session slot
 * for its type and moves on to that type's input view.
 */
namespace Vallalor.Babel.Action
{
    #region System usings

    using System;
    using System.Text;

    #endregion
    #region BabelCore usings

    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.Navigation;
    using Vallalor.Babel.Resources;
    using Vallalor.Babel.View;
    using Vallalor.Babel.Transaction;
    using Vallalor.Babel.BO.Util;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.Session;
    using Vallalor.Babel.View.MasterData;

    #endregion

    public class MdmDecideSearchOrMdmAction : AbstractAction
    {
        #region Member

        /// <summary>
        /// Set by `Perform`, so the click handlers only work after `Perform` has run on a view.
        /// </summary>
        IMdmDecideSearchOrMdmView view;

        #endregion

        #region AbstractAction Members

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // The `as` cast yields null for a view without this interface, and the property
            // assignments below would then throw.
            this.view = view as IMdmDecideSearchOrMdmView;
            BabelContext.Scanner.Enable(false);

            BabelContext.Navigator.ActionText = this.manager.GetString("");
            this.view.MessageLabelText = this.manager.GetString("SEARCH_CONTAINER_OR_CREATE");
            this.view.CreateButtonText = this.manager.GetString("NO_MATCH");
            this.view.SearchButtonText = this.manager.GetString("BUTTON_SEARCH_PRODUCT");
            this.view.CancelButtonText = this.manager.GetString("END");
            this.view.WithTemplateCheckBoxText = this.manager.GetString("CREATE_WITH_TEMPLATE");
            this.view.BookSapCheckBoxText = this.manager.GetString("BOOK_SAP_GOODS_RECEIPT");
            // `&&` short-circuits, so the null check on `TemplateContainer` guards the
            // `TypeOfContainer` access after it. The template option needs four things:
            // maintenance transaction, a template, no temporary scanned container, and a template
            // of the selected type.
            this.view.WithTemplateCheckBoxVisible = this.session.Transaction.Transaction.Equals(Transactions.MasterdataMaintenance)
                && this.session.TemplateContainer != null && this.session.ScannedTemporaryContainer == null
                && this.session.TemplateContainer.TypeOfContainer.Equals(this.session.SelectedContainerType);
            this.view.BookSapCheckBoxVisible = this.session.Transaction.Transaction.Equals(Transactions.MasterdataMaintenance)
                && this.session.User.ParameterActive("ALLOW_MDM_BOOK_SAP");

            // Only `CreateButtonClicked` is tested, so the three handlers are attached together on
            // the first `Perform` and never again on the same view.
            if (this.view.CreateButtonClicked == null)
            {
                this.view.CreateButtonClicked += new ButtonClicked(this.CreateClicked);
                this.view.SearchButtonClicked += new ButtonClicked(this.SearchClickedClicked);
                this.view.CancelButtonClicked += new ButtonClicked(this.CancelClicked);
            }

            BabelContext.Navigator.EscapeHandler = this.CancelClicked;

            this.view.SetInputFocus();

            this.view.Show();
        }

        #endregion

        #region Helper

        protected void CreateClicked()
        {
            IContainer newContainer = null;

            // The template checkbox wins over a pending temporary container; a fresh container is
            // built only when neither applies.
            if (this.view.WithTemplateCheckBoxChecked)
            {
                newContainer = ContainerCreator.GetContainerWithTemplate(this.session.TemplateContainer, this.session.SelectedContainerType, this.session.Barcode);
            }
            else if (this.session.ScannedTemporaryContainer != null)
            {
                newContainer = this.session.ScannedTemporaryContainer;
                newContainer.ErNam = BabelSession.Instance.User.UserId;
                // The creation date is written as day.month.four-digit year.
                newContainer.ErDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                newContainer.ErType = "01";
                // Clearing the slot stops the same temporary container from being reused, and the
                // template checkbox can show again on the next `Perform`.
                this.session.ScannedTemporaryContainer = null;
            }
            else
            {
                newContainer = ContainerCreator.GetContainer(this.session.SelectedContainerType, this.session.Barcode);
            }

            // Applied after all three branches, so every new container carries the booking choice.
            newContainer.BookSapGoodsReceipt = this.view.BookSapCheckBoxChecked;

            // Each case stores the container through an `as` cast into the matching typed slot; a
            // container type with no case leaves the screen as it is.
            switch (this.session.SelectedContainerType)
            {
                case ContainerType.Bundle:
                    this.session.ScannedBundle = newContainer as Bundle;
                    this.Navigate(CNavigationViews.MDM_INPUT_BUNDLE_DATA_VIEW);
                    break;
                case ContainerType.Cylinder:
                    this.session.ScannedCylinder = newContainer as Cylinder;
                    this.Navigate(CNavigationViews.MDM_INPUT_CYLINDER_DATA_VIEW);
                    break;
                case ContainerType.IceBin:
                    this.session.ScannedIceBin = newContainer as IceBin;
                    this.Navigate(CNavigationViews.MDM_INPUT_ICEBIN_DATA_VIEW);
                    break;
                case ContainerType.Generic:
                    this.session.ScannedGenericContainer = newContainer as GenericContainer;
                    this.Navigate(CNavigationViews.MDM_INPUT_GENERIC_DATA_VIEW);
                    break;
                case ContainerType.Pallet:
                    this.session.ScannedPallet = newContainer as Pallet;
                    this.Navigate(CNavigationViews.MDM_INPUT_PALLET_DATA_VIEW);
                    break;
            }
        } 
        
        protected void SearchClickedClicked()
        { 
            this.Navigate(CNavigationViews.MDM_SEARCH_CONTAINER_VIEW);
        }

        public override void CancelClicked()
        {
            // A return mark sends the user back to the marked view; the base cancel runs only when
            // there is none.
            if (BabelContext.Navigator.HasReturnMark())
            {
                BabelContext.Navigator.BackToLastMark();
                return;
            }
            base.CancelClicked();
        }
        #endregion
    }
}
