/*
 * Product search result contract with a two-column list built by ClearProducts and AddProduct, and
 * the chosen product number read back.
 */
namespace Vallalor.Babel.View
{
    public interface IFillSearchProductView : IBabelView
    {
        string ProductNoColumnTitle { set; }
        string DescriptionColumnTitle { set; }

        string OkButtonText { set; }

        ButtonClicked OkButtonClicked { get; set; }

        string ProductNumber { get; }

        void ClearProducts();
        void AddProduct(string matNr, string description);

  
    }
}
