/*
 * Holds an offline container's data as a persistent object, with most properties reading and
 * writing fields of one ZMCT_S_OFFLINE_CONTAINER_ALTER record directly. Company code, sold-to
 * party and the two resolved Product objects live outside that record and are set by the caller.
 * The record's status decides whether the container counts as full, and that choice picks which of
 * the two products Material returns.
 */
using Vallalor.Babel.Persistence;
using Vallalor.Babel.SapWas;
using System;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// Container truck offline
    /// </summary>
    public class OfflineContainer : APersistentObject {
        #region variables
        ZMCT_S_OFFLINE_CONTAINER_ALTER offlineContainer;
        Product matEmpty;
        Product matFull;
        string buKrs = string.Empty;
        string soldToParty = string.Empty;
        #endregion

        #region constructors

        /// <summary>
        /// MatEmpty and MatFull stay null here, so Material returns null until the caller assigns
        /// them.
        /// </summary>
        public OfflineContainer(ZMCT_S_OFFLINE_CONTAINER_ALTER offlineContainer, string bukrs) {
            this.offlineContainer = offlineContainer;
            this.buKrs = bukrs;
        }

        /// <summary>
        /// Starts with an empty record and an empty company code, so both Oid properties begin with
        /// "#" until BuKrs is set.
        /// </summary>
        public OfflineContainer() {
            this.offlineContainer = new ZMCT_S_OFFLINE_CONTAINER_ALTER();
        }
        #endregion

        #region properties
        public string BuKrs {
            get { return buKrs; }
            set { buKrs = value; }
        }

        public string Barcode {
            get { return offlineContainer.BARCODE; }
            set { offlineContainer.BARCODE = value; }
        }

        public string BatchNumber {
            get { return offlineContainer.BATCHNUMBER; }
            set { offlineContainer.BATCHNUMBER = value; }
        }

        public string LockNumber {
            get { return offlineContainer.LOCKNUMBER; }
            set { offlineContainer.LOCKNUMBER = value; }
        }

        public string LockType {
            get { return offlineContainer.LOCKTYPE; }
            set { offlineContainer.LOCKTYPE = value; }
        }

        public string MatNrEmpty {
            get { return offlineContainer.MATNR_EMPTY; }
            set { offlineContainer.MATNR_EMPTY = value; }
        }

        public string MatNrFull {
            get { return offlineContainer.MATNR_FULL; }
            set { offlineContainer.MATNR_FULL = value; }
        }
        /// <summary>
        /// Joins company code and material number, e.g. BuKrs "1000" and MatNrFull "4711" give
        /// "1000#4711"; MatNrEmptyOid builds its key the same way from MatNrEmpty.
        /// </summary>
        public string MatNrFullOid {
            get { return this.BuKrs + "#" + this.MatNrFull; }
        }
        public string MatNrEmptyOid {
            get { return this.BuKrs + "#" + this.MatNrEmpty; }
        }

        public string Plant {
            get { return offlineContainer.PLANT; }
            set { offlineContainer.PLANT = value; }
        }

        public string StorageLoc {
            get { return offlineContainer.STORAGELOC; }
            set { offlineContainer.STORAGELOC = value; }
        }

        public string Status {
            get { return offlineContainer.STATUS; }
            set { offlineContainer.STATUS = value; }
        }

        public string StockType {
            get { return offlineContainer.STOCKTYPE; }
            set { offlineContainer.STOCKTYPE = value; }
        }
        public Product MatEmpty {
            get { return matEmpty; }
            set { matEmpty = value; }
        }

        public Product MatFull {
            get { return matFull; }
            set { matFull = value; }
        }

        /// <summary>
        /// Follows IsFull: status "02" returns MatFull, and any other status returns MatEmpty.
        /// </summary>
        public Product Material {
            get {
                if (!IsFull)
                    return MatEmpty;
                else
                    return MatFull;
            }
        }
        /// <summary>
        /// Only the exact string "02" counts as full; a null Status makes the Equals call throw.
        /// </summary>
        public bool IsFull {
            get { return Status.Equals("02"); }
        }

        public string ContainerNumb {
            get { return offlineContainer.CONTAINERNUMB; }
            set { offlineContainer.CONTAINERNUMB = value; }
        }

        public string SoldToParty {
            get { return soldToParty; }
            set { soldToParty = value; }
        }
        #endregion

        /// <summary>
        /// Identity is the runtime type name plus the barcode, e.g.
        /// "Vallalor.Babel.BO.OfflineContainer#ABC", so two containers of the same type with equal
        /// barcodes share an identifier whatever their other fields hold.
        /// </summary>
        public override object GetIdentifier() {
            return this.GetType().ToString() + "#" + Barcode;
        }
    }
}
