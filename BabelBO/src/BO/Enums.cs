namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Member order sets the underlying integer values, from Bar300 = 0 up to Undetermined = 7. If
    /// these values are stored or compared as numbers, add new members only at the end.
    /// </summary>
    public enum Pressure  // see ContainerMaster.Druckerzeugung
    {
        /// <summary>
        /// /100"
        /// </summary>
        Bar300,
        /// <summary>
        /// /100"
        /// </summary>
        Bar200,
        /// <summary>
        /// 7 
        /// </summary>
        Bar150,             //CO2 Tube pack and SF6 Tube pack in masterdata they have 200 or 150 bar...in SAP it is just "7".....by convention we insert 150 bar

        /// <summary>
        /// 2
        /// </summary>
        OtherPressure,

        /// <summary>
        ///1
        /// </summary>
        Dissolved,

        /// <summary>
        /// 0
        /// </summary>
        NotApplicable,

        /// <summary>
        /// Empty and Undetermined come after the SAP-coded values and have no code comment of their
        /// own.
        /// </summary>
        Empty,

        Undetermined,
    }

    /// <summary>
    /// Columns that a product list can show. Each column maps to a Displayed member of
    /// IProductItem.
    /// </summary>
    public enum ProductListColumnType
    {
        /// <summary>
        /// description of the item
        /// </summary>
        Description,

        /// <summary>
        /// material number of the item
        /// </summary>
        MaterialNumber,

        /// <summary>
        /// also must be removed from the  displayed type of container
        /// </summary>
        Status,

        OrderedQuantity,

        ActualQuantity,

        Volume,

        VolumeUnit,

        SalesUnit,

        /// <summary>
        /// Item type, mapped to the Matkl field.
        /// </summary>
        ItemType, // Matkl

        StorageLocation, // Lgort

        StockType,       // Bestandsart

        SalesOrder,       // Vbeln
        
		/// <summary>
		/// Sales order item, mapped to the Posnr field.
		/// </summary>
		SalesOrderItem	// Posnr
    }

    /// <summary>
    /// Read-only display values for one product row. Modified and DetailsDisplayed are the only
    /// values the list can change.
    /// </summary>
    public interface IProductItem
    {
        string DisplayedMaterialNumber { get; }

        decimal DisplayedQuantityOrdered { get; }

        decimal DisplayedQuantityActual { get; }

        string DisplayedDescription { get; }

        bool IsCustomerOwned { get; }

        bool IsContainerProduct { get; }        

        string DisplayedStatus { get; }

        string DisplayedVolume { get; }

        string DisplayedVolumeUnit { get; }

        string DisplayedSalesUnit { get; }

        string DisplayedItemType { get; }

        string DisplayedStockType { get; }

        string DisplayedStorageLocation { get; }

        /// <summary>
        /// Set when the row should be shown as faulty.
        /// </summary>
        bool IsError { get; }

        bool Modified { get; set; }

        bool DetailsDisplayed { get; set; }

        DisplayType DisplayType { get; }

        string DisplayedContainerType { get; }

        string DisplayedSalesOrder { get; }

        string DisplayedSalesOrderItem { get; }
    }

    /// <summary>
    /// An item offered in a multiple-choice dialog. The item comes with a one-line text and a
    /// line-separated text.
    /// </summary>
    public interface IMultipleChoiceItem
    {
        string MultipleChoiceText { get; }

        string MultipleChoiceTextLineSeparated { get; }
    }

    public interface IService : IContainerItem
    {
        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <value>The product.</value>
        Product Product { get; }
    }

    /// <summary>
    /// Sort order for product lists. None is the first member and so the default value.
    /// </summary>
    public enum SortType
    {
        None,
        containerTypeDescription,
        trackingTypeContainerTypeDescription,
        description,
    }

    /// <summary>
    /// Identifiers for configurable texts, such as the company name and the print footer.
    /// </summary>
    public enum TextId
    {
        FillingMedical,
        Analysis,
        CompanyName,
        PrintFooter,
        RetestQa
    }

    /// <summary>
    /// A container item that can be tested and exposes its product.
    /// </summary>
    public interface ITestable 
        : IContainerItem
    {
        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <value>The product.</value>
        Product Product { get; }
    }
}
