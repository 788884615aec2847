using Vallalor.Babel.BO;

namespace Vallalor.Babel.Utility.Database
{
    /// <summary>
    /// The kinds of inventory error, as the byte flags of InventoryError.
    /// </summary>
    public class InventoryErrorType
    {
        /// <summary>
        /// Error codes to pass to InventoryError.AddError.
        /// </summary>
        public static class CODE
        {
            public const byte CompanyCode = InventoryError.CompanyCode;
            public const byte Plant = InventoryError.Plant;
            public const byte StorageLoc = InventoryError.StorageLocation;
            public const byte StockType = InventoryError.StockType;
            public const byte ContainerState = InventoryError.ContainerState;
            public const byte Offline = InventoryError.Offline;
        }
    }
}
