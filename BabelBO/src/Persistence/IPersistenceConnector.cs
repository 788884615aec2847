/*
 * Local storage gateway declaring a start-up/shut-down pair, backup calls, and a transaction trio
 * with a TransactionIsRunning flag. It also reads and writes products, product mappers, sync time
 * stamps, offline tickets and containers, shipments, deliveries and undo objects. Sync stamps,
 * mappers and service products are looked up per company code.
 */
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.Persistence
{
    public interface IPersistenceConnector
    {
        void StartUp();

        void ShutDown();

        void StartTransaction();

        void CommitTransaction();

        void RollbackTransaction();

        bool TransactionIsRunning { get; }

        void Backup();

        void DeleteBackup();

        void SaveOfflineTicket();

        void SaveProductGroup();

        LastSyncTimeStamp GetLastSyncTimeStamp(string companycode);

        ProductMapper GetProductMapper(string companycode);

        List<AvailableExtraService> GetServiceProducts(string companycode);

        /// <summary>
        /// Looks up one product by an Oid string. GetProducts instead returns a non-generic
        /// Hashtable, so its entries need casts.
        /// </summary>
        Product GetProduct(string Oid);

        Hashtable GetProducts();

        OfflineContainer GetOfflineContainer(string barcode);

        IContainer GetContainer(string barcode);
        
        void UpdateLastSyncTimeStamp(LastSyncTimeStamp lsts);

        void UpdateProductMapping(ProductMapping mapping);

        void UpdateProductMapper(ProductMapper mapper);

        void UpdateProduct(Product product);

        void UpdateShipment(Shipment shipment);

        void UpdateDelivery(Delivery delivery);

        void UpdateUndoObject(IUndoObject obj);

        void DeleteProductInformation();

        void DeleteOfflineTicket();
    }
}
