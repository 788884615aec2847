/*
 * Handles the step where the user enters the plant that return claims are sorted from.
 * ChildActionPerform sets the screen texts and hooks ReturmClaimFromPlantClicked to the view's
 * callback. That handler checks the entered plant against the session and sets the sorting title.
 * It then keeps or replaces the session's ScannedDeliverable and navigates to the container
 * scanning view.
 */
namespace Vallalor.Babel.Action
{
    using System;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.BO;
    using Vallalor.Babel.View;

    /// <summary>
    /// Action for sorting return claim from plant
    /// </summary>
    public class SortReturnClaimFromPlantAction : SortCommonAction<ISortReturnClaimFromPlantView>
    {
        protected override void ChildActionPerform()
        {
            BabelAppContext.BabelContext.Navigator.ActionText = this.manager.GetString("SORT_RETURN_CLAIMS_FROM");
            this.view.PlantLabelText = this.manager.GetString("PLANT");
            // The handler is wired only once, so performing the action again does not replace a
            // callback that is already set.
            if (this.view.ReturnClaimFromPlantClicked == null)
            {
                this.view.ReturnClaimFromPlantClicked = new ReturnClaimFromPlantClicked(this.ReturmClaimFromPlantClicked);
            }
        }

        protected void ReturmClaimFromPlantClicked(string plantFrom)
        {
            Plant plant = null;
            // check if data was entered
            if (plantFrom.Length == 0)
            {
                BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_MISSING_MANDATORY_DATA"), manager.GetString("PLANT")));
                return;
            }

            plant = this.session.GetPlant(plantFrom);
            
            // check plant
            // If getPlant returns null, the user needs to try entering another plant number.  No alert message needed as GetPlan takes care of this
            if (plant == null)
            {
                return;
            }

            // A plant equal to the session's own plant is rejected; the comparison uses the Werks
            // values of both plants.
            if (plant.Werks.Equals(this.session.Plant.Werks))
            {
                BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString("ERROR_START_END_PLANT_SAME"));
                return;
            }

            // check "plant - number (plant) - not found or company code mismatch
            if (!plant.CompanyCode.Equals(this.session.User.CompanyCode))
            {
                BabelAppContext.BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_OBJECT_NOT_FOUND"), this.manager.GetString("PLANT"), plantFrom, this.session.User.CompanyCode));
                return;
            }

            // The title is set before the deliverable check, so it also applies when an already
            // loaded movement is kept.
            session.SortingTitle = string.Format(manager.GetString("SORT_TITLE_RETURN_CLAIMS"), plantFrom);

            // An existing movement is kept only if it is a ClaimsP2PMovement whose Plant equals
            // the exact string the user typed.
            if (this.session.ScannedDeliverable != null && this.session.ScannedDeliverable is ClaimsP2PMovement 
                                                        && (this.session.ScannedDeliverable as ClaimsP2PMovement).Plant.Equals(plantFrom))
            {
                // Answering No falls through to the lines below, which discard the loaded movement
                // and start a new one for this plant.
                if (BabelAppContext.BabelContext.Dialog.Show(this.manager.GetString("ERROR_GOODSMOVEMENT_ALREADY_LOADED"), this.manager.GetString(""), Dialog.BabelMessageBoxButtons.YesNo).Equals(Dialog.BabelDialogResult.Yes))
                {
                    this.Navigate("sortScanContainersView");
                    return;
                }                
            }

            this.session.ScannedDeliverable = new ClaimsP2PMovement(plantFrom);
            this.Navigate("sortScanContainersView");
        }
    }
}
