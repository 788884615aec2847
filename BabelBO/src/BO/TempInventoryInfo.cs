/*
 * Holds four inventory attributes: fiscal year, storage location number, stock type and container
 * state. Each backing field starts as an empty string, so reading a property before it is set
 * gives an empty string and not null.
 */
namespace Vallalor.Babel.BO
{
    public class TempInventoryInfo
    {
        private string fiscalYear = string.Empty;
        public string FiscalYear
        {
            get { return fiscalYear; }
            set { fiscalYear = value; }
        }

        private string storeLocNumber = string.Empty;
        public string StoreLocNumber
        {
            get { return storeLocNumber; }
            set { storeLocNumber = value; }
        }

        private string stockType = string.Empty;
        public string StockType
        {
            get { return stockType; }
            set { stockType = value; }
        }

        private string containerState = string.Empty;
        public string ContainerState
        {
            get { return containerState; }
            set { containerState = value; }
        }
    }
}
