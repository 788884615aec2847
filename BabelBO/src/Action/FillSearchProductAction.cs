/*
 * Shows the products whose material numbers belong to the fill batch's filling station and lets
 * the user pick one. The OK button and the Enter key both run OkClicked, which looks up the chosen
 * product, sets it on the fill batch and moves on to the station product input view. Perform must
 * run first, since it stores the view that every other method uses.
 */
using System;
using System.Text;
using Vallalor.Babel.View;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Action
{
    public class FillSearchProductAction : AbstractAction
    {
        private IFillSearchProductView view;


        #region IAction Members

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view)
        {
            // The view passed in must implement IFillSearchProductView; otherwise the cast yields
            // null and the next access to this.view throws.
            this.view = view as IFillSearchProductView;

            BabelContext.Navigator.ActionText = manager.GetString("MODHEAD_CHOOSE_PRODUCT");

            BabelContext.Navigator.EscapeHandler = new EscapeActionHandler(CancelClicked);
            BabelContext.Navigator.EnterHandler = new EnterActionHandler(OkClicked); 

            this.view.Show();
            this.view.ProductNoColumnTitle = manager.GetString("PRODUCTNR");
            this.view.OkButtonText = manager.GetString("OK");

            // The handler is attached only when none is registered yet, so calling Perform again
            // on the same view does not make one click run OkClicked twice.
            if (this.view.OkButtonClicked == null)
            {
                this.view.OkButtonClicked += new ButtonClicked(OkClicked);
            }
            
            InitData();
        }

        #endregion

        #region protected/private methods

        protected void InitData()
        {
            view.ClearProducts();

            // Without a filling station the list stays empty and input focus is not set.
            if (session.FillBatch.FillingStation != null)
            {
                foreach (string matNo in session.FillBatch.FillingStation.MatNumbers)
                {
                    // A material number whose product or description cannot be fetched is logged
                    // and skipped, so the list may hold fewer rows than the station has numbers.
                    try
                    {
                        string description = session.GetProduct(matNo).GetProductDescription().Description;
                        view.AddProduct(matNo,description);
                    }
                    catch (Exception e)
                    {
                        log.Error("FillSearchProductAction - InitData",e);
                        //do nothing ... product could not be fetched
                    }
                }
                view.SetInputFocus();
            }
        }

        protected void OkClicked()
        {
            //set Product
            string productNumber = view.ProductNumber;
            // With an empty product number nothing is set and the view stays open.
            if (!productNumber.Equals(string.Empty))
            {
                Product product = session.GetProduct(productNumber);
                session.FillBatch.SetProduct(product);
                Navigate("fillInputStationProductView");
            }
        }

        #endregion
    }
}
