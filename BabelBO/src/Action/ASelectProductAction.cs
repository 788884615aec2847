using System;
using System.Text;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Base action for views where the user selects a product for the scanned container.
    /// </summary>
    internal abstract class ASelectProductAction : AContainerAction
    {
        #region Attributes

        /// <summary>
        /// Set by Perform; it is null if the view passed in does not implement
        /// IGlSelectProductView.
        /// </summary>
        protected IGlSelectProductView view;

        #endregion Attributes

        #region abstract members

        /// <summary>
        /// Products offered for selection.
        /// </summary>
        protected abstract object DataSource
        {
            get;
        }

        /// <summary>
        /// Name of the property that is displayed in the product list.
        /// </summary>
        protected abstract string DisplayMember
        {
            get;
        }

        /// <summary>
        /// Name of the property that is used as value of the product list.
        /// </summary>
        protected abstract string ValueMember
        {
            get;
        }

        /// <summary>
        /// Will be called if the user confirms the selection.
        /// </summary>
        protected abstract void OkClicked();

        #endregion abstract members

        #region implemented methods

        /// <summary>
        /// Will call the next view
        /// </summary>
        /// <param name="nextView">name of the next view</param>
        public override void Navigate(string nextView)
        {
            BabelAppContext.BabelContext.Navigator.Call(nextView);
        }

        /// <summary>
        /// Initializes the action and fills the view data 
        /// </summary>
        /// <param name="view">view to initialise</param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IGlSelectProductView;
            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("CHANGE_PRODUCT");
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("CANCEL");
            this.view.DataSource = this.DataSource;
            this.view.DisplayMember = this.DisplayMember;
            this.view.ValueMember = this.ValueMember;
            this.view.ProductNoColumnTitle = manager.GetString("PRODUCTNR");
        }

        /// <summary>
        /// Shows the view, or steps back if there is no product to select.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            // With no product to offer the view is never shown, and the user steps back straight
            // away with an error.
            if (this.view.ProductCount == 0)
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("ERROR_SELECT_PRODUCT"));
                BabelAppContext.BabelContext.Navigator.HistoryStepBack();
                return;
            }

            // The handlers are attached only once, so the same view object does not fire OK or
            // Cancel twice when it is shown again.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
                this.view.CancelButtonClicked += new ButtonClicked(CancelClicked);
            }

            this.view.Show();
            this.view.SetInputFocus();

            // Escape and Enter are bound to each time the view is shown, because other views
            // replace these handlers.
            BabelAppContext.BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelAppContext.BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked);
        }

        /// <summary>
        /// Returns to the previous view.
        /// </summary>
        protected void CancelButtonClicked()
        {
            BabelAppContext.BabelContext.Navigator.HistoryStepBack();
        }

        /// <summary>
        /// Maps the selected product to the container and saves the container.
        /// </summary>
        /// <param name="container">container to update</param>
        /// <param name="matnr">selected material number</param>
        /// <returns>true, if the container could be saved, false otherwise</returns>
        protected virtual bool UpdateContainers(IContainer container, string matnr)
        {
            // The empty product is read before the mapping, because FindProductMapping may replace
            // it.
            Product emptyProduct = container.EmptyProduct;
            // The selected material number is read from the view, not from the matnr argument.
            ProductUtil.Instance.FindProductMapping(this.view.SelectedMatNr, container);
            // For a configurable full product without an empty material number, the previous empty
            // product is put back.
            if (container.FullProduct != null && container.FullProduct.IsConfigurable && String.Empty.Equals(container.MatNrEmpty))
            {
                container.EmptyProduct = emptyProduct;
            }

            if (!this.session.SaveContainer(container))
            {
                return false;
            }
            return true;
        }

        #endregion implemented methods
    }
}
