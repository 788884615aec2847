using System.Collections;
using Vallalor.Babel.BO;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.Validators
{
    /// <summary>
    /// Errors that validation can report for a container. IsError takes one of these values.
    /// </summary>
    public enum ValidatingError
    {
        ContainerPicked,       /* This error is raised when disabling the service card */
        PlantChangeWithoutAuth,	/* user changes to another plant without being authorized to do that */
        WrongCompanyCode,		/* danger! message has to be build in cyl and check*/
        ContainerOffline,		/* container not available per offline mode */
        WrongContainerType,		/* container type wrong for transaction */
        IncompleteServerData,   /* container has been transmitted to SAP with incomplete data */
        TemporaryContainerScanned,      /* scanned container number not yet in SAP (only valid until a server request has been done) */
        TemporaryBarcodeScanned,        /* scanned barcode not yet in SAP (only valid until a server request has been done) */
        WrongDateTimeFormat,
        NoValidEmptyMaterial,
        NoValidFullMaterial,
        NoValidContentMaterial,
        NoValidActualAmount,
        NoValidCustomerNumber,
        MissingAufnr,
        MissingMaxCylQty,
        MissingNextImpdate,
        MissingContainerNumb,
        MissingActualtare,
        MissingCertifnumber,
        MissingCleandate,
        MissingCompletetare,
        MissingManufbatch,
        MissingManufcylnumber,
        MissingManufdate,
        MissingManufId,
        MissingOrigincode,
        MissingTestPressure,
        MissingTextoncyl,
        MissingValvesernumber,
        MissingWatercapa,
        MissingWeight,
        MissingWorkingpressure,
        MissingPorousMass,
        MissingBatchNumber,
        /// <summary>
        /// Stands for several missing client data fields at once.
        /// </summary>
        IncompleteClientData,   /* many, one of them -> returns number of errors */
        BundledCylinderScanned, /* e.g. 2000 mm tube */
        WrongPlant,
        WrongStorageLocation,
        WrongStockType,
        WrongContainerState,
        /// <summary>
        /// A stopping error. The process does not continue when this is reported.
        /// </summary>
        ExpiredTestDate,         /* test date is older than allowable for filled transactions -> process will be stopped */
        ExpiredBestBeforeDate,
        UnderRunMinRemainingShelfLife,
        ContainerMessageError,
        ContainerMessageInfo,
        ExistingManufDataCylinder,
        ContainerScrapped,
        OwnershipMismatch,        // Eigentumsverhältnis stimmt nicht
        /// <summary>
        /// Kept last. Any member added after it would change its integer value.
        /// </summary>
        UnexpectedError             // value is managed explicitly in the registered error handler functions
    }

    /// <summary>
    /// Validates the container for one transaction. Set Container first, then call Validate, then
    /// read Errors or HasErrors.
    /// </summary>
    public interface IValidator
    {
        void Validate(Transactions code);

        /// <summary>
        /// Tests for one error kind after Validate has run.
        /// </summary>
        bool IsError(ValidatingError error);

        string GetErrorMessage(ValidatingError error);

        /// <summary>
        /// Sets the container.
        /// </summary>
        /// <value>The container.</value>
        IContainer Container { set; }

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        bool HasErrors { get; }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>The errors.</value>
        Hashtable Errors { get; }
    }
}
