namespace Vallalor.Babel.Resources
{
    /// <summary>
    /// Names of the views in the navigation definition, for the actions that navigate by constant
    /// instead of by literal.
    /// </summary>
    public class CNavigationViews
    {
        public const string ANALYSIS_BATCH_MAIN_VIEW = "analysisBatchMainView";
        public const string ANALYSIS_INDIVIDUAL_MAIN_VIEW = "analysisIndividualMainView";
        public const string CONTAINER_SERVICES_INDIVIDUAL_VIEW = "containerServicesIndividualView";
        public const string GL_ENTER_QUANTITY_VIEW = "glEnterQuantityView";
        public const string MDM_INPUT_BUNDLE_DATA_VIEW = "mdmInputBundleDataView";
        public const string MDM_INPUT_CYLINDER_DATA_VIEW = "mdmInputCylinderDataView";
        public const string MDM_INPUT_GENERIC_DATA_VIEW = "mdmInputGenericDataView";
        public const string MDM_INPUT_ICEBIN_DATA_VIEW = "mdmInputIcebinDataView";
        public const string MDM_INPUT_PALLET_DATA_VIEW = "mdmInputPalletDataView";
        public const string MDM_SEARCH_CONTAINER_VIEW = "mdmSearchContainerView";
    }
}
