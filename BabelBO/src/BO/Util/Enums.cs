namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// States which input the quantity depends on: the product only, the container type, the
    /// container state, or both of these.
    /// </summary>
    public enum AvailableDataForQuantity
    {
        //Verbundstuecktyp und Behaeltnisstand Produkt abhaengig
        Product,                
        
        //Verbundstuecktyp Produkt und Behaeltnisstand abhaengig
        ContainerTypeOnly,      
        
        //Behaeltnisstand Produkt und Verbundstuecktyp abhaengig
        ContainerStatusOnly,    
        
        //Verbundstuecktyp und Behaeltnisstand Produkt und Abfragedialog abhaengig
        ContainerTypeAndStatus, 
        
        //Behaeltnisstand und Verbundstuecktyp Produkt und abgefragter Dialog unabhaengig
        NoContainerNoStatus     
    }

    /// <summary>
    /// Fields that a test search can look up a container by.
    /// </summary>
    public enum TestSearchCriteria
    {
        Barcode,
        Containernumb,
        CustomerNumber,
        ManufacturerId,
        ManufCylNumber,
        StampedFor
    }

    /// <summary>
    /// Kinds of sorting movement. ReturnFromPlant is the first member and so the default value.
    /// </summary>
    public enum SortDirection
    {
        ReturnFromPlant,
        FromBlockedStock,
        ChangeStorageLocation,
        ChangeEmptyMaterial
    }
}
