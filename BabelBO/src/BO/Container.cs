/*
 * Declares the contract for one container record: IContainer inherits GetIdentifier from
 * IPersistentObject and adds text master fields, linked Product objects, a message list and
 * queries keyed by Transactions values. Almost every field is a settable string, so dates, flags
 * and numbers travel as text, and parsing is left to implementers and callers. IContainerAction is
 * a separate one-method callback that receives a validation error table together with the
 * transaction and the container, and answers with a bool.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Vallalor.Babel.Config;
using Vallalor.Babel.SAP;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.BO
{
    public interface IContainer : Persistence.IPersistentObject
    {
        string Mandt { get; set; }              //Mandant
        string ContainerId { get; set; }          //Id des Verbundstueckes
        string Barcode { get; set; }              //Barcode
        string ContainerNumb { get; set; }        //Zaehlnummer
        string MatNrEmpty { get; set; }           //Leerstueckmaterialnummer
        string MatNrFull { get; set; }            //Vollgutmaterialnummer
        string CompanyCode { get; set; }          //Firma
        string ContainerType { get; set; }        //Verbundstueckart
        string CustomerNumber { get; set; }       //Kundendebitor
        string Status { get; set; }               //Behatelzustand
        string Plant { get; set; }                //Werk
        string StorageLoc { get; set; }           //Lagerort
        string StorageLocText { get; }            //Lagerort-Bezeichnung
        string StockType { get; set; }            //Bestandsart
        string LabelDate { get; set; }            //Datum der Ausbuchung
        string LabelNumber { get; set; }          //interne Bewegungsnu. der Ausbuchung
        string ErNam { get; set; }                //Anleger Verbdbeh.
        string ErType { get; set; }               //Datentyp Anleger
        string ErDat { get; set; }                //Bearbeitungsdatum DB
        string AeNam { get; set; }                //Aenderer Verbdbeh.
        string AeDat { get; set; }                //Bearbeitungsdatum DB
        string AeType { get; set; }               //Datentyp Aenderer
        string DeletionFlag { get; set; }         //Accenterkz
        string LockUser { get; set; }             //User
        string LockUserType { get; set; }         //User
        string LockType { get; set; }             //art der Sperre
        string LockNumber { get; set; }           //ergaenzende Referenzinfo
        string AufNr { get; set; }                //Auftragsnr
        string PosNr { get; set; }                //Position
        string InventoryMissed { get; set; }      //fehlt bei Inventur
        string OriginCode { get; set; }           //Herkunftscode
        string CustDeptId { get; set; }           //Kundenabteilungskennung
        string LastMovementNr { get; set; }       //Letzte Bewegungsnummer
        Product EmptyProduct { get; set; }        //EmptyProduct
        Product FullProduct { get; set; }         //FullProduct
        CheckResult CheckResult { get; set; }     //Validateerfolgt?
        bool PropertyChanged { get; set; }
        ZMCT_CONTAINDATA ContainerData { get; }
        bool Delivered { get; }
        /// <summary>
        /// IsFull and IsEmpty are independent settable flags. Nothing in the contract makes one the
        /// negation of the other, so read the one you need.
        /// </summary>
        bool IsFull { get; set; }
        bool IsEmpty { get; set; }
        string PickingNumber { get; set; }
        string DeliveryNumber { get; set; }

        string GetNameString();
        string GetStockTypeString();

        List<ContainerMessage> Messages { get; }

        /// <summary>
        /// AddMessage is the declared way to add to Messages. The two Has methods below take a
        /// Transactions value, so each answer is asked for one transaction at a time.
        /// </summary>
        void AddMessage(ContainerMessage message);

        bool HasErrorMessage(Transactions transaction);

        bool HasInformationMessage(Transactions transaction);

        ContainerType TypeOfContainer { get; }

        bool IsCustomerOwned { get; }

        bool IsTempCont { get; }

        bool AllowsContainerStateChange();

        bool IsOwnershipMismatch(Product product);

        /// <summary>
        /// Typed as string, not bool, despite the Has prefix, so callers compare its text instead
        /// of testing it as a flag.
        /// </summary>
        string HasUnknownProduct { get; set; }

        bool BookSapGoodsReceipt { get; set; }

        string MatNrEmptyOid { get; }

        string MatNrFullOid { get; }

        /// <summary>
        /// Read-only, unlike the settable EmptyProduct and FullProduct above, so these cannot be
        /// replaced through this interface.
        /// </summary>
        Product InitialEmptyProduct { get; }

        Product InitialFullProduct { get; }

        ContainerMovement LastMovement { get; set; }

        string StockTypeDescription { get; }
    }

    public interface IContainerAction
    {
        /// <summary>
        /// Errors arrive in a non-generic Hashtable, so keys and values come as object and need
        /// casts.
        /// </summary>
        bool ErrorsHandled(object reference, Hashtable errors, Transactions transaction, IContainer container);
    }
}
