namespace Vallalor.Babel.BO {
    /// <summary>
    /// class mapping the byte value of the inventory error
    /// to flags
    /// </summary>
    public class InventoryError {

        /// <summary>
        /// Error code for different company code
        /// </summary>
        public const byte CompanyCode = 1;
        /// <summary>
        /// Error code for different plant.
        /// </summary>
        public const byte Plant = 2;
        /// <summary>
        /// Error code for different storage location.
        /// </summary>
        public const byte StorageLocation = 4;
        /// <summary>
        /// Error code for different stock type.
        /// </summary>
        public const byte StockType = 8;
        /// <summary>
        /// Error code for different container status.
        /// </summary>
        public const byte ContainerState = 16;
        /// <summary>
        /// Error code for offline container.
        /// </summary>
        public const byte Offline = 32;
        /// <summary>
        /// Error code for different best before date.
        /// </summary>
        public const byte BestBeforeDate = 64;
        /// <summary>
        /// Error code for different test date.
        /// </summary>
        public const byte TestDate = 128;

        /// <summary>
        /// rc holds the errors that were raised and counted; config marks which flag bits count as
        /// errors.
        /// </summary>
        byte rc;
        byte config;

        /// <summary>
        /// Constructor for inventory error.
        /// </summary>
        /// <param name="config">The configuration. Container flags for different errors where errors are acceptable or not.</param>
        internal InventoryError(byte config) {
            this.rc = 0;
            this.config = config;
        }

        /// <summary>
        /// Error code for container.
        /// </summary>
        public byte ErrorCode {
            get { return rc; }
        }

        /// <summary>
        /// True if no error occured.
        /// </summary>
        public bool NoError {
            get { return rc == 0; }
        }

        /// <summary>
        /// True if the passed error code is configured as an actual error.
        /// </summary>
        /// <param name="rc">The error code to test.</param>
        /// <returns>True if the passed error code is configured as an actual error.</returns>
        public bool IsError(byte rc) {
            // True if any of the given bits is configured. With config 6 (plant and storage
            // location), IsError(2) is true and IsError(1) is false.
            return (config & rc) > 0;
        }

        /// <summary>
        /// Adds the given error to the container if the given error is configured
        /// as an acutal error.
        /// </summary>
        /// <param name="rc">The error to add.</param>
        public void AddError(byte rc) {
            if (this.IsError(rc)) {
                // Unconfigured errors are dropped silently and never show up in ErrorCode.
                this.rc |= rc;
            }
        }
    }
}
