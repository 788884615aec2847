namespace Vallalor.Babel.Transaction
{
    /// <summary>
    /// Every transaction in the program. None is the last member, so the default value is
    /// MasterdataMaintenance.
    /// </summary>
    public enum Transactions
    {
        MasterdataMaintenance,
        Filling,
        CheckFilling,
        Palletisation,
        Testing,
        Analysis,
        ExtraLoad,

        /// <summary>
        /// Online delivery variants, which differ by the kind of delivery created.
        /// </summary>
        OnlineDelivery,
        OnlineDeliveryCreate,
        OnlineDeliveryReturn,
        OnlineDeliveryClaim,
        OnlineDeliveryCostCenter,
        OnlineDeliveryProductionOrder,
        OnlineDeliveryCreateStock,
        OnlineDeliveryCreateFreeOfCharge,
        OnlineDeliveryCreateForAllCustomers,
        OnlineDeliveryCreateWithTransport,

        /// <summary>
        /// Offline delivery variants.
        /// </summary>
        OfflineDelivery,
        OfflineDeliveryReturn,
        OfflineDeliveryClaim,

        Picking,

        LoadVehicle,
        Unloading,

        TollManufacturing,

        /// <summary>
        /// Sorting sub-transactions. They match the SortDirection members.
        /// </summary>
        Sorting,
        SortingReturnClaims,
        SortingMoveFromBlocked,
        SortingMoveToStorageLoc,
        SortingChangeEmptyProduct,

        SortingArea,

        SortingAreaEmpties,

        StockTaking,
        ContainerServices,
        ProductRededication,
        ExitBabel,
        CrossBorderMovement,
        RemoveOfflineLock,
        Calibration,
        ContainerList,
        ScrapGas,
        ReprintBatchLabel,
        ShipmentDeliveryOnline,
        LoginToOtherPlant,
        AlertExpiredTestDate,
        GroupFilling,
        ClaimLabel,
        ReduceContent,
        CompletePicking,
        /// <summary>
        /// The members marked Containerservice only are used only inside container services.
        /// </summary>
        ReturnPlant,     //Containerservice only
        ToBlockedStock,  //Containerservice only
        ToClaimedStock,   //Containerservice only
        DeliverEmpties, //Containerservice only
        PrintDeliveryAfterCreation,
        MdmChangeMaterial,
        ChangeContainerPlant,
        CorrectContainerPlant,  //Containtainerservice only
        ChangeFull2Empty,   //Containerservice only
        ChangeEmpty2Full,   //Containerservice only
        PackagingRelease,
        EmptyRededication,
        FillMassProduct,
        Lims,
        /// <summary>
        /// Delivery sub-transactions other than the kinds above (e.g. after leaving a delivery).
        /// </summary>
        OnlineDeliveryOther,
        OfflineDeliveryOther,
        /// <summary>
        /// Adding fulls or empties to the sorting area.
        /// </summary>
        AddFullToSortingArea,
        AddEmptyToSortingArea,
        None,

        /// <summary>
        /// SAP authorisation keys of the menu applications (PT_AUTHORISATION). Each one is the same
        /// value as the transaction it grants, so a key received from SAP and the transaction
        /// checked inside the application are one right.
        /// </summary>
        masterdata = MasterdataMaintenance,
        palletize = Palletisation,
        produceProducts = Filling,              //fill bottles and check filling
        batchCookingAtBreweryUnit = FillMassProduct,
        analyse = Analysis,
        releasePackaging = PackagingRelease,
        prodCost = TollManufacturing,
        onlineDelivery = OnlineDelivery,
        pickBottle = Picking,
        loading = LoadVehicle,
        unloading = Unloading,
        claimsPic = SortingReturnClaims,
        frozenstockPic = SortingMoveFromBlocked,
        warehousePic = SortingMoveToStorageLoc,
        emptiesPic = SortingChangeEmptyProduct,
        sortingPic = SortingArea,
        inventory = StockTaking,
        containerSearch = ContainerServices,
        rededicateProductTara = ProductRededication,
        containerList = ContainerList,
        switchOff = ScrapGas,
        reprintLabelHuManagement = ReprintBatchLabel,
        reduceContent = ReduceContent,
        containerMovementPlant = ReturnPlant,
        quarantine = ToBlockedStock,
        claims = ToClaimedStock,
        containerMovement = Testing,            //scrap container and testing
        lims = Lims,
     }
}
