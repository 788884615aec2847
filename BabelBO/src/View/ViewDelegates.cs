/*
 * Callback types shared by views; every parameter is a string, and SearchButtonClicked is the only
 * one that takes no argument and returns a string.
 */
namespace Vallalor.Babel.View
{
    public delegate void IndexTextBoxValueChanged(string val);
    public delegate void ListItemChecked(string index);
    public delegate void QuantityButtonClicked(string qty, string batchNumber);
    public delegate void ResidualQuantityButtonClicked(string filledQty, string residualQty);
    public delegate string SearchButtonClicked();
    public delegate void SearchContainerButtonClicked(string ownerNo, string manufacturerNo);
}
