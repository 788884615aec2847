/*
 * Process-wide facade over a persistence connector that is loaded by reflection. Most members
 * forward directly to that connector, so Initialise must run before any other call. The class also
 * keeps an in-memory undo transaction. Objects registered between StartUndoTransaction and the
 * commit or rollback are snapshotted once for each type and identifier, and displaced objects are
 * kept on a side list. Rollback restores all of them, while commit persists them when offline and
 * then drops the snapshots.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Session;


namespace Vallalor.Babel.Persistence
{
    public class PersistenceConnection
    {
        /// <summary>
        /// The only instance; the private constructor prevents any others.
        /// </summary>
        public static readonly PersistenceConnection Instance = new PersistenceConnection();

        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Stays null until Initialise runs, and every forwarding member dereferences it.
        /// </summary>
        private IPersistenceConnector connector;

        /// <summary>
        /// Maps runtime type to a Hashtable from caller identifier to IUndoObject. A null value
        /// means no undo transaction is open.
        /// </summary>
        private System.Collections.Hashtable undoHash;
        /// <summary>
        /// Set while a rollback runs, so AddUndoObject ignores any registrations made during it.
        /// </summary>
        private bool undoInProgress;

        /// <summary>
        /// Holds objects pushed out of undoHash when a different undo object arrives under the same
        /// type and identifier. These are undone after the hashed ones.
        /// </summary>
        private System.Collections.Generic.List<IUndoObject> undoList = 
			new System.Collections.Generic.List<IUndoObject>();

        private PersistenceConnection()
        {
        }

        public bool TransactionIsRunning
        {
            get { return connector.TransactionIsRunning; }
        }

        public bool UndoTransactionRunning
        {
            get { return !(undoHash == null); }
        }
       
        /// <summary>
        /// If the named type is missing, Assembly.CreateInstance returns null and later calls fail.
        /// A type that does not implement IPersistenceConnector throws InvalidCastException here.
        /// </summary>
        public void Initialise(string assembly, string className)
        {
            System.Reflection.Assembly persistenceAssembly = 
                System.Reflection.Assembly.Load(assembly);
            connector = (IPersistenceConnector)persistenceAssembly.CreateInstance(className);
        }

        public void StartUp()
        {
            connector.StartUp();
        }

        public void ShutDown()
        {
            connector.ShutDown();
        }

        public void StartTransaction()
        {
            connector.StartTransaction();
        }

        public void CommitTransaction()
        {
            connector.CommitTransaction();
        }

        public void RollbackTransaction()
        {
            connector.RollbackTransaction();
        }

        public void Backup()
        {
            connector.Backup();
        }

        public void DeleteBackup()
        {
            connector.DeleteBackup();
        }

        public void SaveOfflineTicket()
        {
            connector.SaveOfflineTicket();
        }

        public void SaveProductGroup()
        {
            connector.SaveProductGroup();
        }

        public LastSyncTimeStamp GetLastSyncTimeStamp(string companycode)
        {
            return connector.GetLastSyncTimeStamp(companycode);
        }

        public ProductMapper GetProductMapper(string companycode)
        {
            return connector.GetProductMapper(companycode);
        }

        public System.Collections.Generic.List<AvailableExtraService> GetServiceProducts(string companycode)
        {
            return connector.GetServiceProducts(companycode);
        }

        public Product GetProduct(string Oid)
        {
            return connector.GetProduct(Oid);
        }

        public System.Collections.Hashtable GetProducts()
        {
            return connector.GetProducts();
        }

        public OfflineContainer GetOfflineContainer(string barcode)
        {
            return connector.GetOfflineContainer(barcode);
        }

        public IContainer GetContainer(string barcode)
        {
            return connector.GetContainer(barcode);
        }

        public void UpdateLastSyncTimeStamp(LastSyncTimeStamp lsts)
        {
            connector.UpdateLastSyncTimeStamp(lsts);
        }

        public void UpdateProductMapping(ProductMapping mapping)
        {
            connector.UpdateProductMapping(mapping);
        }

        public void UpdateProductMapper(ProductMapper mapper)
        {
            connector.UpdateProductMapper(mapper);
        }

        public void UpdateProduct(Product product)
        {
            connector.UpdateProduct(product);
        }

        public void UpdateShipment(Shipment shipment)
        {
            connector.UpdateShipment(shipment);
        }

        public void UpdateDelivery(Delivery delivery)
        {
            connector.UpdateDelivery(delivery);
        }

        public void DeleteProductInformation()
        {
            connector.DeleteProductInformation();
        }

        public void DeleteOfflineTicket()
        {
            connector.DeleteOfflineTicket();
        }

        /// <summary>
        /// Starting again while a transaction is open keeps the existing registry and its
        /// snapshots.
        /// </summary>
        public void StartUndoTransaction()
        {
            if (undoHash != null) return;

            undoHash = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Needs an open undo transaction, because a null undoHash makes the loop throw. Offline,
        /// each hashed object is first written through the connector. Entries in undoList are only
        /// cleared by ResetUndo.
        /// </summary>
        public void CommitUndoTransaction()
        {
            foreach (System.Collections.Hashtable typeHash in undoHash.Values)
            {
                foreach (IUndoObject undoObj in typeHash.Values)
                {
                    if (!BabelSession.Instance.BabelIsOnline)
                    {
                        connector.UpdateUndoObject(undoObj);
                    }
                    undoObj.DeleteUndoData();
                }
            }

            ResetUndo();
        }

        /// <summary>
        /// Restores the hashed objects first, then the displaced ones in the order they were added,
        /// and then closes the transaction.
        /// </summary>
        public void RollbackUndoTransaction()
        {
            undoInProgress = true;

            foreach (System.Collections.Hashtable typeHash in undoHash.Values)
            {
                foreach (IUndoObject undoObj in typeHash.Values)
                {
                    undoObj.PerformUndo();
                    undoObj.DeleteUndoData();
                }
            }

            foreach (IUndoObject undoObj in undoList)
            {
                undoObj.PerformUndo();
                undoObj.DeleteUndoData();
            }

            ResetUndo();
            undoInProgress = false;
        }

        /// <summary>
        /// Does nothing outside an undo transaction or during a rollback. Runs under the registry's
        /// SyncRoot lock, creates the per-type table on first use, and calls CloneUndoData only
        /// when obj is newly stored.
        /// </summary>
        public void AddUndoObject(IUndoObject obj, object identifier)
        {
            if (undoHash == null || undoInProgress) return;

            System.Collections.Hashtable typeHash = null;

            // object is already present in (modified or in setUnit method) -> remove from the list
            
            Type type = obj.GetType();

            lock (undoHash.SyncRoot)
            {
                typeHash = undoHash[type] as System.Collections.Hashtable;

                if (typeHash == null)
                {
                    typeHash = new System.Collections.Hashtable();
                    undoHash.Add(type, typeHash);
                }
                else if (typeHash.Contains(identifier))
                {
                    // When the UndoIdentifier matches, the object is already tracked and its first
                    // snapshot is kept. Otherwise the old entry moves to undoList, so it can still
                    // be rolled back, and obj takes its slot.
                    if ((typeHash[identifier] as IUndoObject).UndoIdentifier.Equals(obj.UndoIdentifier))
                    {
                        return;
                    }
                    else
                    {
                        undoList.Add(typeHash[identifier] as IUndoObject);
                        typeHash.Remove(identifier);
                    }
                }

                typeHash.Add(identifier, obj);
                obj.CloneUndoData();
            }
        }

        /// <summary>
        /// Closes the undo transaction; later AddUndoObject calls are ignored until
        /// StartUndoTransaction runs again.
        /// </summary>
        public void ResetUndo()
        {
            this.undoHash = null;
            this.undoList = new List<IUndoObject>();
        }

        /// <summary>
        /// True when an open registry holds any type other than Delivery. Only Delivery entries
        /// give false, Delivery plus any other type gives true, and an empty registry gives false.
        /// </summary>
        public bool UndoRequiresEDeliveryDeletion
        {
            get
            {
                if (undoHash == null || undoInProgress) return false;

                foreach (Type t in undoHash.Keys)
                {
                    if (!t.Equals(typeof(Delivery)))
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
