using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Interface;


namespace Vallalor.Babel.Action
{
    /// <summary>
    /// Represents the handling of a delivery within a process.
    /// </summary>
    public class DeliveryExtraServicesAction : ADeliverHandlerAction
    {

        #region Attibutes

        private IDeliveryExtraServicesView view;

        #endregion Attibutes


        #region implemented methods


        /// <summary>
        /// Initializes the action and fills the view data 
        /// </summary>
        /// <param name="view">view to initialise</param>
        public override void Perform(IBabelView view)
        {
            this.view = view as IDeliveryExtraServicesView;

            // The base is given the cast view, so it works with the same
            // IDeliveryExtraServicesView instance.
            base.Perform(this.view);

            // Set after base.Perform, so it overrides any value the base set there.
            DeliveryItemType = DeliveryItemType.Service;

            BabelAppContext.BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_SERVICE_DETAILS");

            this.view.ScannedQuantityLabelText = string.Empty;
            this.view.ScannedQuantityValueLabelText = string.Empty;
            this.view.SaveButtonText = manager.GetString("LABEL_BUTTON_COMPLETE");
            this.view.CancelButtonText = manager.GetString("END");

            // Handlers and columns are set up only once for each view instance.
            if (this.view.SaveButtonClicked == null)
            {
                this.view.SaveButtonClicked += SaveClicked;
                this.view.CancelButtonClicked += CancelClicked;

                InitColumns(ProductListTransaction.DeliveryExtraservice);
            }

            this.view.ProductListFullSize = true;

            SetColumnTitles();
            
        }

        /// <summary>
        /// This method will be called if the user has completed his 
        /// navigation through the view.
        /// </summary>
        protected override void TasksOnInitialization()
        {
            InitData();
        }

        /// <summary>
        /// Set Column Titles of COntainer list data
        /// </summary>
        protected override void SetColumnTitles()
        {
            view.SetListHeader(ProductListColumnType.Description, manager.GetString("SPECIALSERVICES_LABEL_SERVICES"));
            view.SetListHeader(ProductListColumnType.MaterialNumber, manager.GetString("MATERIAL"));
            view.SetListHeader(ProductListColumnType.ActualQuantity, manager.GetString("SPECIALSERVICES_LABEL_SCANNED"));
            view.SetListHeader(ProductListColumnType.OrderedQuantity, manager.GetString("DELIVERYDETAILS_LABEL_ORDERED"));
            view.SetListHeader(ProductListColumnType.SalesUnit, manager.GetString("UNIT"));
            view.SetListHeader(ProductListColumnType.Status, manager.GetString("STATUS"));
            view.SetListHeader(ProductListColumnType.ItemType, manager.GetString("ITEM_TYPE"));
            view.SetListHeader(ProductListColumnType.Volume, manager.GetString("DELIVERYDETAILS_LABEL_SIZE"));
            view.SetListHeader(ProductListColumnType.VolumeUnit, manager.GetString("LABEL_UNIT"));
        }

        /// <summary>
        /// Init the data that has to be displayed on the view
        /// this method must be called at the beginning
        /// </summary>
        protected override void InitData()
        {
            this.SetScanner(true);
            this.view.ClearExtraServices();

            List<AvailableExtraService> services = new List<AvailableExtraService>();
            // Offline and online services are put together and sorted by product number; entries
            // offered by both sources appear twice.
            services.AddRange(session.OfflineExtraServices);
            services.AddRange(session.OnlineExtraServices.Values);

            services = services.OrderBy(i => i.Product.ProductNumber).ToList();
            foreach (AvailableExtraService service in services)
            {
                this.view.AddExtraService(service);
            }

            // Use the serviceitemtype of the purchase order as this is the 
            // only place where this needed attribute comes from
            DeliveryItemType itemType = this.session.SelectedDelivery.GetServiceItemType();

            try
            {
                // The scanned untracked item is added to the delivery before the list is read, so
                // the new quantity is displayed.
                AddUntracked2DeliverableOperation o = new AddUntracked2DeliverableOperation();
                AddUntracked2Deliverable cmd = new AddUntracked2Deliverable(o, this.session.SelectedDelivery, this.session.ScannedUntracked, itemType, false);
                IWorkflowController wc = BabelAppContext.BabelContext.WorkFlowControllerFactory.GetWorkflowController(cmd);
                wc.Process(false);
            }
            catch (ActionAbortedException)
            {
            }
            catch (Exception e)
            {
                log.Error("ADeliverHandlerAction - InitData", e);
            }


            // The service items depend on whether the session is online.
            List<IProductItem> deliveryItems = session.SelectedDelivery.GetServiceItems(session.BabelIsOnline);
            this.view.SetDeliveryItems(deliveryItems);
            
        }

        /// <summary>
        /// Will be called if the delivery of the selected row
        /// shall be hanled.
        /// </summary>
        protected override void OkClicked()
        {
            if (this.view.ExtraService != null)
            {
                // A new ExtraService for the chosen product becomes the untracked item that the
                // quantity view works on.
                this.session.ScannedUntracked = new ExtraService(this.view.ExtraService.Product);
                this.Navigate("glEnterQuantityView");
            }
        }

        /// <summary>
        /// Implemented abstract method.
        /// will be triggered by a barcode scanning.
        /// </summary>
        /// <param name="barcode">barcode value</param>
        protected override void BarcodeScanned(string barcode)
        {
            // Special handling for services:
            // the scanned barcode has to match one of the available services
            if (view.SelectExtraService(barcode))
            {
                this.OkClicked();
            }
            else
            {
                BabelAppContext.BabelContext.Dialog.Show(manager.GetString("NO_VALID_SERVICE"));
                // The scanner is enabled again so the user can scan another barcode after the
                // error.
                SetScanner(true);
            }
        }

        #endregion implemented methods
    }
}
