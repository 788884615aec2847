/*
 * Keeps the driver application's data in a local SQLite file and mirrors it in the shared
 * CacheManager. Reads are served from that cache. StartUp fills it once: sync time stamps and
 * product master data always, and the whole offline ticket graph (plant, user, customers,
 * shipment, deliveries, containers, untracked items, texts) only when the constructor found an
 * OfflineTicket row. Writes take the other direction: each Save or Update method registers the
 * object with the cache first, and the result of cacheManager.Add decides whether an UPDATE or an
 * INSERT is built. The SQL text is then queued in the AsyncManager instead of being executed
 * directly. The loaders must run in a fixed order, because each one links its rows to objects that
 * earlier loaders have already cached.
 */
using System;
using SQLite;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Droid.Util;

namespace Vallalor.Babel.Droid
{
    /// <summary>
    /// The global singleton database class. It implements a generic SQLite access for all
    /// supported database tables.
    /// </summary>
    [global::Android.Runtime.PreserveAttribute(AllMembers=true)]
    internal class Database : IPersistenceConnector
    {
		/// <summary>
		/// Lock object for direct work on the connection: table creation, backup rotation, sequence
		/// resets, Close and PerformAsyncCommand all take it. The Load methods query the connection
		/// without taking it.
		/// </summary>
		private object SyncRoot;
		/// <summary>
		/// The one SQLite connection of this instance. It is opened on the path from
		/// AndroidPathUtil, which BackupDB also uses to locate the file it copies.
		/// </summary>
		private SQLiteConnection connection;
        /// <summary>
        /// Receives this instance at construction. Every write path below queues its SQL text here
        /// through Add2Transaction instead of executing it directly, and transaction and backup
        /// requests are forwarded to it as well.
        /// </summary>
        private AsyncManager asyncManager;
        /// <summary>
        /// Set once StartUp has filled the cache, so later StartUp calls return at once. Nothing in
        /// this class resets it, so clearing caches with DeleteOfflineTicket does not make StartUp
        /// load again on the same instance.
        /// </summary>
        private bool loadedToCache = false;
        /// <summary>
        /// LoadUser uses it to decrypt User.Password, and SaveUser uses it to encrypt the password
        /// again. Only the encrypted text is written into the User table, and only the decrypted
        /// text is held on the cached User.
        /// </summary>
        private StringCrypto crypto = new StringCrypto();
        /// <summary>
        /// The shared cache, keyed by type plus a per-type key such as barcode, Oid, company code
        /// or document number. Every public getter of this class reads only from here and never
        /// queries SQLite.
        /// </summary>
        private CacheManager cacheManager = CacheManager.Instance;
        public const string folderBabelDB = @"BabelDB";
        #region Constant strings of SQL statements
        /// <summary>
        /// Counts every schema object in the file. A result of zero means a freshly created, empty
        /// database file, and only then does the constructor call CreateTables.
        /// </summary>
        private const string dbIsEmptyStatement = "select count(*) from sqlite_master;";
        /// <summary>
        /// BackupDB appends these three extensions to the backup file name and rotates the copies
        /// through them: new becomes old, and old becomes oldest.
        /// </summary>
        private const string newFileExt = "new";
        private const string oldFileExt = "old";
        private const string oldestFileExt = "oldest";
        private const string connectionStartString = "Data Source=";
        private const string backupDirectory = "Backup";
        private const string connectionWinCEPostfix = @"\Data\babel.db;New=False;Compress=True;";
        private const string connectionWin32 = "Data Source=Data\\babel.db;New=False;Compress=True;";
        /// <summary>
        /// GetQuotedString replaces each single quote in a value with two single quotes, so the
        /// quote inside the value does not end the SQL literal early. For example, it's becomes
        /// 'it''s'.
        /// </summary>
        private const string Quote = "'";
        private const string DoubleQuote = "''";
        /// <summary>
        /// Used both as the column separator in CommonContainerSaveString and as the decimal comma
        /// that GetQuotedString(decimal) turns into a dot.
        /// </summary>
        private const string Separator = @",";
        private const string Terminator = @")";
        /// <summary>
        /// GetQuotedString(bool) writes these as quoted text, so boolean columns such as
        /// Delivery.IsOpen are stored as '1' or '0'.
        /// </summary>
        private const string True = "1";
        private const string False = "0";

        private const string commonContainerFieldList = "Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct";
        #endregion

        /// <summary>
        /// Opens the file, creates the schema when the file is empty, then builds the AsyncManager
        /// and derives the session's online flag. The schema must exist before CheckOfflineTicket
        /// queries the OfflineTicket table. StartUp later reads BabelIsOnline to decide whether the
        /// offline ticket data is loaded at all.
        /// </summary>
        public Database()
		{
			SyncRoot = new object();
            // Opening on a path with no file behind it gives an empty database, and the
            // empty-schema check below then creates the tables.
            connection = new SQLiteConnection(AndroidPathUtil.GetDbFilePath());
            // Android's SQLite takes double-quoted string literals, which statements below use.
            SQLitePCL.raw.sqlite3_db_config(connection.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 1, out int dqsEnabled);
            // Create drivers database tables if requried
            if (connection.ExecuteScalar<long>(dbIsEmptyStatement) == 0)
            {
                CreateTables();
            }
            // Created only after the schema exists, so that everything it is later asked to run
            // finds its tables in place.
            asyncManager = new AsyncManager(this);
            // Any row in OfflineTicket means a ticket was saved earlier, so the session starts
            // offline. For example, one row gives BabelIsOnline false, and an empty table gives
            // true.
            BabelSession.Instance.BabelIsOnline = !CheckOfflineTicket();
        }

        /// <summary>
        /// Transaction state lives entirely in the AsyncManager. This class keeps no flag of its
        /// own.
        /// </summary>
        public bool TransactionIsRunning
        {
            get { return asyncManager.TransactionIsRunning; }
        }

        /// <summary>
        /// Forwards to the AsyncManager. The StartDBTransaction and CommitDBTransaction members
        /// further down are empty, so these forwarding methods are the ones that have an effect.
        /// </summary>
        public void StartTransaction()
        {
            asyncManager.StartTransaction();
        }

        /// <summary>
        /// Forwards the commit to the AsyncManager, which owns the queued statements of the running
        /// transaction.
        /// </summary>
        public void CommitTransaction()
        {
            asyncManager.CommitTransaction();
        }

        /// <summary>
        /// Forwards the rollback to the AsyncManager. Cache changes already made by Save or Update
        /// methods are not undone here.
        /// </summary>
        public void RollbackTransaction()
        {
            asyncManager.RollbackTransaction();
        }

        /// <summary>
        /// Only registers a backup request with the AsyncManager. No file is copied inside this
        /// call; the file rotation itself is implemented in BackupDB.
        /// </summary>
        public void Backup()
        {
            asyncManager.AddBackupRequest();
        }

        /// <summary>
        /// Does something only while the AsyncDataProcessor is active. It requests a shutdown and
        /// then blocks until the Idle handle is signalled, so the caller continues only after the
        /// processor reports idle. The connection stays open; Close is a separate call.
        /// </summary>
        public void ShutDown()
        {
            if (AsyncDataProcessor.IsActive)
            {
                AsyncDataProcessor.Shutdown();
                AsyncDataProcessor.Idle.WaitOne();
            }
        }

        /// <summary>
        /// Enables synchronous execution of sql statements.
        /// </summary>
        /// <param name="sql">sql statement to be execute.</param>
        public void PerformAsyncCommand(string sql)
        {
            // Shares SyncRoot with CreateTables, BackupDB, ResetAutoIncrement and Close. A
            // statement therefore cannot run while the file is being copied or the connection is
            // being closed by those methods.
            lock(SyncRoot)
            {
                // The text is executed as given, with no quoting added. Nothing here catches
                // errors, so a failing statement throws to the caller.
                connection.Execute(sql);
                // The statement is logged only after Execute returns, so a statement that fails
                // leaves no log entry here.
                log.PersistenceFormat("Database: Performing Async command: {0}", sql);
            }
        }

		/// <summary>
        /// Creates different tables in SQLite database if not already existing.
        /// </summary>
        private void CreateTables()
		{
			// Runs only from the constructor, and only on an empty file. The CREATE TABLE
			// statements have no IF NOT EXISTS clause, so calling this on an existing schema would
			// fail on the first table.
			lock(SyncRoot)
			{
                // The Oid is AUTOINCREMENT, so SaveParameter inserts rows without an Oid, and
                // ResetAutoIncrement or the sequence deletes in DeleteOfflineTicket restart the
                // numbering.
                connection.Execute(
                    "CREATE TABLE Parameter(Oid INTEGER PRIMARY KEY AUTOINCREMENT,ParameterName VARCHAR(30),Companycode VARCHAR(4),ParameterValue VARCHAR(255));");

                // These are the 21 columns shared by every container table. Pallet, Bundle, IceBin
                // and Cylinder repeat them in the same order and append their own columns, which
                // is why CommonContainerSaveString and CommonContainerUpdateString work for all
                // five tables.
                connection.Execute(
                    "CREATE TABLE GenericContainer(Barcode VARCHAR(30),ContainerId VARCHAR(10),ContainerNumb VARCHAR(30),MatNrEmpty VARCHAR(18),MatNrFull VARCHAR(18),CompanyCode VARCHAR(30),ContainerType VARCHAR(2),CustomerNumber VARCHAR(10),Status VARCHAR(2),Plant VARCHAR(10),StorageLoc VARCHAR(4),StockType VARCHAR(10),LockUser VARCHAR(12),LockType VARCHAR(2),LockNumber VARCHAR(10),AufNr VARCHAR(10),PosNr VARCHAR(6),LastMovementNr VARCHAR(2),PickingNumber VARCHAR(17),DeliveryNumber VARCHAR(17),HasUnknownProduct VARCHAR(2),PRIMARY KEY(Barcode));");

                // Barcode is the primary key in each container table, so a barcode occurs at most
                // once per table but may occur in several tables. That is the case GetContainer
                // resolves by searching the tables in a fixed order.
                connection.Execute(
                    "CREATE TABLE Pallet(Barcode VARCHAR(30),ContainerId VARCHAR(10),ContainerNumb VARCHAR(30),MatNrEmpty VARCHAR(18),MatNrFull VARCHAR(18),CompanyCode VARCHAR(30),ContainerType VARCHAR(2),CustomerNumber VARCHAR(10),Status VARCHAR(2),Plant VARCHAR(10),StorageLoc VARCHAR(4),StockType VARCHAR(10),LockUser VARCHAR(12),LockType VARCHAR(2),LockNumber VARCHAR(10),AufNr VARCHAR(10),PosNr VARCHAR(6),LastMovementNr VARCHAR(2),PickingNumber VARCHAR(17),DeliveryNumber VARCHAR(17),HasUnknownProduct VARCHAR(2),MaxCylQty VARCHAR(2),PRIMARY KEY(Barcode));");

                // Bundle adds BatchNumber, BestBeforeDate and ClaimLabel after the common columns.
                // UpdateBundle writes them in that order.
                connection.Execute(
                    "CREATE TABLE Bundle(Barcode VARCHAR(30),ContainerId VARCHAR(10),ContainerNumb VARCHAR(30),MatNrEmpty VARCHAR(18),MatNrFull VARCHAR(18),CompanyCode VARCHAR(30),ContainerType VARCHAR(2),CustomerNumber VARCHAR(10),Status VARCHAR(2),Plant VARCHAR(10),StorageLoc VARCHAR(4),StockType VARCHAR(10),LockUser VARCHAR(12),LockType VARCHAR(2),LockNumber VARCHAR(10),AufNr VARCHAR(10),PosNr VARCHAR(6),LastMovementNr VARCHAR(2),PickingNumber VARCHAR(17),DeliveryNumber VARCHAR(17),HasUnknownProduct VARCHAR(2),BatchNumber VARCHAR(10),BestBeforeDate VARCHAR(10),ClaimLabel VARCHAR(10),PRIMARY KEY(Barcode));");

                // ActualAmount is REAL, while GetQuotedString(decimal) writes it as a quoted text
                // with a dot as decimal separator.
                connection.Execute(
                    "CREATE TABLE IceBin(Barcode VARCHAR(30),ContainerId VARCHAR(10),ContainerNumb VARCHAR(30),MatNrEmpty VARCHAR(18),MatNrFull VARCHAR(18),CompanyCode VARCHAR(30),ContainerType VARCHAR(2),CustomerNumber VARCHAR(10),Status VARCHAR(2),Plant VARCHAR(10),StorageLoc VARCHAR(4),StockType VARCHAR(10),LockUser VARCHAR(12),LockType VARCHAR(2),LockNumber VARCHAR(10),AufNr VARCHAR(10),PosNr VARCHAR(6),LastMovementNr VARCHAR(2),PickingNumber VARCHAR(17),DeliveryNumber VARCHAR(17),HasUnknownProduct VARCHAR(2),BatchNumber VARCHAR(10),ContentMatNr VARCHAR(18),ActualAmount REAL,AmountUnit VARCHAR(3),ClaimLabel VARCHAR(10),PRIMARY KEY(Barcode));");

                // BundleBarcode and PalletBarcode link a cylinder to its parent. LoadCylinder uses
                // them to add the cylinder to the cached Pallet or Bundle, and the pallet wins
                // when both are set.
                connection.Execute(
                    "CREATE TABLE Cylinder(Barcode VARCHAR(30),ContainerId VARCHAR(10),ContainerNumb VARCHAR(30),MatNrEmpty VARCHAR(18),MatNrFull VARCHAR(18),CompanyCode VARCHAR(30),ContainerType VARCHAR(2),CustomerNumber VARCHAR(10),Status VARCHAR(2),Plant VARCHAR(10),StorageLoc VARCHAR(4),StockType VARCHAR(10),LockUser VARCHAR(12),LockType VARCHAR(2),LockNumber VARCHAR(10),AufNr VARCHAR(10),PosNr VARCHAR(6),LastMovementNr VARCHAR(2),PickingNumber VARCHAR(17),DeliveryNumber VARCHAR(17),HasUnknownProduct VARCHAR(2),BatchNumber VARCHAR(10),BestBeforeDate VARCHAR(10),ClaimLabel VARCHAR(10),ValveSerNumber VARCHAR(10),ManufDate VARCHAR(10),BundleBarcode VARCHAR(30),PalletBarcode VARCHAR(30),PRIMARY KEY(Barcode));");

                // Unlike the other container tables, this one has no lock user or picking columns.
                // LoadOfflineContainer links its rows to customers through SoldToParty.
                connection.Execute(
                    "CREATE TABLE OfflineContainer(Barcode VARCHAR(30),BuKrs VARCHAR(4),BatchNumber VARCHAR(10),LockNumber VARCHAR(10),LockType VARCHAR(2),MatNrEmpty VARCHAR(18),MatNrFull VARCHAR(18),Plant VARCHAR(4),StorageLoc VARCHAR(4),StockType VARCHAR(1),Status VARCHAR(2),ContainerNumb VARCHAR(30),SoldToParty VARCHAR(10),PRIMARY KEY(Barcode));");

                // Keyed by Oid rather than by product number. LoadProduct groups the rows by BuKrs
                // and ProductNumber only in a temporary table, to attach descriptions.
                connection.Execute(
                    "CREATE TABLE Product(Oid VARCHAR(23),ProductNumber VARCHAR(18),BuKrs VARCHAR(4),ProductType VARCHAR(4),SalesUnit VARCHAR(3),Spart VARCHAR(2),BestBefore INT(16),CustomerOwned VARCHAR(1),ContainerType VARCHAR(2),Tracked VARCHAR(2),Batch VARCHAR(1),AnalysisType VARCHAR(2),Configurable VARCHAR(1),Volum REAL,VolEh VARCHAR(3),MhdRz REAL,Iprkz VARCHAR(1),BrGew REAL,TestPressure REAL,ProductGroup VARCHAR(4),ProductCategory VARCHAR(2),ProductSegment VARCHAR(2),FillPressure VARCHAR(3),ValuationCategory VARCHAR(1),PRIMARY KEY(Oid));");

                // Descriptions carry a ProductNumber but no company code. LoadProduct therefore
                // attaches a description to every product with that number, in every company code.
                connection.Execute(
                    "CREATE TABLE ProductDescription(Oid VARCHAR(21),ProductNumber VARCHAR(18),Language VARCHAR(2),Description VARCHAR(40),Unit VARCHAR(3),PRIMARY KEY(Oid));");

                // This AUTOINCREMENT sequence is reset only by DeleteProductInformation.
                // DeleteOfflineTicket deletes every other sequence row but keeps this one.
                connection.Execute(
                    "CREATE TABLE ProductGroup(Oid INTEGER PRIMARY KEY AUTOINCREMENT,GasCode VARCHAR(4),Language VARCHAR(2),Description VARCHAR(40),BatchTerm VARCHAR(32));");
              
                // PickingNumber holds either the shipment number or the Oid of a delivery item.
                // LoadMassProduct and SaveShipment or SaveDeliveryItem rely on that double
                // meaning.
                connection.Execute(
                    "CREATE TABLE MassProduct(Oid VARCHAR(45),ProductNumber VARCHAR(18),BatchNumber VARCHAR(10),BuKrs VARCHAR(4),PickingNumber VARCHAR(17),Quantity REAL,QuantityDelivered REAL,PRIMARY KEY(Oid));");

                connection.Execute(
                    "CREATE TABLE ExtraService(Oid VARCHAR(34),ProductNumber VARCHAR(18),BuKrs VARCHAR(4),PickingNumber VARCHAR(17),Quantity REAL,QuantityDelivered REAL,PRIMARY KEY(Oid));");

                // A single key column. The mappings themselves live in ProductMapping and are
                // attached to the cached mapper with the same BuKrs at load time.
                connection.Execute(
                    "CREATE TABLE ProductMapper(BuKrs VARCHAR(4),PRIMARY KEY(BuKrs));");

                connection.Execute(
                    "CREATE TABLE ProductMapping(Oid VARCHAR(23),BuKrs VARCHAR(4),FullNumber VARCHAR(18),EmptyNumber VARCHAR(18),PRIMARY KEY(Oid));");

                connection.Execute(
                    "CREATE TABLE TransactionCode(Oid INTEGER PRIMARY KEY AUTOINCREMENT,TransactionId INT(0));");

                // One row per company code. UpdateLastSyncTimeStamp chooses between update and
                // insert depending on whether the code is already cached.
                connection.Execute(
                    "CREATE TABLE LastSyncTimeStamp(BuKrs VARCHAR(4),TimeStamp VARCHAR(18),PRIMARY KEY(BuKrs));");

                connection.Execute(
                    "CREATE TABLE OrderReason(Oid INTEGER PRIMARY KEY AUTOINCREMENT,Augru VARCHAR(3),Spras VARCHAR(2),Bezei VARCHAR(40));");

                // One row per reason code and language. SaveRejectionReason writes one row for
                // each language key of a Rejection.
                connection.Execute(
                    "CREATE TABLE RejectionReason(Oid INTEGER PRIMARY KEY AUTOINCREMENT,Augru VARCHAR(3),Language VARCHAR(2),Reason VARCHAR(80));");

                connection.Execute(
                    "CREATE TABLE Customer(KunNr VARCHAR(10),AufSd VARCHAR(2),CasSd VARCHAR(2),FakSd VARCHAR(2),LiefSd VARCHAR(2),Sperr VARCHAR(1),KtoKd VARCHAR(4),PRIMARY KEY(KunNr));");

                // Rows are attached to the cached Customer with the same KunNr. KunNr2 together
                // with ParVw identifies a partner, which LoadCustomerMaterial looks up.
                connection.Execute(
                    "CREATE TABLE CustomerContact(Oid INTEGER PRIMARY KEY AUTOINCREMENT,KunNr VARCHAR(10),KunNr2 VARCHAR(10),ParVw VARCHAR(2),Name1 VARCHAR(35),Name2 VARCHAR(35),Ort01 VARCHAR(35),ParZa VARCHAR(3),Pstlz VARCHAR(10),Regio VARCHAR(3),Spart VARCHAR(2),Stras VARCHAR(35),Telf1 VARCHAR(16),VkOrg VARCHAR(4),VtWeg VARCHAR(2),DefPa VARCHAR(1),NoExtraload VARCHAR(1), MaxCylProdYear VARCHAR(4));");

                // KunNr selects the customer and KunNr2 selects the contact of function WE that
                // the material is attached to.
                connection.Execute(
                    "CREATE TABLE CustomerMaterial(Oid INTEGER PRIMARY KEY AUTOINCREMENT,KunNr VARCHAR(10),KunNr2 VARCHAR(10),Matnr VARCHAR(18),KdMat VARCHAR(35));");

                connection.Execute(
                    "CREATE TABLE ProductListConfig(Oid INTEGER PRIMARY KEY AUTOINCREMENT,CompanyCode VARCHAR(4),MaterialDescription VARCHAR(1),QuantityActual INT(0),QuantityOrdered INT(0),QuantityUnit INT(0),Volume INT(0),VolumeUnit INT(0),Status INT(0),StorageLocation INT(0),StockType INT(0),ItemType INT(0),ItemInfo VARCHAR(1),TransactionCode VARCHAR(50),SortingType VARCHAR(2),Extraload VARCHAR(2), BoldText VARCHAR(1));");
                
                connection.Execute(
                    "CREATE TABLE AutoService(Oid INTEGER PRIMARY KEY AUTOINCREMENT,CompanyCode VARCHAR(4),MatnrService VARCHAR(18),MoveTypeAction VARCHAR(2),ContainerType VARCHAR(2),ContainerStatus VARCHAR(2),MatnrControl VARCHAR(18),MoveTypeControl VARCHAR(2),PresentFlag VARCHAR(1),ItemFlag VARCHAR(1),OfflineFlag VARCHAR(1),DeliveryType VARCHAR(2),Priority VARCHAR(5),Quantity REAL,Unit VARCHAR(3),AddFlag VARCHAR(1),ItemQtyFlag VARCHAR(1));");

                connection.Execute(
                    "CREATE TABLE DeliveryHeaderText(Oid INTEGER PRIMARY KEY AUTOINCREMENT,DeliveryNumber VARCHAR(10),TextId VARCHAR(4),Language VARCHAR(2),LineNumber Int(11),Text VARCHAR(132));");

                connection.Execute(
                    "CREATE TABLE StLocDetermination(Oid VARCHAR(46),DeliveryNumber VARCHAR(10),Werks VARCHAR(4),Mtart VARCHAR(4),Matnr VARCHAR(18),Pstyv VARCHAR(4),Kunnr VARCHAR(10),CustomerOwned VARCHAR(1),Lgort VARCHAR(4),PRIMARY KEY(Oid));");

                connection.Execute("CREATE TABLE CompanyCodeText(Oid INTEGER PRIMARY KEY AUTOINCREMENT,Language VARCHAR(2),TextId VARCHAR(32),LineId VARCHAR(3),Text VARCHAR(255));");
                
                // Any row here switches the session to offline at construction. The loaders read
                // only the first row that the query returns.
                connection.Execute(
                    "CREATE TABLE OfflineTicket(OfflineTicketNumber VARCHAR(1),Werks VARCHAR(10),PRIMARY KEY(OfflineTicketNumber));");

                connection.Execute(
                    "CREATE TABLE Plant(Werks VARCHAR(4),CompanyCode VARCHAR(4),Name1 VARCHAR(30),Ort01 VARCHAR(25),Pstlz VARCHAR(10),Stras VARCHAR(30),VkOrg VARCHAR(4),TelNo VARCHAR(30),PRIMARY KEY(Werks));");

                // Werks links a storage location to its plant. LoadStorageLocation expects that
                // plant to be cached already.
                connection.Execute(
                    "CREATE TABLE StorageLocation(Oid VARCHAR(9),Werks VARCHAR(4),Number VARCHAR(4),Description VARCHAR(16),PRIMARY KEY(Oid));");

                connection.Execute(
                    "CREATE TABLE Shipment(Number VARCHAR(10),CompanyCode VARCHAR(4),Distance REAL,DistanceUnit VARCHAR(3),Duration INT(11),EndDate VARCHAR(10),EndPlant VARCHAR(4),EndTime VARCHAR(6),PlanningPoint VARCHAR(4),RestPeriod INT(11),StartDate VARCHAR(10),StartMileage REAL,StartTime VARCHAR(6),UpdateFlag VARCHAR(1),Vehicle VARCHAR(4),Status VARCHAR(2),PRIMARY KEY(Number));");

                // IsOpen is declared BOOLEAN, but UpdateDelivery writes it through
                // GetQuotedString(bool) as '1' or '0'.
                connection.Execute(
                    "CREATE TABLE Delivery(Number VARCHAR(10),BuKrs VARCHAR(4),DeliveryDate VARCHAR(10),ShipmentNumber VARCHAR(10),OfflineTicketNumber VARCHAR(10),DeliveryType VARCHAR(2),ShipToParty VARCHAR(10),SoldToParty VARCHAR(10),Spart VARCHAR(2),Status VARCHAR(2),UpdateFlag VARCHAR(1),VkBur VARCHAR(4),VkOrg VARCHAR(4),VStel VARCHAR(4),VtWeg VARCHAR(2),EkGrp VARCHAR(3),ParentNumber VARCHAR(10),OrderNumber VARCHAR(10),OrderReason VARCHAR(3),IsOpen BOOLEAN,SapMaxItemNumber VARCHAR(6),CustomerOrderNumber VARCHAR(35),CustomerOrderDate VARCHAR(8),Sto2Step VARCHAR(1),DePalletSto VARCHAR(1),RejectionReason VARCHAR(40),VehicleId VARCHAR(20),DriverId VARCHAR(20),DriverName VARCHAR(60),OrderType VARCHAR(4),PRIMARY KEY(Number));");

                connection.Execute(
                    "CREATE TABLE DeliveryItem(Oid VARCHAR(17),DeliveryNumber VARCHAR(10),ItemNumber VARCHAR(6),BuKrs VARCHAR(4),Charge VARCHAR(10),ItemType VARCHAR(4),LgOrt VARCHAR(4),MatNr VARCHAR(18),Status VARCHAR(2),QuantityActual REAL,QuantityOrdered REAL,QuantityDelivered REAL,UePos VARCHAR(6),Unit VARCHAR(3),UpdateFlag VARCHAR(1),VgBel VARCHAR(10),VgPos VARCHAR(6),Werks VARCHAR(4),Tracked VARCHAR(2),VgBelAcc VARCHAR(10),VgPosAcc VARCHAR(6),ReceivingPlant VARCHAR(4),ReceivingStorLoc VARCHAR(4),ContainerType VARCHAR(2),KdMat VARCHAR(35),PRIMARY KEY(Oid));");
                
                // Password holds the encrypted text produced by StringCrypto in SaveUser, never
                // the plain value.
                connection.Execute(
                    "CREATE TABLE User(UserId VARCHAR(30),CompanyCode VARCHAR(4),NameFirst VARCHAR(30),NameLast VARCHAR(30),Werks VARCHAR(4),VkOrg VARCHAR(30),VtWeg VARCHAR(30),SpArt VARCHAR(30),VkGrp VARCHAR(30),VkBur VARCHAR(30),EkOrg VARCHAR(30),EkGrp VARCHAR(30),Password VARCHAR(44),PRIMARY KEY(UserId));");

                // Keyed by offline ticket number. UpdateContainerIdCreator keeps
                // LastCreatedContainerId current, and the container Update methods ask it whether
                // an id was created locally.
                connection.Execute(
                    "CREATE TABLE ContainerIdCreator(OfflineTicketNumber VARCHAR(1),LastCreatedContainerId VARCHAR(16),PRIMARY KEY(OfflineTicketNumber));");
            }
		}

		/// <summary>
		/// Deletes the backup database if exists.
		/// Because of problems with GC deleting unused files makes sense just before active database opens.
		/// </summary>
		public void DeleteBackup()
		{
			// Not available on Android
		}

		/// <summary>
		/// Backups the db. At DB object creation, before opening the connection, to get the file possibly.
		/// </summary>
		/// <remarks>Keeps up to two backups: .old and .oldest (if exists).</remarks>
		public void BackupDB()
		{
			// The whole rotation runs under SyncRoot, so PerformAsyncCommand cannot write to the
			// database while its file is being copied.
			lock(SyncRoot)
			{
                // An empty path skips the backup entirely, without logging anything.
                string dbPath = AndroidPathUtil.GetDbFilePath();
                if (!dbPath.Equals(string.Empty))
				{
					try
					{
						FileInfo fi = new FileInfo(dbPath);

						// Preparing target directory
                        DirectoryInfo diBackUp = new DirectoryInfo(fi.Directory.FullName + Path.DirectorySeparatorChar + backupDirectory);
                        // For a database file X in folder D, the copies are D/Backup/X.new,
                        // D/Backup/X.old and D/Backup/X.oldest.
                        string backupPath = diBackUp.FullName + Path.DirectorySeparatorChar + fi.Name;
						if(!diBackUp.Exists)
							diBackUp.Create();

                        // Preparing files
						FileInfo targetFi = new FileInfo(backupPath + "." + oldestFileExt);
						// The order is needed. The oldest copy is deleted first, then old moves to
						// oldest and new moves to old, and only then is a fresh copy written as
						// new. After four calls, new holds copy 4, old copy 3, oldest copy 2, and
						// copy 1 has been dropped.
						if (targetFi.Exists)
							targetFi.Delete();
						targetFi = new FileInfo(backupPath + "." + oldFileExt);
						if (targetFi.Exists)
                            AndroidPathUtil.FileMoveTo(targetFi, backupPath + "." + oldestFileExt);
						targetFi = new FileInfo(backupPath + "." + newFileExt);
						if (targetFi.Exists)
							AndroidPathUtil.FileMoveTo(targetFi, backupPath + "." + oldFileExt);
                        AndroidPathUtil.FileCopyTo(fi, backupPath + "." + newFileExt);

					}
					catch(Exception e)
					{
                        // Every failure, including one in the middle of the rotation, is only
                        // logged at debug level. The caller is not told, and the files may be left
                        // partly rotated.
                        log.DebugFormat("Database: DB backup failed: {0}", e.Message);
					}
				}
			}
		}

		/// <summary>
		/// Closes the connection.
		/// </summary>
		public void Close()
		{
			// Takes SyncRoot, so a statement running in PerformAsyncCommand finishes before the
			// connection closes.
			lock(SyncRoot)
				connection.Close();
		}

		/// <summary>
		/// Starts the DB transaction. Should not be called by application.
		/// </summary>
		public void StartDBTransaction()
		{
		}

		/// <summary>
		/// Commits the DB transaction. Should not be called by application.
		/// </summary>
		public void CommitDBTransaction()
		{
		}

        /// <summary>
        /// Resets automatic id increment of the specified class type.
        /// Following element is created with id 1.
        /// </summary>
        /// <param name="type"></param>
        public void ResetAutoIncrement(Type type)
        {
            // Deletes the sqlite_sequence row named after the type's simple name, so the next
            // AUTOINCREMENT row of that table gets id 1. It has an effect only for types whose
            // name equals an AUTOINCREMENT table, such as Parameter or ProductGroup. The delete
            // runs at once and is not queued.
            log.PersistenceFormat("Database: ResetAutoIncrement: {0}", type.ToString());
            lock (SyncRoot)
            {
                connection.Execute("delete from sqlite_sequence where name = '" + type.Name + "'");
            }
        }

        /// <summary>
        /// Gets the LastSyncTimeStamp associated to the given company code.
        /// </summary>
        /// <param name="companycode">
        /// The company code
        /// </param>
        /// <returns>
        /// Corresponding LastSyncTimeStamp to company code, null if not existing.
        /// </returns>
        public LastSyncTimeStamp GetLastSyncTimeStamp(string companycode)
        {
            // A cache read only. LoadLastSyncTimeStamp fills this entry at StartUp, and
            // UpdateLastSyncTimeStamp adds to it later.
            return (LastSyncTimeStamp)cacheManager.Get(typeof(LastSyncTimeStamp), companycode);
        }

        /// <summary>
        /// Gets the ProductMapper associated to the given company code.
        /// </summary>
        /// <param name="companycode">
        /// The company code
        /// </param>
        /// <returns>
        /// Corresponding ProductMapper to company code, null if not existing.
        /// </returns>
        public ProductMapper GetProductMapper(string companycode)
        {
            // Mappers are cached by BuKrs in LoadProduct and in UpdateProductMapper, and they
            // carry their ProductMappings attached.
            return (ProductMapper)cacheManager.Get(typeof(ProductMapper), companycode);
        }

        /// <summary>
        /// Gets all service products of the given company code.
        /// </summary>
        /// <param name="companycode">
        /// The company code
        /// </param>
        /// <returns>
        /// List of all ServiceProduct. Count 0 in case of no ServiceProduct available.
        /// </returns>
        public List<AvailableExtraService> GetServiceProducts(string companycode)
        {
            // Scans every cached product on each call. It keeps only service products of the exact
            // company code and wraps each one in a new AvailableExtraService.
            log.Debug("Database: Start GetServiceProducts");
            List<AvailableExtraService> retVal = new List<AvailableExtraService>();
            Hashtable productCache = cacheManager.Get(typeof(Product));
            // The Product table of the cache can be null, for example before StartUp or after
            // DeleteProductInformation. In that case an empty list is returned.
            if (productCache != null)
            {
                foreach (object obj in productCache.Values)
                {
                    if (((Product)obj).IsServiceOnline || ((Product)obj).IsServiceOffline)
                    {
                        // Equals is called on the product's BuKrs, so a product with a null BuKrs
                        // would throw here. The match is exact and case-sensitive.
                        if (((Product)obj).BuKrs.Equals(companycode))
                        {
                            retVal.Add(new AvailableExtraService((Product)obj));
                        }
                    }
                }
            }
            log.Debug("Database: End GetServiceProducts");
            return retVal;
        }

        /// <summary>
        /// Gets the product.
        /// </summary>
        /// <param name="oid">
        /// The product oid.
        /// </param>
        /// <returns>
        /// Cached Product if existing, null otherwise.
        /// </returns>
        public Product GetProduct(string Oid)
        {
            // The key is the product Oid, the same key that containers, mass products and delivery
            // items use when they resolve their Product references.
            return (Product)cacheManager.Get(typeof(Product), Oid);
        }

        /// <summary>
        /// Gets all Products loaded to driver application at the startup.
        /// </summary>
        public Hashtable GetProducts()
        {
            // Returns whatever the cache holds for Product, which can be null, as
            // GetServiceProducts allows for.
            return cacheManager.Get(typeof(Product));
        }

        /// <summary>
        /// Gets the offline container.
        /// </summary>
        /// <param name="barcode">
        /// The container barcode.
        /// </param>
        /// <returns>
        /// Cached OfflineContainer if existing, null otherwise.
        /// </returns>
        public OfflineContainer GetOfflineContainer(string barcode)
        {
            return (OfflineContainer)cacheManager.Get(typeof(OfflineContainer), barcode);
        }

        /// <summary>
        /// Gets a container by barcode number. Only one barcode may exist, but it can be
        /// assigned to more than one container number like 'BO01', 'PA02' or 'CY03'. The
        /// cache can contain several objects with the same barcode, with different type and
        /// container number. To keep the search simple container number and type have been
        /// omitted to search first for cylinder, then pallet, bundle, ice bin and generic
        /// container in the specified order.
        /// If the container does not exist in the cache, null is returned.
        /// </summary>
        /// <param name="barcode">
        /// The barcode to search for
        /// </param>
        /// <returns>
        /// The matching container corresponding to its container type
        /// <see cref="Cylinder" />, <see cref="Pallet" />, <see cref="Bundle" />,
        /// <see cref="IceBin" /> or <see cref="GenericContainer" />.
        /// </returns>
        public IContainer GetContainer(string barcode)
        {
            // The same barcode may be cached under several container types. For a barcode present
            // as both Pallet and Cylinder, the Cylinder is returned. Null comes back only when
            // none of the five caches has the barcode.
            object obj;
            obj = cacheManager.Get(typeof(Cylinder), barcode);
            if (obj != null) return (Cylinder)obj;
            obj = cacheManager.Get(typeof(Pallet), barcode);
            if (obj != null) return (Pallet)obj;
            obj = cacheManager.Get(typeof(Bundle), barcode);
            if (obj != null) return (Bundle)obj;
            obj = cacheManager.Get(typeof(IceBin), barcode);
            if (obj != null) return (IceBin)obj;
            obj = cacheManager.Get(typeof(GenericContainer), barcode);
            return (GenericContainer)obj;
        }

        #region Load Methods
        /// <summary>
        /// Product data is loaded before the offline ticket data because the container, mass
        /// product and delivery item loaders look up cached products. The offline part depends on
        /// BabelIsOnline, which the constructor set from the OfflineTicket table.
        /// </summary>
        public void StartUp()
        {
            if (!loadedToCache)
            {
                LoadLastSyncTimeStamp();
                LoadProduct();
                if (!BabelSession.Instance.BabelIsOnline)
                {
                    LoadOfflineTicket();
                }
                loadedToCache = true;
            }
        }

        /// <summary>
        /// Reads every OfflineTicket row only to test whether there is at least one.
        /// </summary>
        private bool CheckOfflineTicket()
        {
            return connection.Query<OfflineTicket>("SELECT * from OfflineTicket").Count > 0;
        }

        /// <summary>
        /// Builds a temporary table from BuKrs to a table from ProductNumber to Product, used only
        /// to attach descriptions. An entry for a company code exists only if a ProductMapper row
        /// with that BuKrs was read. Every product is therefore expected to have a mapper for its
        /// BuKrs.
        /// </summary>
        private void LoadProduct()
        {
            log.Debug("Database: Start loading products");
            Hashtable productHash = new Hashtable();
            foreach (DbProductGroup prodGroup in connection.Query<DbProductGroup>("select * from productGroup"))
            {
                // Product groups go to ProductGroupUtil, not to the cache.
                // DeleteProductInformation deletes their rows but leaves this holder untouched.
                ProductGroupUtil.Instance.AddProductGroup(prodGroup.Group);
            }

            foreach (ProductMapper mapper in connection.Query<ProductMapper>("select * from productMapper"))
            {
                // Each mapper is cached under its BuKrs and opens the per-company product table
                // that the product loop fills next.
                cacheManager.Add(mapper, mapper.BuKrs);
                productHash.Add(mapper.BuKrs, new Hashtable());
            }

            foreach (ProductMapping mapping in connection.Query<ProductMapping>("select * from productMapping"))
            {
                // Every mapping is cached by Oid. It is attached to its mapper only when a mapper
                // with the same BuKrs was loaded above; otherwise it stays in the cache
                // unattached.
                cacheManager.Add(mapping, mapping.Oid);
                object obj = cacheManager.Get(typeof(ProductMapper), mapping.BuKrs);
                if (obj != null)
                {
                    ((ProductMapper)obj).AddProductMapping(mapping);
                }
            }

            foreach (Product product in connection.Query<Product>("select * from product"))
            {
                // The product is cached by Oid and indexed by ProductNumber within its company
                // code. A second product with the same number in one company would make
                // Hashtable.Add throw.
                cacheManager.Add(product, product.Oid);
                ((Hashtable)productHash[product.BuKrs]).Add(product.ProductNumber, product);
            }

            // Descriptions are cached by Oid and attached to every product with a matching
            // ProductNumber. For example, if product number P exists under companies A and B, both
            // products receive the description.
            foreach (ProductDescription description in connection.Query<ProductDescription>("select * from productDescription"))
            {
                cacheManager.Add(description, description.Oid);
                foreach (object obj in productHash.Values)
                {
                    object objProduct = ((Hashtable)obj)[description.ProductNumber];
                    if (objProduct != null)
                    {
                        ((Product)objProduct).ProductDescriptions.Add(description);
                    }
                }
            }
            log.Debug("Database: End loading products");
        }

        /// <summary>
        /// DeferredQuery reads the rows lazily while the loop advances, instead of building a list
        /// first as the other loaders do.
        /// </summary>
        private void LoadLastSyncTimeStamp()
        {
            // Association of time stamp is mapped by command and not by motor.
            // Reason: Shipment need the information.
            foreach (LastSyncTimeStamp lsts in connection.DeferredQuery<LastSyncTimeStamp>("select * from LastSyncTimeStamp"))
            {
                // Keyed by company code, which GetLastSyncTimeStamp and UpdateLastSyncTimeStamp
                // use as well.
                cacheManager.Add(lsts, lsts.BuKrs);
            }
        }

        /// <summary>
        /// Fills the session's existing ScannedOfflineTicket object and does not create a new one.
        /// The call order is required. Plants come before storage locations and the user. The user
        /// comes before its parameters, configs and codes. Customers come before contacts,
        /// materials, offline containers and deliveries. The shipment comes before deliveries,
        /// deliveries before their items, and items before containers and untracked objects.
        /// </summary>
        private void LoadOfflineTicket()
        {
            OfflineTicket ot = BabelSession.Instance.ScannedOfflineTicket;
            LoadPlant();
            LoadStorageLocation();
            // LoadUser returns null when the User table is empty. LoadParameter and the next two
            // loaders call members of that user, so offline data expects a User row.
            User user = LoadUser();
            LoadParameter(user);
            LoadProductListConfig(user);
            LoadTransactionCode(user);
            LoadCustomer();
            LoadCustomerContact();
            LoadCustomerMaterial();
            LoadOfflineContainer();

            // Only the first ticket row is used. It supplies Werks, and the ticket's Plant is then
            // resolved from the plants cached above.
            foreach (OfflineTicket dbOt in connection.Query<OfflineTicket>("select * from offlineticket"))
            {
                ot.Werks = dbOt.Werks;
                ot.User = user;
                ot.Plant = (Plant)cacheManager.Get(typeof(Plant), ot.Werks);
                break;
            }

            // Must run before the container Update methods, which ask the ticket's
            // ContainerIdCreator whether a container id was created locally.
            LoadContainerIdCreator();
            // User shipment information independently of ScannedOfflineTicket shipment
            LoadShipment();
            // Deliveries need the customers and the shipment loaded above, because they link to
            // both.
            LoadDelivery();
            LoadDeliveryItem();
            LoadStLocDeterminationItem();
            // Pallets and bundles are loaded before cylinders, so LoadCylinder finds the parent
            // objects in the cache.
            LoadPallet();
            LoadBundle();
            LoadCylinder();
            LoadIceBin();
            LoadGenericContainer();
            LoadMassProduct();
            LoadExtraService();
            LoadOrderReason();
            LoadRejectionReason();
            LoadAutoService();
            // Header texts are handed to the ticket object read above, not to a cache.
            LoadDeliveryHeaderTextLines(ot);
            LoadCompanyCodeSpecificTexts();
        }

        /// <summary>
        /// Only the first row is used. It is cached by ticket number and becomes the ticket's
        /// ContainerIdCreator.
        /// </summary>
        private void LoadContainerIdCreator()
        {
            foreach (ContainerIdCreator idCreator in connection.Query<ContainerIdCreator>("select * from ContainerIdCreator"))
            {
                cacheManager.Add(idCreator, idCreator.OfflineTicketNumber);
                BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator = idCreator;
                break;
            }
        }

        private void LoadPlant()
        {
            foreach (Plant plant in connection.Query<Plant>("select * from Plant"))
            {
                // Not for driver application
                plant.DePalletSto = string.Empty;
                // Plants are cached by Werks, which storage locations, users and the ticket use
                // for lookup.
                cacheManager.Add(plant, plant.Werks);
            }
        }

        private void LoadStorageLocation()
        {
            foreach (StorageLocation stLoc in connection.Query<StorageLocation>("select * from StorageLocation"))
            {
                // Expects the storage location's plant to be cached, so LoadPlant must run first.
                Plant plant = (Plant)cacheManager.Get(typeof(Plant), stLoc.Werks);
                plant.StorageLocations.Add(stLoc);
            }
        }

        /// <summary>
        /// The first row wins and becomes the ticket's Shipment. With no row, the ticket keeps its
        /// previous Shipment, which later loaders test for null.
        /// </summary>
        private void LoadShipment()
        {
            // Only load the one associated with offline ticket
            foreach (Shipment shipment in connection.Query<Shipment>("select * from Shipment"))
            {
                cacheManager.Add(shipment, shipment.Number);
                BabelSession.Instance.ScannedOfflineTicket.Shipment = shipment;
                break;
            }
        }

        /// <summary>
        /// Resolves the ship-to customer in up to three steps. First it looks for the customer with
        /// number ShipToParty. If none is found and SoldToParty is set, it takes the sold-to
        /// customer. If ShipToCustomerContact is then still null, it takes the first cached
        /// customer that HasShipToParty reports for ShipToParty. A delivery with no ship-to
        /// customer is cached but linked nowhere.
        /// </summary>
        private void LoadDelivery()
        {
            foreach (Delivery delivery in connection.Query<Delivery>("select * from Delivery"))
            {
                // The delivery is cached before its customers are resolved, so it stays in the
                // cache even when the error branch below skips linking it.
                cacheManager.Add(delivery, delivery.Number);
				delivery.ShipToCustomer = (Customer)cacheManager.Get(typeof(Customer), delivery.ShipToParty);
                // Example: if ShipToParty X is not a cached customer but SoldToParty Y is,
                // ShipToCustomer becomes Y, and it may then be replaced by a customer that lists X
                // as a ship-to partner.
                if (delivery.ShipToCustomer == null && !delivery.SoldToParty.Equals(string.Empty))
                {
                    delivery.ShipToCustomer = (Customer)cacheManager.Get(typeof(Customer), delivery.SoldToParty);
                    if(delivery.ShipToCustomerContact == null)
                    {
                        Hashtable customers = cacheManager.Get(typeof(Customer));
	                    if(customers != null)
	                    {
	                    	foreach(Customer cust in customers.Values)
	                        {
	                            if(cust.HasShipToParty(delivery.ShipToParty))
	                            {
	                                delivery.ShipToCustomer = cust;
	                                break;
	                            }
	                        }
	                    }
                    }
                }
				delivery.SoldToCustomer = (Customer)cacheManager.Get(typeof(Customer), delivery.SoldToParty);
                
                if(delivery.ShipToCustomer != null)
                {
	                // A delivery can be linked to the ticket, to the shipment and to a parent
	                // delivery at the same time; each test below is independent.
	                if (!delivery.OfflineTicketNumber.Equals(string.Empty))
	                {
	                    BabelSession.Instance.ScannedOfflineTicket.Deliveries.Add(delivery);
	                }
	                if (!delivery.ShipmentNumber.Equals(string.Empty))
	                {
	                    // Requires the ticket's Shipment to exist whenever a delivery carries a
	                    // shipment number.
	                    BabelSession.Instance.ScannedOfflineTicket.Shipment.Deliveries.Add(delivery);
	                }
	                // A claim is added to the Claims list of its parent. The parent delivery is
	                // expected to be cached already, so it must come earlier in the query result.
	                if (!delivery.ParentNumber.Equals(string.Empty))
	                {
	                    ((Delivery)cacheManager.Get(typeof(Delivery), delivery.ParentNumber)).Claims.Add(delivery);
	                }
	            }
	            else
	            {
	            	// A delivery whose ship-to customer cannot be found stays in the cache but is
	            	// reachable neither from the ticket nor from the shipment.
	            	log.Error(string.Format("Database: Delivery {0} of shipment {1} cannot be loaded because ship-to {2} is unavailable", delivery.Number, delivery.ShipmentNumber, delivery.ShipToParty));
	            }
            }
		}

        /// <summary>
        /// Each row becomes a determinator item cached by its own Oid. The raw data is also added
        /// to the StLocDeterminator of the delivery, which LoadDelivery must already have cached.
        /// </summary>
        private void LoadStLocDeterminationItem()
        {
            foreach (DbStLocDetermination item in connection.Query<DbStLocDetermination>("select * from StLocDetermination"))
            {
                DeliveryStorageLocationDeterminatorItem dstldItem = new DeliveryStorageLocationDeterminatorItem(item.DeliveryNumber, item.Data);
                cacheManager.Add(dstldItem, dstldItem.Oid);
                ((Delivery)cacheManager.Get(typeof(Delivery), dstldItem.DeliveryNumber)).StLocDeterminator.AddEntry(item.Data);
            }
        }

        /// <summary>
        /// Only the first row is used. The password is decrypted in place, and Plant and
        /// ProductMapper are resolved from the cache, so LoadPlant and LoadProduct must run first.
        /// The result is null for an empty table.
        /// </summary>
        private User LoadUser()
        {
            User user = null;
            foreach(User dbUser in connection.Query<User>("select * from User"))
            {
                dbUser.Password = crypto.Decrypt(dbUser.Password);
                dbUser.Plant = (Plant)cacheManager.Get(typeof(Plant), dbUser.Werks);
                dbUser.ProductMapper = (ProductMapper)cacheManager.Get(typeof(ProductMapper), dbUser.CompanyCode);
                
                user = dbUser;
                break;
            }
            return user;
        }

        private void LoadParameter(User user)
        {
            // Every parameter row goes to the single loaded user, without filtering by company
            // code.
            foreach (Parameter param in connection.Query<Parameter>("select * from Parameter"))
            {
                user.AddParameter(param);
            }
        }

        private void LoadProductListConfig(User user)
        {
            foreach (ProductListConfig plc in connection.Query<ProductListConfig>("select * from ProductListConfig"))
            {
                user.ProductListConfigs.Add(plc);
            }
        }

        /// <summary>
        /// Transaction codes are linked to user, not to offline ticket, because:
        /// Transaction workflows MUST not be deleted after they were accessed.
        /// </summary>
        /// <param name="user"></param>
        private void LoadTransactionCode(User user)
        {
            // Each row is appended to user.Credentials, whose save side iterates
            // Credentials.TransactionCodes.
            foreach (TransactionCode tCode in connection.Query<TransactionCode>("select * from TransactionCode"))
            {
                user.Credentials.Add(tCode);
            }

        }

        private void LoadOrderReason()
        {
            foreach (OrderReason orload in connection.Query<OrderReason>("select * from OrderReason"))
            {
                // Rows are appended to the session list without clearing it first. The
                // loadedToCache flag keeps StartUp from appending them twice.
                BabelSession.Instance.OrderReasons.Add(orload);
            }
        }

        private void LoadRejectionReason()
        {
            // Rejection rows are collected first and handed over in one InitRejectionReasons call,
            // so the session receives the complete set at once.
            List<ZMCT_S_REJECTION> rejections = new List<ZMCT_S_REJECTION>();

            foreach (DbRejectionReason rejection in connection.Query<DbRejectionReason>("select * from RejectionReason"))
            {
                rejections.Add(rejection.Rejection);
            }
            BabelSession.Instance.InitRejectionReasons(rejections.ToArray());
        }

        private void LoadAutoService()
        {
            foreach (DbAutoService service in connection.Query<DbAutoService>("select * from AutoService"))
            {
                // Each stored row is wrapped in an AutoService, which the save side reads back
                // from AutoServiceUtil.Instance.AutoServices.
                AutoService impl = new AutoService(service.AutoService);
                AutoServiceUtil.Instance.AddAutoService(impl);
            }
        }

        private void LoadCompanyCodeSpecificTexts()
        {
            List<ZMCT_S_SOAP_BUKRS_SPEC_TEXT> texts = new List<ZMCT_S_SOAP_BUKRS_SPEC_TEXT>();
            // As with rejection reasons, the texts are collected and passed to
            // CompanyCodeSpecificTextUtil in a single Init call.
            foreach (DbCompanyCodeText text in connection.Query<DbCompanyCodeText>("select * from CompanyCodeText"))
            {
                texts.Add(text.Data);
            }
            CompanyCodeSpecificTextUtil.Instance.Init(texts.ToArray());
        }

        private void LoadDeliveryHeaderTextLines(OfflineTicket ot)
        {
            // Query returns the complete list, which the ticket receives as a whole through
            // InitDeliveryHeaderTexts.
            List<DeliveryHeaderTextLine> textDb = connection.Query<DeliveryHeaderTextLine>("select * from DeliveryHeaderText");
            ot.InitDeliveryHeaderTexts(textDb);
        }

        private void LoadCustomer()
        {
            foreach (Customer cust in connection.Query<Customer>("select * from Customer"))
            {
                // Customers are cached by KunNr before contacts, materials, offline containers and
                // deliveries look them up.
                cacheManager.Add(cust, cust.KunNr);
            }
        }

        private void LoadCustomerContact()
        {
            foreach (CustomerContact custcont in connection.Query<CustomerContact>("select * from CustomerContact"))
            {
                // Expects the contact's customer to be cached; contacts are attached through
                // AddContact.
                Customer customer = (Customer)cacheManager.Get(typeof(Customer), custcont.KunNr);
                customer.AddContact(custcont);
            }
        }

        private void LoadCustomerMaterial()
        {
            foreach (CustomerMaterial custmat in connection.Query<CustomerMaterial>("select * from CustomerMaterial"))
            {
                // Materials whose customer or WE contact cannot be found are skipped without a log
                // entry.
                Customer customer = (Customer)cacheManager.Get(typeof(Customer), custmat.KunNr);
                if (customer != null)
                {
                    // The contact is found by function WE and by the material's KunNr2, so only WE
                    // contacts receive customer materials.
                    CustomerContact custCont = customer.GetContact("WE", custmat.KunNr2);
                    if (custCont != null)
                    {
                        custCont.AddCustomerMaterial(custmat);
                    }
                }
            }
        }

        /// <summary>
        /// Loads all Offline containers.
        /// </summary>
        private void LoadOfflineContainer()
        {
            foreach (OfflineContainer oc in connection.Query<OfflineContainer>("select * from OfflineContainer"))
            {
                // The container is added to its sold-to customer only when that customer is
                // cached. It is cached by barcode in either case.
                Customer customer = (Customer)cacheManager.Get(typeof(Customer), oc.SoldToParty);
                if (customer != null)
                {
                    customer.OfflineContainer.Add(oc);
                }
                // Full and empty products are resolved through their Oid properties, which need
                // the products that StartUp loaded first.
                oc.MatFull = (Product)cacheManager.Get(typeof(Product), oc.MatNrFullOid);
                oc.MatEmpty = (Product)cacheManager.Get(typeof(Product), oc.MatNrEmptyOid);
                cacheManager.Add(oc, oc.Barcode);
            }
        }

        /// <summary>
        /// Loads all Pallets.
        /// </summary>
        private void LoadPallet()
        {
            foreach (Pallet pal in connection.Query<Pallet>("select * from Pallet"))
            {
                LoadIContainer(pal);
            }
        }

        /// <summary>
        /// Loads all Bundles.
        /// </summary>
        private void LoadBundle()
        {
            foreach (Bundle bun in connection.Query<Bundle>("select * from Bundle"))
            {
                LoadIContainer(bun);
            }
        }

        /// <summary>
        /// Loads all Cylinders.
        /// </summary>
        private void LoadCylinder()
        {
            // Pallets and bundles are already cached here. If both parent barcodes are set, the
            // cylinder goes to the pallet only.
            foreach (Cylinder cyl in connection.Query<Cylinder>("select * from Cylinder"))
            {
                LoadIContainer(cyl);
                if (!cyl.PalletBarcode.Equals(string.Empty))
                {
                    ((Pallet)cacheManager.Get(typeof(Pallet), cyl.PalletBarcode)).Cylinder.Add(cyl);
                }
                else if (!cyl.BundleBarcode.Equals(string.Empty))
                {
                    ((Bundle)cacheManager.Get(typeof(Bundle), cyl.BundleBarcode)).Cylinder.Add(cyl);
                }
            }
        }

        private void LoadIceBin()
        {
            foreach (IceBin ice in connection.Query<IceBin>("select * from IceBin"))
            {
                LoadIContainer(ice);
                // The content product is resolved from the cache by ContentMatNrOid, in addition
                // to the full and empty products that LoadIContainer sets.
                ice.ContentProduct = (Product)cacheManager.Get(typeof(Product), ice.ContentMatNrOid);
            }
        }

        /// <summary>
        /// Loads all containers.
        /// </summary>
        private void LoadGenericContainer()
        {
            foreach (GenericContainer cont in connection.Query<GenericContainer>("select * from GenericContainer"))
            {
                LoadIContainer(cont);
            }
        }

        /// <summary>
        /// Generic IContainer loader.
        /// </summary>
        /// <param name="cont"></param>
        private void LoadIContainer(IContainer cont)
        {
            // Resolves the products, caches the container by barcode, and then routes it. A
            // PickingNumber equal to the ticket's shipment number puts it into the shipment's
            // picked list. Any other non-empty PickingNumber is taken as the Oid of a
            // DeliveryItem.
            cont.FullProduct = (Product)cacheManager.Get(typeof(Product), cont.MatNrFullOid);
            cont.EmptyProduct = (Product)cacheManager.Get(typeof(Product), cont.MatNrEmptyOid);
            cacheManager.Add(cont, cont.Barcode);
            // Example: with shipment S on the ticket, PickingNumber S goes to the shipment, while
            // PickingNumber equal to an item's Oid goes to that item's PickedContainer.
            if (!cont.PickingNumber.Equals(string.Empty))
            {
                if (BabelSession.Instance.ScannedOfflineTicket.Shipment != null && cont.PickingNumber.Equals(BabelSession.Instance.ScannedOfflineTicket.Shipment.Number))
                {
                    BabelSession.Instance.ScannedOfflineTicket.Shipment.PickedContainer.Add(cont);
                }
                else
                {
                    ((DeliveryItem)cacheManager.Get(typeof(DeliveryItem), cont.PickingNumber)).PickedContainer.Add(cont);
                }
            }
            // DeliveryNumber is looked up as a DeliveryItem key here as well. A container with
            // both numbers set ends up in a picked list and in a delivered list.
            if (!cont.DeliveryNumber.Equals(string.Empty))
            {
                ((DeliveryItem)cacheManager.Get(typeof(DeliveryItem), cont.DeliveryNumber)).DeliveredContainer.Add(cont);
            }
        }

        /// <summary>
        /// Loads all MassProducts.
        /// </summary>
        private void LoadMassProduct()
        {
            // Uses the same routing as LoadIContainer. The difference is that a PickingNumber
            // matching no cached delivery item is skipped here without an error.
            foreach (MassProduct mp in connection.Query<MassProduct>("select * from MassProduct"))
            {
                cacheManager.Add(mp, mp.Oid);
                mp.Product = (Product)cacheManager.Get(typeof(Product), mp.MatnrOid);
                if (!mp.PickingNumber.Equals(string.Empty))
                {
                    if (BabelSession.Instance.ScannedOfflineTicket.Shipment != null && mp.PickingNumber.Equals(BabelSession.Instance.ScannedOfflineTicket.Shipment.Number))
                    {
                        BabelSession.Instance.ScannedOfflineTicket.Shipment.PickedUntracked.Add(mp);
                    }
                    else
                    {
                        DeliveryItem delItem = (DeliveryItem)cacheManager.Get(typeof(DeliveryItem), mp.PickingNumber);
                        if (delItem != null)
                        {
                            delItem.Untracked.Add(mp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads all ExtraServices.
        /// </summary>
        private void LoadExtraService()
        {
            // Uses the same routing as LoadMassProduct; an unknown delivery item is ignored.
            foreach (ExtraService es in connection.Query<ExtraService>("select * from ExtraService"))
            {
                cacheManager.Add(es, es.Oid);
                es.Product = (Product)cacheManager.Get(typeof(Product), es.MatnrOid);
                if (!es.PickingNumber.Equals(string.Empty))
                {
                    if (BabelSession.Instance.ScannedOfflineTicket.Shipment != null && es.PickingNumber.Equals(BabelSession.Instance.ScannedOfflineTicket.Shipment.Number))
                    {
                        BabelSession.Instance.ScannedOfflineTicket.Shipment.PickedUntracked.Add(es);
                    }
                    else
                    {
                        DeliveryItem delItem = (DeliveryItem)cacheManager.Get(typeof(DeliveryItem), es.PickingNumber);
                        if (delItem != null)
                        {
                            delItem.Untracked.Add(es);
                        }
                    }
                }
            }
        }

        private void LoadDeliveryItem()
        {
            // Each item is cached by Oid and added to its delivery, which must already be cached.
            // Its Product is resolved by ProductOid.
            foreach (DeliveryItem item in connection.Query<DeliveryItem>("select * from DeliveryItem"))
            {
                cacheManager.Add(item, item.Oid);
                ((Delivery)cacheManager.Get(typeof(Delivery), item.DeliveryNumber)).Items.Add(item);
                item.Product = (Product)cacheManager.Get(typeof(Product), item.ProductOid);
            }
        }
        #endregion

        #region Save Methods
        /// <summary>
        /// Queues the whole ticket graph. The OfflineTicket row is inserted without a cache check,
        /// so no row with that number may exist yet; DeleteOfflineTicket empties the table. A
        /// delivery held both by the ticket and by its shipment is inserted on the first pass,
        /// because Add returns false, and updated on the second pass.
        /// </summary>
        public void SaveOfflineTicket()
        {
            OfflineTicket ot = BabelSession.Instance.ScannedOfflineTicket;
            asyncManager.Add2Transaction("Insert into OfflineTicket(OfflineTicketNumber,Werks) values(" + GetQuotedString(ot.OfflineTicketNumber) + "," + GetQuotedString(ot.Werks) + ")");
            foreach (Delivery del in ot.Deliveries)
            {
                SaveDelivery(del);
            }
            if (ot.HasShipment)
            {
                SaveShipment(ot.Shipment);
            }
            // SaveUser also saves user.Plant. When it has the same Werks as ot.Plant, the
            // following SavePlant finds the plant already cached and queues nothing.
            SaveUser(ot.User);
            SavePlant(ot.Plant);
            // Written as an update or an insert, depending on whether the creator for this ticket
            // is already cached.
            UpdateContainerIdCreator(ot.ContainerIdCreator);
            // Order reasons, auto services, rejections, header texts and company texts are
            // inserted without a cache check. Each call of this method therefore queues their rows
            // again.
            foreach (OrderReason or in BabelSession.Instance.OrderReasons)
            {
                SaveOrderReason(or);
            }
            foreach (AutoService service in AutoServiceUtil.Instance.AutoServices)
            {
                SaveAutoService(service);
            }
            foreach (Rejection rejection in BabelSession.Instance.Rejections)
            {
                SaveRejectionReason(rejection);
            }
            foreach (DeliveryHeaderTextLine line in ot.DeliveryHeaderTextLines)
            {
                SaveDeliveryHeaderTextLine(line);
            }
            foreach (CompanyCodeSpecificTextLine line in CompanyCodeSpecificTextUtil.Instance.TextLines)
            {
                SaveCompanyCodeSpecificText(line);
            }
        }

        /// <summary>
        /// Queues one row per description of each group; the Oid comes from AUTOINCREMENT. Nothing
        /// stops a repeated call from inserting the groups again.
        /// </summary>
        public void SaveProductGroup()
        {
            foreach (ProductGroup productGroup in ProductGroupUtil.Instance.GroupList)
            {
                foreach (ZMCT_S_PRODUCT_GROUP group in productGroup.Descriptions)
                {
                    asyncManager.Add2Transaction("Insert into ProductGroup(GasCode,Language,Description,BatchTerm) values(" + GetQuotedString(group.ZZ_PRODU) + "," + GetQuotedString(group.LANGUAGE) + "," + GetQuotedString(group.DESCRIPTION) + "," + GetQuotedString(group.BATCH_TERM) + ")");
                }
            }
        }

        /// <summary>
        /// Inserts the plant, together with its storage locations, only when Add reports that the
        /// plant was not cached yet. For an already cached plant nothing is queued.
        /// </summary>
        private void SavePlant(Plant plant)
        {
            if (!cacheManager.Add(plant, plant.Werks))
            {
                asyncManager.Add2Transaction("Insert into Plant(Werks,CompanyCode,Name1,Ort01,Pstlz,Stras,VkOrg,TelNo) values(" + GetQuotedString(plant.Werks) + "," + GetQuotedString(plant.CompanyCode) + "," + GetQuotedString(plant.Name1) + "," + GetQuotedString(plant.Ort01) + "," + GetQuotedString(plant.Pstlz) + "," + GetQuotedString(plant.Stras) + "," + GetQuotedString(plant.VkOrg) + "," + GetQuotedString(plant.TelephoneNumber) + ")");
                foreach (StorageLocation stLoc in plant.StorageLocations)
                {
                    SaveStorageLoaction(stLoc);
                }
            }
        }

        /// <summary>
        /// Inserts only storage locations that are not cached yet, keyed by Oid.
        /// </summary>
        private void SaveStorageLoaction(StorageLocation stLoc)
        {
            if (!cacheManager.Add(stLoc, stLoc.Oid))
            {
                asyncManager.Add2Transaction("Insert into StorageLocation(Oid,Werks,Number,Description) values(" + GetQuotedString(stLoc.Oid) + "," + GetQuotedString(stLoc.Werks) + "," + GetQuotedString(stLoc.Number) + "," + GetQuotedString(stLoc.Description) + ")");
            }
        }

        /// <summary>
        /// Runs only for a user that is not cached yet. It then inserts the encrypted password and
        /// saves the user's parameters, plant, product list configs and transaction codes. For an
        /// already cached user, none of these is written again.
        /// </summary>
        private void SaveUser(User user)
        {
            if (!cacheManager.Add(user, user.UserId))
            {
                asyncManager.Add2Transaction("Insert into User(UserId,CompanyCode,NameFirst,NameLast,Werks,VkOrg,VtWeg,SpArt,VkGrp,VkBur,EkOrg,EkGrp,Password) values("
                    + GetQuotedString(user.UserId) + "," + GetQuotedString(user.CompanyCode) + "," + GetQuotedString(user.NameFirst) + "," + GetQuotedString(user.NameLast) + "," + GetQuotedString(user.Werks) + "," + GetQuotedString(user.VkOrg) + "," + GetQuotedString(user.VtWeg) + "," + GetQuotedString(user.SpArt)
                    + "," + GetQuotedString(user.VkGrp) + "," + GetQuotedString(user.VkBur) + "," + GetQuotedString(user.EkOrg) + "," + GetQuotedString(user.EkGrp) + "," + GetQuotedString(crypto.Encrypt(user.Password))
                    + ")");

                foreach (Parameter param in user.Parameter)
                {
                    SaveParameter(param);
                }
                SavePlant(user.Plant);
                foreach (ProductListConfig plc in user.ProductListConfigs)
                {
                    SaveProductListConfig(plc);
                }
                foreach (TransactionCode tCode in user.Credentials.TransactionCodes)
                {
                    SaveTransactionCode(tCode);
                }
            }
        }

        /// <summary>
        /// No cache check. Each call adds a row with a new AUTOINCREMENT Oid.
        /// </summary>
        private void SaveParameter(Parameter param)
        {
            asyncManager.Add2Transaction("Insert into Parameter(ParameterName,Companycode,ParameterValue) values(" + GetQuotedString(param.ParameterName) + "," + GetQuotedString(param.Companycode) + "," + GetQuotedString(param.ParameterValue) + ")");
        }

        private void SaveOfflineContainer(OfflineContainer oc)
        {
            if (!cacheManager.Add(oc, oc.Barcode))
            {
                asyncManager.Add2Transaction("Insert into OfflineContainer(Barcode,BuKrs,BatchNumber,LockNumber,LockType,MatNrEmpty,MatNrFull,Plant,StorageLoc,StockType,Status,ContainerNumb,SoldToParty) values("
                    + GetQuotedString(oc.Barcode) + "," + GetQuotedString(oc.BuKrs) + "," + GetQuotedString(oc.BatchNumber) + "," + GetQuotedString(oc.LockNumber) + "," + GetQuotedString(oc.LockType)
                    + "," + GetQuotedString(oc.MatNrEmpty) + "," + GetQuotedString(oc.MatNrFull) + "," + GetQuotedString(oc.Plant) + "," + GetQuotedString(oc.StorageLoc) + "," + GetQuotedString(oc.StockType)
                    + "," + GetQuotedString(oc.Status) + "," + GetQuotedString(oc.ContainerNumb) + "," + GetQuotedString(oc.SoldToParty) + ")");

            }
        }

        private void SaveTransactionCode(TransactionCode tCode)
        {
            asyncManager.Add2Transaction("Insert into TransactionCode(TransactionId) values(" + GetQuotedString(tCode.TransactionId) + ")");
        }

        private void SaveOrderReason(OrderReason or)
        {
            asyncManager.Add2Transaction("Insert into OrderReason(Augru,Spras,Bezei) values(" + GetQuotedString(or.Augru) + "," + GetQuotedString(or.Spras) + "," + GetQuotedString(or.Bezei) + ")");
        }

        /// <summary>
        /// One insert per language key. For example, a rejection with two languages queues two rows
        /// with the same Augru.
        /// </summary>
        private void SaveRejectionReason(Rejection rej)
        {
            System.Collections.Generic.Dictionary<string, string> reasons = rej.Descriptions;
            foreach (string language in reasons.Keys)
            {
                asyncManager.Add2Transaction("Insert into RejectionReason(Augru,Language,Reason) values(" + GetQuotedString(rej.Augru) + "," + GetQuotedString(language) + "," + GetQuotedString(reasons[language]) + ")");
            }
        }

        private void SaveAutoService(AutoService service)
        {
            asyncManager.Add2Transaction("Insert into AutoService(CompanyCode,MatnrService,MoveTypeAction,ContainerType,ContainerStatus,MatnrControl,MoveTypeControl,PresentFlag,ItemFlag,OfflineFlag,DeliveryType,Priority,Quantity,Unit,AddFlag,ItemQtyFlag) values("
             + GetQuotedString(service.CompanyCode) + "," + GetQuotedString(service.ServiceMaterial) + "," + GetQuotedString(service.MoveTypeAction) + "," + GetQuotedString(service.ContainerType) + "," + GetQuotedString(service.ContainerStatus)
             + "," + GetQuotedString(service.ControlMaterial) + "," + GetQuotedString(service.MoveTypeControl) + "," + GetQuotedString(service.PresentFlag) + "," + GetQuotedString(service.ItemFlag) + "," + GetQuotedString(service.OfflineFlag)
             + "," + GetQuotedString(service.DeliveryType) + "," + GetQuotedString(service.Priority) + "," + GetQuotedString(service.Quantity) + "," + GetQuotedString(service.Unit) + "," + GetQuotedString(service.AddFlag)
             + "," + GetQuotedString(service.ItemQtyFlag) + ")");
        }

        private void SaveCompanyCodeSpecificText(CompanyCodeSpecificTextLine line)
        {
            asyncManager.Add2Transaction("Insert into CompanyCodeText(Language,TextId,LineId,Text) values("
             + GetQuotedString(line.Language) + "," + GetQuotedString(line.TextId) + "," + GetQuotedString(line.LineId) + "," + GetQuotedString(line.Text) + ")");
        }

        private void SaveDeliveryHeaderTextLine(DeliveryHeaderTextLine textLine)
        {
            asyncManager.Add2Transaction("Insert into DeliveryHeaderText(DeliveryNumber,TextId,Language,LineNumber,Text) values("
           + GetQuotedString(textLine.DeliveryNumber) + "," + GetQuotedString(textLine.TextId) + "," + GetQuotedString(textLine.Language) + "," + GetQuotedString(textLine.LineNumber) + "," + GetQuotedString(textLine.Text) + ")"
           );
        }

        /// <summary>
        /// Contacts are saved only together with a customer seen for the first time. Offline
        /// containers are offered on every call, but SaveOfflineContainer skips those that are
        /// already cached.
        /// </summary>
        private void SaveCustomer(Customer cust)
        {
            if (!cacheManager.Add(cust, cust.KunNr))
            {
                asyncManager.Add2Transaction("Insert into Customer(KunNr,AufSd,CasSd,FakSd,LiefSd,Sperr,KtoKd) values("
                                                                       + GetQuotedString(cust.KunNr) + ","
                                                                       + GetQuotedString(cust.AufSd) + ","
                                                                       + GetQuotedString(cust.CasSd) + ","
                                                                       + GetQuotedString(cust.FakSd) + ","
                                                                       + GetQuotedString(cust.LiefSd) + ","
                                                                       + GetQuotedString(cust.Sperr) + ","
                                                                       + GetQuotedString(cust.KtoKd) + ")");
                foreach (CustomerContact custCont in cust.Contacts)
                {
                    SaveCustomerContact(custCont);
                }
            }
            foreach (OfflineContainer oc in cust.OfflineContainer)
            {
                SaveOfflineContainer(oc);
            }
        }

        /// <summary>
        /// Has no cache check of its own, so it inserts the contact and all its customer materials
        /// each time. It is called only for customers that SaveCustomer caches for the first time.
        /// </summary>
        private void SaveCustomerContact(CustomerContact custCont)
        {
            asyncManager.Add2Transaction("Insert into CustomerContact(KunNr,KunNr2,ParVw,Name1,Name2,Ort01,ParZa,Pstlz,Regio,Spart,Stras,Telf1,VkOrg,VtWeg,DefPa,NoExtraload,MaxCylProdYear) "
                                                  + "values ("
                                                  + GetQuotedString(custCont.KunNr) + ","
                                                  + GetQuotedString(custCont.KunNr2) + ","
                                                  + GetQuotedString(custCont.ParVw) + ","
                                                  + GetQuotedString(custCont.Name1) + ","
                                                  + GetQuotedString(custCont.Name2) + ","
                                                  + GetQuotedString(custCont.Ort01) + ","
                                                  + GetQuotedString(custCont.ParZa) + ","
                                                  + GetQuotedString(custCont.Pstlz) + ","
                                                  + GetQuotedString(custCont.Regio) + ","
                                                  + GetQuotedString(custCont.Spart) + ","
                                                  + GetQuotedString(custCont.Stras) + ","
                                                  + GetQuotedString(custCont.Telf1) + ","
                                                  + GetQuotedString(custCont.VkOrg) + ","
                                                  + GetQuotedString(custCont.VtWeg) + ","
                                                  + GetQuotedString(custCont.DefPa) + ","
                                                  + GetQuotedString(custCont.NoExtraload) + ","
                                                  + GetQuotedString(custCont.MaxCylProdYear) + ")");
            foreach (CustomerMaterial custMat in custCont.CustomerMaterials)
            {
                SaveCustomerMaterial(custMat);
            }
        }

        private void SaveCustomerMaterial(CustomerMaterial custMat)
        {
            asyncManager.Add2Transaction("Insert into CustomerMaterial(KunNr,KunNr2,Matnr,KdMat) "
                                                  + "values("
                                                   + GetQuotedString(custMat.KunNr) + ","
                                                   + GetQuotedString(custMat.KunNr2) + ","
                                                   + GetQuotedString(custMat.Matnr) + ","
                                                   + GetQuotedString(custMat.KdMat) + ")");
        }

        private void SaveProductListConfig(ProductListConfig plc)
        {
            asyncManager.Add2Transaction("Insert into ProductListConfig(CompanyCode,MaterialDescription,QuantityActual,QuantityOrdered,QuantityUnit,Volume,VolumeUnit,Status,StorageLocation,StockType,ItemType,ItemInfo,TransactionCode,SortingType,Extraload,BoldText) "
                                                  + "values("
                                                  + GetQuotedString(plc.CompanyCode) + ","
                                                  + GetQuotedString(plc.MaterialDescription) + ","
                                                  + GetQuotedString(plc.QuantityActual) + ","
                                                  + GetQuotedString(plc.QuantityOrdered) + ","
                                                  + GetQuotedString(plc.QuantityUnit) + ","
                                                  + GetQuotedString(plc.Volume) + ","
                                                  + GetQuotedString(plc.VolumeUnit) + ","
                                                  + GetQuotedString(plc.Status) + ","
                                                  + GetQuotedString(plc.StorageLocation) + ","
                                                  + GetQuotedString(plc.StockType) + ","
                                                  + GetQuotedString(plc.ItemType) + ","
                                                  + GetQuotedString(plc.ItemInfo) + ","
                                                  + GetQuotedString(plc.TransactionCode) + ","
                                                  + GetQuotedString(plc.SortingType) + ","
                                                  + GetQuotedString(plc.Extraload) + ","
                                                  + GetQuotedString(plc.BoldText) + ")");
        }

        /// <summary>
        /// Writes the delivery first, then its items, which also write picked containers and
        /// untracked objects, then the customers and the storage location determinator items.
        /// ShipToCustomer must not be null here, while SoldToCustomer may be.
        /// </summary>
        private void SaveDelivery(Delivery del)
        {
            UpdateDelivery(del);
            foreach (DeliveryItem item in del.Items)
            {
                SaveDeliveryItem(item);
            }
            SaveCustomer(del.ShipToCustomer);
            if (del.SoldToCustomer != null)
            {
                SaveCustomer(del.SoldToCustomer);
            }
            foreach (DeliveryStorageLocationDeterminatorItem item in del.StLocDeterminator.Items)
            {
                SaveStorageLocationDeterminatorItem(item);
            }
        }

        /// <summary>
        /// Stamps the shipment number into every picked container and untracked object before
        /// saving. LoadIContainer, LoadMassProduct and LoadExtraService later route them back to
        /// the shipment by that number.
        /// </summary>
        private void SaveShipment(Shipment shipment)
        {
            UpdateShipment(shipment);
            foreach (Delivery del in shipment.Deliveries)
            {
                SaveDelivery(del);
            }
            foreach (IContainer cont in shipment.PickedContainer)
            {
                cont.PickingNumber = shipment.Number;
                SaveContainer(cont);
            }
            foreach (IUntracked untr in shipment.PickedUntracked)
            {
                untr.PickingNumber = shipment.Number;
                SaveUntracked(untr);
            }
        }

        /// <summary>
        /// Stamps the item's Oid as PickingNumber, the key under which the loaders find this item
        /// again after a reload.
        /// </summary>
        private void SaveDeliveryItem(DeliveryItem item)
        {
            UpdateDeliveryItem(item);
            foreach (IContainer cont in item.PickedContainer)
            {
                cont.PickingNumber = item.Oid;
                SaveContainer(cont);
            }
            foreach (IUntracked untr in item.Untracked)
            {
                untr.PickingNumber = item.Oid;
                SaveUntracked(untr);
            }
        }

        private void SaveContainer(IContainer cont)
        {
            // Dispatches on TypeOfContainer. A value not listed here leaves the container unsaved,
            // without an error.
            switch (cont.TypeOfContainer)
            {
                case ContainerType.Cylinder:
                    UpdateCylinder(cont as Cylinder);
                    break;
                case ContainerType.Bundle:
                    UpdateBundle(cont as Bundle);
                    break;
                case ContainerType.Pallet:
                    UpdatePallet(cont as Pallet);
                    break;
                case ContainerType.IceBin:
                    UpdateIceBin(cont as IceBin);
                    break;
                case ContainerType.Generic:
                    UpdateGenericContainer(cont as GenericContainer);
                    break;
            }
        }

        private void SaveUntracked(IUntracked untr)
        {
            // Only MassProduct and ExtraService are written; other IUntracked types are ignored.
            if (untr is MassProduct)
            {
                UpdateMassProduct(untr as MassProduct);
            }
            else if (untr is ExtraService)
            {
                UpdateExtraService(untr as ExtraService);
            }
        }

        private void SaveStorageLocationDeterminatorItem(DeliveryStorageLocationDeterminatorItem item)
        {
            // Inserted once per Oid. Later calls for a cached item queue nothing, so changed
            // determinator data is not rewritten.
            if (!cacheManager.Add(item, item.Oid))
            {
                asyncManager.Add2Transaction("Insert into StLocDetermination(Oid,DeliveryNumber,Werks,Mtart,Matnr,Pstyv,Kunnr,CustomerOwned,Lgort) values(" + GetQuotedString(item.Oid) + "," + GetQuotedString(item.DeliveryNumber) + "," + GetQuotedString(item.Werks) + "," + GetQuotedString(item.Mtart) + "," + GetQuotedString(item.Matnr) + "," + GetQuotedString(item.Pstyv) + "," + GetQuotedString(item.Kunnr) + "," + GetQuotedString(item.CustomerOwned) + "," + GetQuotedString(item.StorageLocation) + ")");
            }
        }

        /// <summary>
        /// Updates the time stamp of the company code if already cached, inserts it otherwise.
        /// </summary>
        public void UpdateLastSyncTimeStamp(LastSyncTimeStamp lsts)
        {
            // Example: the first time stamp for company A is inserted; a later one for A finds A
            // cached and becomes an update of that row.
            if (cacheManager.Add(lsts, lsts.BuKrs))
            {
                asyncManager.Add2Transaction("update LastSyncTimeStamp set TimeStamp=" + GetQuotedString(lsts.TimeStamp) + " where BuKrs=" + GetQuotedString(lsts.BuKrs));
            }
            else
            {
                asyncManager.Add2Transaction("insert into LastSyncTimeStamp(BuKrs, TimeStamp) values(" + GetQuotedString(lsts.BuKrs) + "," + GetQuotedString(lsts.TimeStamp) + ")");
            }
        }

        public void UpdateProductMapping(ProductMapping mapping)
        {
            // An update or insert keyed by Oid, as for time stamps. All mapping columns except Oid
            // are rewritten on update.
            if (cacheManager.Add(mapping, mapping.Oid))
            {
                asyncManager.Add2Transaction("update ProductMapping set BuKrs=" + GetQuotedString(mapping.BuKrs) + ", FullNumber=" + GetQuotedString(mapping.FullNumber) + ", EmptyNumber=" + GetQuotedString(mapping.EmptyNumber) + " where Oid=" + GetQuotedString(mapping.Oid));
            }
            else
            {
                asyncManager.Add2Transaction("insert into ProductMapping(Oid, BuKrs, FullNumber, EmptyNumber) values(" + GetQuotedString(mapping.Oid) + "," + GetQuotedString(mapping.BuKrs) + "," + GetQuotedString(mapping.FullNumber) + "," + GetQuotedString(mapping.EmptyNumber) + ")");
            }
        }

        public void UpdateProductMapper(ProductMapper mapper)
        {
            // Each mapper may be saved only once per cache lifetime, for example after
            // DeleteProductInformation cleared the mapper cache. The exception is thrown before
            // any mapping is queued.
            if (cacheManager.Add(mapper, mapper.BuKrs))
            {
                throw new Exception("Existing product mapper saved");
            }
            else
            {
                asyncManager.Add2Transaction("insert into ProductMapper(BuKrs) values(" + GetQuotedString(mapper.BuKrs) + ")");
            }
            foreach (ProductMapping mapping in mapper.ProductMappings)
            {
                UpdateProductMapping(mapping);
            }
        }

        public void UpdateProduct(Product product)
        {
            // Descriptions are written before the product, each as an update or insert by Oid,
            // with the same cache test as the product below.
            foreach (ProductDescription prodDesc in product.ProductDescriptions)
            {

                if (cacheManager.Add(prodDesc, prodDesc.Oid))
                {
                    asyncManager.Add2Transaction("update ProductDescription set ProductNumber=" + GetQuotedString(prodDesc.ProductNumber) + ", Language=" + GetQuotedString(prodDesc.Language) + ", Description=" + GetQuotedString(prodDesc.Description) + ", Unit=" + GetQuotedString(prodDesc.Unit) + " where Oid=" + GetQuotedString(prodDesc.Oid));
                }
                else
                {
                    asyncManager.Add2Transaction("insert into ProductDescription(Oid, ProductNumber, Language, Description, Unit) values(" + GetQuotedString(prodDesc.Oid) + "," + GetQuotedString(prodDesc.ProductNumber) + "," + GetQuotedString(prodDesc.Language) + "," + GetQuotedString(prodDesc.Description) + "," + GetQuotedString(prodDesc.Unit) + ")");
                }
            }

            if (cacheManager.Add(product, product.Oid))
            {
                asyncManager.Add2Transaction("update Product set ProductNumber=" + GetQuotedString(product.ProductNumber) + ", BuKrs=" + GetQuotedString(product.BuKrs) + ", ProductType=" + GetQuotedString(product.ProductType) + ", SalesUnit=" + GetQuotedString(product.SalesUnit) + ", Spart=" + GetQuotedString(product.Spart) + ", BestBefore=" + GetQuotedString(product.BestBefore) + ", CustomerOwned=" + GetQuotedString(product.CustomerOwned) + ", ContainerType=" + GetQuotedString(product.ContainerType) + ", Tracked=" + GetQuotedString(product.Tracked) + ", Batch=" + GetQuotedString(product.Batch) + ", AnalysisType=" + GetQuotedString(product.AnalysisType) + ", Configurable=" + GetQuotedString(product.Configurable) + ", Volum=" + GetQuotedString(product.Volum) + ", VolEh=" + GetQuotedString(product.VolEh) + ", MhdRz=" + GetQuotedString(product.MhdRz) + ", Iprkz=" + GetQuotedString(product.Iprkz) + ", BrGew=" + GetQuotedString(product.BrGew) + ", TestPressure=" + GetQuotedString(product.TestPressure) + ", ProductGroup=" + GetQuotedString(product.ProductGroup) + ", ProductCategory=" + GetQuotedString(product.ProductCategory) + ", ProductSegment=" + GetQuotedString(product.ProductSegment) + ", FillPressure=" + GetQuotedString(product.FillPressure) + ", ValuationCategory=" + GetQuotedString(product.ValuationCategory) + " where Oid=" + GetQuotedString(product.Oid));
            }
            else
            {
                asyncManager.Add2Transaction("insert into Product(Oid, ProductNumber, BuKrs, ProductType, SalesUnit, Spart, BestBefore, CustomerOwned, ContainerType, Tracked, Batch, AnalysisType, Configurable, Volum, VolEh, MhdRz, Iprkz, BrGew, TestPressure, ProductGroup, ProductCategory, ProductSegment, FillPressure, ValuationCategory) values(" + GetQuotedString(product.Oid) + "," + GetQuotedString(product.ProductNumber) + "," + GetQuotedString(product.BuKrs) + "," + GetQuotedString(product.ProductType) + "," + GetQuotedString(product.SalesUnit) + "," + GetQuotedString(product.Spart) + "," + GetQuotedString(product.BestBefore) + "," + GetQuotedString(product.CustomerOwned) + "," + GetQuotedString(product.ContainerType) + "," + GetQuotedString(product.Tracked) + "," + GetQuotedString(product.Batch) + "," + GetQuotedString(product.AnalysisType) + "," + GetQuotedString(product.Configurable) + "," + GetQuotedString(product.Volum) + "," + GetQuotedString(product.VolEh) + "," + GetQuotedString(product.MhdRz) + "," + GetQuotedString(product.Iprkz) + "," + GetQuotedString(product.BrGew) + "," + GetQuotedString(product.TestPressure) + "," + GetQuotedString(product.ProductGroup) + "," + GetQuotedString(product.ProductCategory) + "," + GetQuotedString(product.ProductSegment) + "," + GetQuotedString(product.FillPressure) + "," + GetQuotedString(product.ValuationCategory) + ")");
            }
        }

        public void UpdateDelivery(Delivery delivery)
        {
            if (delivery.UpdateFlag.Equals("I") && delivery.Items.Count == 0)
            {
                if (cacheManager.Remove(typeof(Delivery), delivery.Number))
                {
                    asyncManager.Add2Transaction("Delete from Delivery where Number=" + GetQuotedString(delivery.Number));
                }
            }
            else
            {

                // Otherwise this is an update or insert by Number. The column order of the insert
                // has to follow its column list exactly, because the values are positional.
                if (cacheManager.Add(delivery, delivery.Number))
                {
                    asyncManager.Add2Transaction("update Delivery set BuKrs=" + GetQuotedString(delivery.BuKrs) + ",DeliveryDate=" + GetQuotedString(delivery.DeliveryDate) + ",ShipmentNumber=" + GetQuotedString(delivery.ShipmentNumber) + ",OfflineTicketNumber=" + GetQuotedString(delivery.OfflineTicketNumber) + ",DeliveryType=" + GetQuotedString(delivery.DeliveryType) + ",ShipToParty=" + GetQuotedString(delivery.ShipToParty) + ",SoldToParty=" + GetQuotedString(delivery.SoldToParty) + ",Spart=" + GetQuotedString(delivery.Spart) + ",Status=" + GetQuotedString(delivery.Status) + ",UpdateFlag=" + GetQuotedString(delivery.UpdateFlag) + ",VkBur=" + GetQuotedString(delivery.VkBur) + ",VkOrg=" + GetQuotedString(delivery.VkOrg) + ",VStel=" + GetQuotedString(delivery.VStel) + ",VtWeg=" + GetQuotedString(delivery.VtWeg) + ",EkGrp=" + GetQuotedString(delivery.EkGrp) + ",ParentNumber=" + GetQuotedString(delivery.ParentNumber) + ",OrderNumber=" + GetQuotedString(delivery.OrderNumber) + ",OrderReason=" + GetQuotedString(delivery.OrderReason) + ",IsOpen=" + GetQuotedString(delivery.IsOpen) + ",SapMaxItemNumber=" + GetQuotedString(delivery.SapMaxItemNumber) + ",CustomerOrderNumber=" + GetQuotedString(delivery.CustomerOrderNumber) + ",CustomerOrderDate=" + GetQuotedString(delivery.CustomerOrderDate) + ",Sto2Step=" + GetQuotedString(delivery.Sto2Step) + ",DePalletSto=" + GetQuotedString(delivery.DePalletSto) + ",RejectionReason=" + GetQuotedString(delivery.RejectionReason) + ",VehicleId=" + GetQuotedString(delivery.TransportVehicleId) + ",DriverId=" + GetQuotedString(delivery.TransportDriverId) + ",DriverName=" + GetQuotedString(delivery.TransportDriverName) + ",OrderType=" + GetQuotedString(delivery.OrderType) + " where Number=" + GetQuotedString(delivery.Number));
                }
                else
                {
                    asyncManager.Add2Transaction("insert into Delivery(Number,BuKrs,DeliveryDate,ShipmentNumber,OfflineTicketNumber,DeliveryType,ShipToParty,SoldToParty,Spart,Status,UpdateFlag,VkBur,VkOrg,VStel,VtWeg,EkGrp,ParentNumber,OrderNumber,OrderReason,IsOpen,SapMaxItemNumber,CustomerOrderNumber,CustomerOrderDate,Sto2Step,DePalletSto,RejectionReason,VehicleId,DriverId,DriverName,OrderType) values("
                     + GetQuotedString(delivery.Number) + "," + GetQuotedString(delivery.BuKrs) + "," + GetQuotedString(delivery.DeliveryDate) + "," + GetQuotedString(delivery.ShipmentNumber) + "," + GetQuotedString(delivery.OfflineTicketNumber) + "," + GetQuotedString(delivery.DeliveryType)
                     + "," + GetQuotedString(delivery.ShipToParty) + "," + GetQuotedString(delivery.SoldToParty) + "," + GetQuotedString(delivery.Spart) + "," + GetQuotedString(delivery.Status) + "," + GetQuotedString(delivery.UpdateFlag) + "," + GetQuotedString(delivery.VkBur) + "," + GetQuotedString(delivery.VkOrg) + "," + GetQuotedString(delivery.VStel) + "," + GetQuotedString(delivery.VtWeg)
                     + "," + GetQuotedString(delivery.EkGrp) + "," + GetQuotedString(delivery.ParentNumber) + "," + GetQuotedString(delivery.OrderNumber) + "," + GetQuotedString(delivery.OrderReason) + "," + GetQuotedString(delivery.IsOpen) + "," + GetQuotedString(delivery.SapMaxItemNumber) + "," + GetQuotedString(delivery.CustomerOrderNumber) + "," + GetQuotedString(delivery.CustomerOrderDate) + "," + GetQuotedString(delivery.Sto2Step) + "," + GetQuotedString(delivery.DePalletSto) + "," + GetQuotedString(delivery.RejectionReason)
                     + "," + GetQuotedString(delivery.TransportVehicleId) + "," + GetQuotedString(delivery.TransportDriverId) + "," + GetQuotedString(delivery.TransportDriverName) + "," + GetQuotedString(delivery.OrderType) + ")");
                }
            }
        }

        public void UpdateShipment(Shipment shipment)
        {
            // An update or insert by shipment number. The deliveries and picked items are written
            // by SaveShipment, not here.
            if (cacheManager.Add(shipment, shipment.Number))
            {
                asyncManager.Add2Transaction("update Shipment set CompanyCode=" + GetQuotedString(shipment.CompanyCode) + ",Distance=" + GetQuotedString(shipment.Distance) + ",DistanceUnit=" + GetQuotedString(shipment.DistanceUnit) + ",Duration=" + GetQuotedString(shipment.Duration) + ",EndDate=" + GetQuotedString(shipment.EndDate) + ",EndPlant=" + GetQuotedString(shipment.EndPlant) + ",EndTime=" + GetQuotedString(shipment.EndTime) + ",PlanningPoint=" + GetQuotedString(shipment.PlanningPoint) + ",RestPeriod=" + GetQuotedString(shipment.RestPeriod) + ",StartDate=" + GetQuotedString(shipment.StartDate) + ",StartMileage=" + GetQuotedString(shipment.StartMileage) + ",StartTime=" + GetQuotedString(shipment.StartTime) + ",UpdateFlag=" + GetQuotedString(shipment.UpdateFlag) + ",Vehicle=" + GetQuotedString(shipment.Vehicle) + ",Status=" + GetQuotedString(shipment.Status) + " where Number=" + GetQuotedString(shipment.Number));
            }
            else
            {
                asyncManager.Add2Transaction("insert into Shipment(Number,CompanyCode,Distance,DistanceUnit,Duration,EndDate,EndPlant,EndTime,PlanningPoint,RestPeriod,StartDate,StartMileage,StartTime,UpdateFlag,Vehicle,Status) values("
                  + GetQuotedString(shipment.Number) + "," + GetQuotedString(shipment.CompanyCode) + "," + GetQuotedString(shipment.Distance) + "," + GetQuotedString(shipment.DistanceUnit) + "," + GetQuotedString(shipment.Duration) + "," + GetQuotedString(shipment.EndDate) + "," + GetQuotedString(shipment.EndPlant) + "," + GetQuotedString(shipment.EndTime) + "," + GetQuotedString(shipment.PlanningPoint) + "," + GetQuotedString(shipment.RestPeriod) + "," + GetQuotedString(shipment.StartDate) + "," + GetQuotedString(shipment.StartMileage) + "," + GetQuotedString(shipment.StartTime) + "," + GetQuotedString(shipment.UpdateFlag) + "," + GetQuotedString(shipment.Vehicle) + "," + GetQuotedString(shipment.Status) + ")");
            }
        }

        private void UpdateCylinder(Cylinder cyl)
        {
            // A cylinder with no delivery number whose ContainerId was created locally by the
            // ticket's ContainerIdCreator is removed from the cache and the table. Any other
            // cylinder is updated or inserted. The ticket's ContainerIdCreator must therefore
            // exist. Pallets, bundles, ice bins and generic containers follow the same rule below.
            if (cyl.DeliveryNumber.Equals(string.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(cyl.ContainerId))
            {
                if (cacheManager.Remove(typeof(Cylinder), cyl.Barcode))
                {
                    asyncManager.Add2Transaction("Delete from Cylinder where Barcode=" + GetQuotedString(cyl.Barcode));
                }
            }
            else
            {

                if (cacheManager.Add(cyl, cyl.Barcode))
                {
                    // CommonContainerUpdateString starts with " set " and covers all common
                    // columns except Barcode, which stays the key in the where clause. The
                    // cylinder's own columns are appended after it.
                    asyncManager.Add2Transaction("Update Cylinder" + CommonContainerUpdateString(cyl)
                                                  + ",BatchNumber=" + GetQuotedString(cyl.BatchNumber)
                                                  + ",BestBeforeDate=" + GetQuotedString(cyl.BestBeforeDate)
                                                  + ",ClaimLabel=" + GetQuotedString(cyl.ClaimLabel)
                                                  + ",ValveSerNumber=" + GetQuotedString(cyl.ValveSerNumber)
                                                  + ",BundleBarcode=" + GetQuotedString(cyl.BundleBarcode)
                                                  + ",ManufDate=" + GetQuotedString(cyl.ManufDate)
                                                  + ",PalletBarcode=" + GetQuotedString(cyl.PalletBarcode)
                                                  + " where Barcode=" + GetQuotedString(cyl.Barcode));
                }
                else
                {
                    // The values come from CommonContainerSaveString in the order of the 21 common
                    // columns, followed by the cylinder columns in the order of this list.
                    asyncManager.Add2Transaction("Insert into Cylinder(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,BatchNumber,BestBeforeDate,ClaimLabel,ValveSerNumber,ManufDate,BundleBarcode,PalletBarcode) "
                                                  + "values("
                                                  + CommonContainerSaveString(cyl)
                                                  + "," + GetQuotedString(cyl.BatchNumber)
                                                  + "," + GetQuotedString(cyl.BestBeforeDate)
                                                  + "," + GetQuotedString(cyl.ClaimLabel)
                                                  + "," + GetQuotedString(cyl.ValveSerNumber)
                                                  + "," + GetQuotedString(cyl.ManufDate)
                                                  + "," + GetQuotedString(cyl.BundleBarcode)
                                                  + "," + GetQuotedString(cyl.PalletBarcode)
                                                  + ")");
                }
            }
        }

        private void UpdatePallet(Pallet pal)
        {
            // Same delete rule as for cylinders. A pallet's own column is MaxCylQty, written from
            // MaxCylinderQuantity.
            if (pal.DeliveryNumber.Equals(string.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(pal.ContainerId))
            {
                if (cacheManager.Remove(typeof(Pallet), pal.Barcode))
                {
                    asyncManager.Add2Transaction("Delete from Pallet where Barcode=" + GetQuotedString(pal.Barcode));
                }
            }
            else
            {

                if (cacheManager.Add(pal, pal.Barcode))
                {
                    asyncManager.Add2Transaction("Update Pallet" + CommonContainerUpdateString(pal)
                                                  + ",MaxCylQty=" + GetQuotedString(pal.MaxCylinderQuantity)
                                                  + " where Barcode=" + GetQuotedString(pal.Barcode));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into Pallet(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,MaxCylQty) "
                                                  + "values("
                                                  + CommonContainerSaveString(pal)
                                                  + "," + GetQuotedString(pal.MaxCylinderQuantity)
                                                  + ")");
                }
            }
        }

        private void UpdateBundle(Bundle bun)
        {
            // Same delete rule as for cylinders. The update and the insert add the batch,
            // best-before and claim label fields.
            if (bun.DeliveryNumber.Equals(string.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(bun.ContainerId))
            {
                if (cacheManager.Remove(typeof(Bundle), bun.Barcode))
                {
                    asyncManager.Add2Transaction("Delete from Bundle where Barcode=" + GetQuotedString(bun.Barcode));
                }
            }
            else
            {

                if (cacheManager.Add(bun, bun.Barcode))
                {
                    asyncManager.Add2Transaction("Update Bundle" + CommonContainerUpdateString(bun)
                                                  + ",BatchNumber=" + GetQuotedString(bun.BatchNumber)
                                                  + ",BestBeforeDate=" + GetQuotedString(bun.BestBeforeDate)
                                                  + ",ClaimLabel=" + GetQuotedString(bun.ClaimLabel)
                                                  + " where Barcode=" + GetQuotedString(bun.Barcode));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into Bundle(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,BatchNumber,BestBeforeDate,ClaimLabel) "
                                                  + "values("
                                                  + CommonContainerSaveString(bun)
                                                  + "," + GetQuotedString(bun.BatchNumber)
                                                  + "," + GetQuotedString(bun.BestBeforeDate)
                                                  + "," + GetQuotedString(bun.ClaimLabel)
                                                  + ")");
                }
            }
        }

        private void UpdateIceBin(IceBin ice)
        {
            // Same delete rule as for cylinders. ActualAmount goes through
            // GetQuotedString(decimal), so a comma decimal is stored with a dot.
            if (ice.DeliveryNumber.Equals(string.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(ice.ContainerId))
            {
                if (cacheManager.Remove(typeof(IceBin), ice.Barcode))
                {
                    asyncManager.Add2Transaction("Delete from IceBin where Barcode=" + GetQuotedString(ice.Barcode));
                }
            }
            else
            {

                if (cacheManager.Add(ice, ice.Barcode))
                {
                    asyncManager.Add2Transaction("Update IceBin" + CommonContainerUpdateString(ice)
                                                  + ",BatchNumber=" + GetQuotedString(ice.BatchNumber)
                                                  + ",ContentMatNr=" + GetQuotedString(ice.ContentMatNr)
                                                  + ",ActualAmount=" + GetQuotedString(ice.ActualAmount)
                                                  + ",AmountUnit=" + GetQuotedString(ice.AmountUnit)
                                                  + ",ClaimLabel=" + GetQuotedString(ice.ClaimLabel)
                    + " where Barcode=" + GetQuotedString(ice.Barcode));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into IceBin(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct,BatchNumber,ContentMatNr,ActualAmount,AmountUnit,ClaimLabel) "
                                                  + "values("
                                                  + CommonContainerSaveString(ice)
                                                  + "," + GetQuotedString(ice.BatchNumber)
                                                  + "," + GetQuotedString(ice.ContentMatNr)
                                                  + "," + GetQuotedString(ice.ActualAmount)
                                                  + "," + GetQuotedString(ice.AmountUnit)
                                                  + "," + GetQuotedString(ice.ClaimLabel)
                                                  + ")");
                }
            }

        }

        private void UpdateGenericContainer(GenericContainer gen)
        {
            // Same delete rule as for cylinders. A generic container has only the common columns,
            // so the update and the insert need nothing more.
            if (gen.DeliveryNumber.Equals(string.Empty) && BabelSession.Instance.ScannedOfflineTicket.ContainerIdCreator.IsCreatedContainerID(gen.ContainerId))
            {
                if (cacheManager.Remove(typeof(GenericContainer), gen.Barcode))
                {
                    asyncManager.Add2Transaction("Delete from GenericContainer where Barcode=" + GetQuotedString(gen.Barcode));
                }
            }
            else
            {

                if (cacheManager.Add(gen, gen.Barcode))
                {
                    asyncManager.Add2Transaction("Update GenericContainer" + CommonContainerUpdateString(gen)
                                                  + " where Barcode=" + GetQuotedString(gen.Barcode));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into GenericContainer(Barcode,ContainerId,ContainerNumb,MatNrEmpty,MatNrFull,CompanyCode,ContainerType,CustomerNumber,Status,Plant,StorageLoc,StockType,LockUser,LockType,LockNumber,AufNr,PosNr,LastMovementNr,PickingNumber,DeliveryNumber,HasUnknownProduct) "
                                                  + "values("
                                                  + CommonContainerSaveString(gen)
                                                  + ")");
                }
            }
        }

        private void UpdateDeliveryItem(DeliveryItem item)
        {
            // An item is deleted only when actual, ordered and delivered quantities are all zero.
            // For example, 0/0/0 deletes the item, while 0 actual and 5 ordered keeps it. The
            // table name Deliveryitem matches DeliveryItem because SQLite compares table names
            // without regard to case.
            if (item.QuantityActual == (decimal)0 && item.QuantityOrdered == (decimal)0 && item.QuantityDelivered == (decimal)0)
            {
                if (cacheManager.Remove(typeof(DeliveryItem), item.Oid))
                {
                    asyncManager.Add2Transaction("Delete from Deliveryitem where Oid=" + GetQuotedString(item.Oid));
                }
            }
            else
            {

                if (cacheManager.Add(item, item.Oid))
                {
                    asyncManager.Add2Transaction("Update DeliveryItem set DeliveryNumber=" + GetQuotedString(item.DeliveryNumber) + ",ItemNumber=" + GetQuotedString(item.ItemNumber) + ",BuKrs=" + GetQuotedString(item.BuKrs) + ",Charge=" + GetQuotedString(item.Charge) + ",ItemType=" + GetQuotedString(item.ItemType) + ",LgOrt=" + GetQuotedString(item.LgOrt) + ",MatNr=" + GetQuotedString(item.MatNr) + ",Status=" + GetQuotedString(item.Status) + ",QuantityActual=" + GetQuotedString(item.QuantityActual) + ",QuantityOrdered=" + GetQuotedString(item.QuantityOrdered) + ",QuantityDelivered=" + GetQuotedString(item.QuantityDelivered) + ",UePos=" + GetQuotedString(item.UePos) + ",Unit=" + GetQuotedString(item.Unit) + ",UpdateFlag=" + GetQuotedString(item.UpdateFlag) + ",VgBel=" + GetQuotedString(item.VgBel) + ",VgPos=" + GetQuotedString(item.VgPos) + ",Werks=" + GetQuotedString(item.Werks) + ",Tracked=" + GetQuotedString(item.Tracked) + ",VgBelAcc=" + GetQuotedString(item.VgBelAcc) + ",VgPosAcc=" + GetQuotedString(item.VgPosAcc) + ",ReceivingPlant=" + GetQuotedString(item.ReceivingPlant) + ",ReceivingStorLoc=" + GetQuotedString(item.ReceivingStorLoc) + ",ContainerType=" + GetQuotedString(item.ContainerType) + ",KdMat=" + GetQuotedString(item.KdMat) + " where Oid=" + GetQuotedString(item.Oid));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into DeliveryItem(Oid,DeliveryNumber,ItemNumber,BuKrs,Charge,ItemType,LgOrt,MatNr,Status,QuantityActual,QuantityOrdered,QuantityDelivered,UePos,Unit,UpdateFlag,VgBel,VgPos,Werks,Tracked,VgBelAcc,VgPosAcc,ReceivingPlant,ReceivingStorLoc,ContainerType, KdMat) values(" + GetQuotedString(item.Oid) + "," + GetQuotedString(item.DeliveryNumber) + "," + GetQuotedString(item.ItemNumber) + "," + GetQuotedString(item.BuKrs) + "," + GetQuotedString(item.Charge) + "," + GetQuotedString(item.ItemType) + "," + GetQuotedString(item.LgOrt) + "," + GetQuotedString(item.MatNr) + "," + GetQuotedString(item.Status) + "," + GetQuotedString(item.QuantityActual) + "," + GetQuotedString(item.QuantityOrdered) + "," + GetQuotedString(item.QuantityDelivered) + "," + GetQuotedString(item.UePos) + "," + GetQuotedString(item.Unit) + "," + GetQuotedString(item.UpdateFlag) + "," + GetQuotedString(item.VgBel) + "," + GetQuotedString(item.VgPos) + "," + GetQuotedString(item.Werks) + "," + GetQuotedString(item.Tracked) + "," + GetQuotedString(item.VgBelAcc) + "," + GetQuotedString(item.VgPosAcc) + "," + GetQuotedString(item.ReceivingPlant) + "," + GetQuotedString(item.ReceivingStorLoc) + "," + GetQuotedString(item.ContainerType) + "," + GetQuotedString(item.KdMat) + ")");
                }
            }
        }

        private void UpdateContainerIdCreator(ContainerIdCreator idCreator)
        {
            // Keyed by ticket number. Only LastCreatedContainerId changes on update.
            if (cacheManager.Add(idCreator, idCreator.OfflineTicketNumber))
            {
                asyncManager.Add2Transaction("Update ContainerIdCreator set LastCreatedContainerId=" + GetQuotedString(idCreator.LastCreatedContainerId) + " where OfflineTicketNumber=" + GetQuotedString(idCreator.OfflineTicketNumber));
            }
            else
            {
                asyncManager.Add2Transaction("Insert into ContainerIdCreator(OfflineTicketNumber,LastCreatedContainerId) values(" + GetQuotedString(idCreator.OfflineTicketNumber) + "," + GetQuotedString(idCreator.LastCreatedContainerId) + ")");
            }
        }

        private void UpdateMassProduct(MassProduct mp)
        {
            // Deleted only when both quantities are zero. For example, Quantity 0 with
            // QuantityDelivered 3 is kept and updated.
            if (mp.Quantity == (decimal)0 && mp.QuantityDelivered == (decimal)0)
            {
                if (cacheManager.Remove(typeof(MassProduct), mp.Oid))
                {
                    asyncManager.Add2Transaction("Delete from MassProduct where Oid=" + GetQuotedString(mp.Oid));
                }
            }
            else
            {

                if (cacheManager.Add(mp, mp.Oid))
                {
                    asyncManager.Add2Transaction("Update MassProduct set ProductNumber=" + GetQuotedString(mp.ProductNumber)
                                                 + ",BatchNumber=" + GetQuotedString(mp.BatchNumber)
                                                 + ",BuKrs=" + GetQuotedString(mp.BuKrs)
                                                 + ",PickingNumber=" + GetQuotedString(mp.PickingNumber)
                                                 + ",Quantity=" + GetQuotedString(mp.Quantity)
                                                 + ",QuantityDelivered=" + GetQuotedString(mp.QuantityDelivered)
                                                 + " where Oid=" + GetQuotedString(mp.Oid));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into MassProduct(Oid,ProductNumber,BatchNumber,BuKrs,PickingNumber,Quantity,QuantityDelivered) "
                                                 + "values("
                                                 + GetQuotedString(mp.Oid) + ","
                                                 + GetQuotedString(mp.ProductNumber) + ","
                                                 + GetQuotedString(mp.BatchNumber) + ","
                                                 + GetQuotedString(mp.BuKrs) + ","
                                                 + GetQuotedString(mp.PickingNumber) + ","
                                                 + GetQuotedString(mp.Quantity) + ","
                                                 + GetQuotedString(mp.QuantityDelivered)
                                                 + ")");
                }
            }
        }

        private void UpdateExtraService(ExtraService es)
        {
            // An extra service is deleted only when both quantity and delivered quantity are zero.
            // Example: Quantity 2 with QuantityDelivered 0 is kept.
            if (es.Quantity == (decimal)0 && es.QuantityDelivered == (decimal)0)
            {
                if (cacheManager.Remove(typeof(ExtraService), es.Oid))
                {
                    asyncManager.Add2Transaction("Delete from ExtraService where Oid=" + GetQuotedString(es.Oid));
                }
            }
            else
            {

                if (cacheManager.Add(es, es.Oid))
                {
                    asyncManager.Add2Transaction("Update ExtraService set ProductNumber=" + GetQuotedString(es.ProductNumber)
                                                 + ",BuKrs=" + GetQuotedString(es.BuKrs)
                                                 + ",PickingNumber=" + GetQuotedString(es.PickingNumber)
                                                 + ",Quantity=" + GetQuotedString(es.Quantity)
                                                 + ",QuantityDelivered=" + GetQuotedString(es.QuantityDelivered)
                                                 + " where Oid=" + GetQuotedString(es.Oid));
                }
                else
                {
                    asyncManager.Add2Transaction("Insert into ExtraService(Oid,ProductNumber,BuKrs,PickingNumber,Quantity,QuantityDelivered) "
                                                 + "values("
                                                 + GetQuotedString(es.Oid) + ","
                                                 + GetQuotedString(es.ProductNumber) + ","
                                                 + GetQuotedString(es.BuKrs) + ","
                                                 + GetQuotedString(es.PickingNumber) + ","
                                                 + GetQuotedString(es.Quantity) + ","
                                                 + GetQuotedString(es.QuantityDelivered)
                                                 + ")");
                }
            }
        }

        public void UpdateUndoObject(IUndoObject obj)
        {
            // Dispatches on the runtime type to the matching Update method. An object of any other
            // type is ignored without an error.
            if (obj is Cylinder)
            {
                UpdateCylinder((obj as Cylinder));
            }
            else if (obj is Pallet)
            {
                UpdatePallet((obj as Pallet));
            }
            else if (obj is Bundle)
            {
                UpdateBundle((obj as Bundle));
            }
            else if (obj is IceBin)
            {
                UpdateIceBin((obj as IceBin));
            }
            else if (obj is GenericContainer)
            {
                UpdateGenericContainer((obj as GenericContainer));
            }
            else if (obj is DeliveryItem)
            {
                UpdateDeliveryItem((obj as DeliveryItem));
            }
            else if (obj is Delivery)
            {
                UpdateDelivery((obj as Delivery));
            }
            else if (obj is ContainerIdCreator)
            {
                UpdateContainerIdCreator((obj as ContainerIdCreator));
            }
            else if (obj is MassProduct)
            {
                UpdateMassProduct((obj as MassProduct));
            }
            else if(obj is ExtraService)
            {
                UpdateExtraService((obj as ExtraService));
            }
        }
        #endregion

        #region Delete Methods

        /// <summary>
        /// Simply clears the Product cache and deletes the persistence
        /// Should be called only of program is offline
        /// </summary>
        public void DeleteProductInformation()
        {
            // The caches are cleared at once, while the table deletes are only queued. Until the
            // AsyncManager runs them, the cache is empty but the rows still exist.
            // ProductGroupUtil is not cleared here.
            cacheManager.ClearCache(typeof(Product));
            cacheManager.ClearCache(typeof(ProductDescription));
            cacheManager.ClearCache(typeof(ProductMapper));
            cacheManager.ClearCache(typeof(ProductMapping));
            cacheManager.ClearCache(typeof(LastSyncTimeStamp));

            asyncManager.Add2Transaction("delete from Product");
            asyncManager.Add2Transaction("delete from ProductDescription");
            asyncManager.Add2Transaction("delete from ProductMapper");
            asyncManager.Add2Transaction("delete from ProductMapping");
            asyncManager.Add2Transaction("delete from LastSyncTimeStamp");
            asyncManager.Add2Transaction("delete from ProductGroup");
            // Resets the ProductGroup counter, so the next SaveProductGroup numbers its rows from
            // 1 again. This statement uses one of the double-quoted literals that the
            // constructor's setting is there for.
            asyncManager.Add2Transaction("delete from sqlite_sequence where name = \"ProductGroup\"");
        }

        /// <summary>
        /// Simply clears several caches to rebuild them later, as minimum but secure approach.
        /// </summary>
        public void DeleteOfflineTicket()
        {
            // As in DeleteProductInformation, the cache clears take effect immediately and the
            // table deletes wait in the AsyncManager.
            cacheManager.ClearCache(typeof(OfflineTicket));
            cacheManager.ClearCache(typeof(Plant));
            cacheManager.ClearCache(typeof(StorageLocation));
            cacheManager.ClearCache(typeof(Shipment));
            cacheManager.ClearCache(typeof(Delivery));
            cacheManager.ClearCache(typeof(DeliveryItem));
            cacheManager.ClearCache(typeof(User));
            cacheManager.ClearCache(typeof(ContainerIdCreator));
            cacheManager.ClearCache(typeof(Parameter));
            cacheManager.ClearCache(typeof(GenericContainer));
            cacheManager.ClearCache(typeof(Pallet));
            cacheManager.ClearCache(typeof(Bundle));
            cacheManager.ClearCache(typeof(IceBin));
            cacheManager.ClearCache(typeof(Cylinder));
            cacheManager.ClearCache(typeof(OfflineContainer));
            cacheManager.ClearCache(typeof(MassProduct));
            cacheManager.ClearCache(typeof(ExtraService));
            cacheManager.ClearCache(typeof(Vallalor.Babel.Transaction.TransactionCode));
            cacheManager.ClearCache(typeof(OrderReason));
            cacheManager.ClearCache(typeof(Rejection));
            cacheManager.ClearCache(typeof(Customer));
            cacheManager.ClearCache(typeof(CustomerContact));
            cacheManager.ClearCache(typeof(ProductListConfig));
            cacheManager.ClearCache(typeof(AutoService));
            cacheManager.ClearCache(typeof(DeliveryStorageLocationDeterminatorItem));

            asyncManager.Add2Transaction("delete from OfflineTicket");
            asyncManager.Add2Transaction("delete from Plant");
            asyncManager.Add2Transaction("delete from StorageLocation");
            asyncManager.Add2Transaction("delete from Shipment");
            asyncManager.Add2Transaction("delete from Delivery");
            asyncManager.Add2Transaction("delete from DeliveryItem");
            asyncManager.Add2Transaction("delete from User");
            asyncManager.Add2Transaction("delete from ContainerIdCreator");
            asyncManager.Add2Transaction("delete from Parameter");
            asyncManager.Add2Transaction("delete from GenericContainer");
            asyncManager.Add2Transaction("delete from Pallet");
            asyncManager.Add2Transaction("delete from Bundle");
            asyncManager.Add2Transaction("delete from IceBin");
            asyncManager.Add2Transaction("delete from Cylinder");
            asyncManager.Add2Transaction("delete from OfflineContainer");
            asyncManager.Add2Transaction("delete from MassProduct");
            asyncManager.Add2Transaction("delete from ExtraService");
            asyncManager.Add2Transaction("delete from TransactionCode");
            asyncManager.Add2Transaction("delete from OrderReason");
            asyncManager.Add2Transaction("delete from RejectionReason");
            asyncManager.Add2Transaction("delete from Customer");
            asyncManager.Add2Transaction("delete from CustomerContact");
            asyncManager.Add2Transaction("delete from CustomerMaterial");
            asyncManager.Add2Transaction("delete from ProductListConfig");
            asyncManager.Add2Transaction("delete from AutoService");
            asyncManager.Add2Transaction("delete from DeliveryHeaderText");
            asyncManager.Add2Transaction("delete from StLocDetermination");
            asyncManager.Add2Transaction("delete from CompanyCodeText");

            // Deletes every sequence row except ProductGroup's. Tables emptied here, such as
            // Parameter or TransactionCode, restart at 1, while product groups keep their
            // numbering.
            asyncManager.Add2Transaction("delete from sqlite_sequence where name != \"ProductGroup\"");

        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Quotes a string to prepare it for the sql statement.
        /// </summary>
        /// <param name="val">
        /// String to quote.
        /// </param>
        /// <returns>
        /// Quoted string.
        /// </returns>
        private string GetQuotedString(string val)
        {
            // Wraps the value in single quotes and doubles any quote inside it, so it's becomes
            // 'it''s'. The value must not be null, because Replace is called on it. Every typed
            // overload below ends here.
            return "'" + val.Replace(Quote, DoubleQuote) + "'";
        }

        /// <summary>
        /// Converts a decimal into a string (because of comma replacement) and quotes it for the sql statement.
        /// </summary>
        /// <param name="val">
        /// Decimal to quote.
        /// </param>
        /// <returns>
        /// Quoted string.
        /// </returns>
        private string GetQuotedString(decimal val)
        {
            // ToString follows the current culture, so a comma decimal becomes a dot. For example,
            // 12,5 is written as '12.5'.
            return GetQuotedString(val.ToString().Replace(Separator, "."));
        }

        /// <summary>
        /// Converts a bool into "1" or "0" depending on the bool value and quotes it for the sql statement.
        /// </summary>
        /// <param name="val">
        /// Bool to quote.
        /// </param>
        /// <returns>
        /// Quoted string of converted convertedboolean value (1,0).
        /// </returns>
        private string GetQuotedString(bool val)
        {
            // True is stored as '1' and false as '0', which is the form Delivery.IsOpen is written
            // in.
            if(val)
            {
                return GetQuotedString(True);
            }
            else
            {
                return GetQuotedString(False);
            }
        }

        /// <summary>
        /// Converts an int into a string and quotes it for the sql statement.
        /// </summary>
        /// <param name="val">
        /// Int to quote.
        /// </param>
        /// <returns>
        /// Quoted string.
        /// </returns>
        private string GetQuotedString(int val)
        {
            // For example, 7 is written as '7'. Numbers are always stored as quoted text.
            return GetQuotedString(val.ToString());
        }

        /// <summary>
        /// Concerns the common, plant related part of a container. This needs 21 fields.
        /// </summary>
        /// <param name="cont">
        /// Container
        /// </param>
        /// <returns>
        /// Quoted string to put into values.
        /// </returns>
        private string CommonContainerSaveString(IContainer cont)
        {
            // Yields the 21 common values, Barcode first. Their order must match the first 21
            // names in each container INSERT column list, since the values are positional.
            return GetQuotedString(cont.Barcode) + Separator + GetQuotedString(cont.ContainerId) + Separator + GetQuotedString(cont.ContainerNumb) + Separator + GetQuotedString(cont.MatNrEmpty) + Separator
                 + GetQuotedString(cont.MatNrFull) + Separator + GetQuotedString(cont.CompanyCode) + Separator + GetQuotedString(cont.ContainerType) + Separator + GetQuotedString(cont.CustomerNumber) + Separator + GetQuotedString(cont.Status) + Separator
                 + GetQuotedString(cont.Plant) + Separator + GetQuotedString(cont.StorageLoc) + Separator + GetQuotedString(cont.StockType) + Separator + GetQuotedString(cont.LockUser) + Separator + GetQuotedString(cont.LockType)
                 + Separator + GetQuotedString(cont.LockNumber) + Separator + GetQuotedString(cont.AufNr) + Separator + GetQuotedString(cont.PosNr) + Separator + GetQuotedString(cont.LastMovementNr) + Separator + GetQuotedString(cont.PickingNumber) + Separator + GetQuotedString(cont.DeliveryNumber) + Separator + GetQuotedString(cont.HasUnknownProduct);
        }

        private string CommonContainerUpdateString(IContainer cont)
        {
            // Covers the 20 common columns other than Barcode, which the calling Update method
            // uses in its where clause. Type-specific columns are appended after it, each with a
            // leading comma.
            return " set ContainerId=" + GetQuotedString(cont.ContainerId) + ",ContainerNumb=" + GetQuotedString(cont.ContainerNumb) + ",MatNrEmpty=" + GetQuotedString(cont.MatNrEmpty) + ",MatNrFull=" + GetQuotedString(cont.MatNrFull) + ",CompanyCode=" + GetQuotedString(cont.CompanyCode) + ",ContainerType=" + GetQuotedString(cont.ContainerType) + ",CustomerNumber=" + GetQuotedString(cont.CustomerNumber) + ",Status=" + GetQuotedString(cont.Status) + ",Plant=" + GetQuotedString(cont.Plant) + ",StorageLoc=" + GetQuotedString(cont.StorageLoc) + ",StockType=" + GetQuotedString(cont.StockType) + ",LockUser=" + GetQuotedString(cont.LockUser) + ",LockType=" + GetQuotedString(cont.LockType) + ",LockNumber=" + GetQuotedString(cont.LockNumber) + ",AufNr=" + GetQuotedString(cont.AufNr) + ",PosNr=" + GetQuotedString(cont.PosNr) + ",LastMovementNr=" + GetQuotedString(cont.LastMovementNr) + ",PickingNumber=" + GetQuotedString(cont.PickingNumber) + ",DeliveryNumber=" + GetQuotedString(cont.DeliveryNumber) + ",HasUnknownProduct=" + GetQuotedString(cont.HasUnknownProduct);
        }
        #endregion

		#region Members

        /// <summary>
        /// A single static logger shared by every instance; load, backup and statement execution
        /// messages all go through it.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        #endregion
    }
}
