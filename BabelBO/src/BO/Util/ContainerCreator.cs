/*
 * Builds container objects of the subtype chosen by a container type, given either as the
 * material's code string or as a ContainerType value. It fills their header fields from the source
 * and from BabelSession's current user and plant. Three GetContainer overloads start from an
 * offline container, from a full and empty product pair for a delivery, or from a type and
 * barcode. GetContainerWithTemplate resets an existing container of the same type for reuse, or
 * falls back to the type-and-barcode overload. Only the first two overloads draw a ContainerId
 * from GetUniqueContainerId.
 */
using System;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Der ContainerCreator erzeugt leere bzw. initiale Container-Objekte.
    /// </summary>
    public class ContainerCreator
    {

        /// <summary>
        /// Erzeugt einen neuen initialen OfflineContainer.
        /// </summary>
        /// <param name="offlineContainer">container nachgefüllt werden soll</param> 
        /// <returns>Container Objekt</returns>
        public static IContainer GetContainer(OfflineContainer offlineContainer)
        {
            // A null offline container or one without material yields null instead of a container.
            if (offlineContainer == null)
            {
                return null;
            }
            if (offlineContainer.Material == null)
            {
                return null;
            }
            IContainer container = null;
            // Codes map as follows: "01" Cylinder, "02" Bundle, "03" Pallet, "04" IceBin, "05"
            // GenericContainer. Any other code leaves container null, which is returned.
            if (offlineContainer.Material.ContainerType.Equals("02"))
            {
                // Only bundles, cylinders and ice bins carry a batch number, so it is copied just
                // in these branches.
                container = new Bundle();
                ((Bundle)container).BatchNumber = offlineContainer.BatchNumber;
            }
            else if (offlineContainer.Material.ContainerType.Equals("01"))
            {
                container = new Cylinder();
                ((Cylinder)container).BatchNumber = offlineContainer.BatchNumber;
            }
            else if (offlineContainer.Material.ContainerType.Equals("05"))
            {
                container = new GenericContainer();
            }
            else if (offlineContainer.Material.ContainerType.Equals("04"))
            {
                container = new IceBin();
                ((IceBin)container).BatchNumber = offlineContainer.BatchNumber;
            }
            else if (offlineContainer.Material.ContainerType.Equals("03"))
            {
                container = new Pallet();
            }
            // Fields are copied from the offline record. Client and company code come from the
            // session user, and the id is newly drawn rather than copied.
            if (container != null)
            {
                container.Barcode = offlineContainer.Barcode;
                container.MatNrEmpty = offlineContainer.MatNrEmpty;
                container.MatNrFull = offlineContainer.MatNrFull;
                container.FullProduct = offlineContainer.MatFull;
                container.EmptyProduct = offlineContainer.MatEmpty;
                container.Plant = offlineContainer.Plant;
                container.StorageLoc = offlineContainer.StorageLoc;
                container.StockType = offlineContainer.StockType;
                container.Status = offlineContainer.Status;
                container.LockType = offlineContainer.LockType;
                container.LockNumber = offlineContainer.LockNumber;
                container.ContainerNumb = offlineContainer.ContainerNumb;
                container.Mandt = Vallalor.Babel.Session.BabelSession.Instance.User.Mandt;
                container.ContainerId = GetUniqueContainerId();
                container.CompanyCode = Vallalor.Babel.Session.BabelSession.Instance.User.CompanyCode;
            }
            return container;
        }

        /// <summary>
        /// Erzeugt einen neuen initialen Container.
        /// </summary>
        /// <param name="fullProduct">Voll Produkt</param>
        /// <param name="emptyProduct">Leer Produkt</param>
        /// <param name="barcode">Barcode</param>
        /// <param name="delivery">Lieferung, zu der der Container gehören soll</param> 
        /// <param name="full">Flag, ob ein volles Produkt benötigt wird</param> 
        /// <returns>Container Objekt</returns>
        public static IContainer GetContainer(Product fullProduct, Product emptyProduct, string barcode, Delivery delivery, bool full)
        {
            // The full flag picks which product's container type decides the subtype. For example,
            // full true with a full product of type "01" gives a Cylinder, and both products are
            // still stored on it.
            Product productRetType = emptyProduct;
            if (full)
            {
                productRetType = fullProduct;
            }
            IContainer containerRetType = null;
            if (productRetType.ContainerType.Equals("02"))
            {
                containerRetType = new Bundle();
            }
            else if (productRetType.ContainerType.Equals("01"))
            {
                containerRetType = new Cylinder();
            }
            else if (productRetType.ContainerType.Equals("05"))
            {
                containerRetType = new GenericContainer();
            }
            else if (productRetType.ContainerType.Equals("04"))
            {
                containerRetType = new IceBin();
            }
            else if (productRetType.ContainerType.Equals("03"))
            {
                containerRetType = new Pallet();
            }
            // Unknown type codes return null. For a known type, delivery must be non-null because
            // its ship-to party is read.
            if (containerRetType != null)
            {
                containerRetType.IsFull = full;
                containerRetType.FullProduct = fullProduct;
                containerRetType.EmptyProduct = emptyProduct;
                containerRetType.IsFull = full;
                containerRetType.Barcode = barcode;
                containerRetType.Plant = Vallalor.Babel.Session.BabelSession.Instance.Plant.Werks;
                containerRetType.Mandt = Vallalor.Babel.Session.BabelSession.Instance.User.Mandt;
                // The container is locked to the delivery's ship-to party with lock type "X".
                // Plant comes from the session, and the storage location is fixed to "0001".
                containerRetType.LockNumber = delivery.ShipToParty;
                containerRetType.LockType = "X";
                containerRetType.ContainerId = GetUniqueContainerId();
                containerRetType.CompanyCode = Vallalor.Babel.Session.BabelSession.Instance.User.CompanyCode;
                containerRetType.StorageLoc = "0001";
            }
            return containerRetType;
        }


        /// <summary>
        /// Erzeugt für die gegebene Type einen initialen Container.
        /// </summary>
        /// <param name="type">Type für das erzeugte Container Objekt</param> 
        /// <param name="barcode">Barcode</param> 
        /// <returns>Container Objekt</returns>
        public static IContainer GetContainer(ContainerType type, string barcode)
        {
            IContainer ret = null;
            // A type outside these five cases leaves ret null, so null is returned.
            switch (type)
            {
                case ContainerType.Bundle:
                    ret = new Bundle();
                    break;
                case ContainerType.Cylinder:
                    ret = new Cylinder();
                    break;
                case ContainerType.Generic:
                    ret = new GenericContainer();
                    break;
                case ContainerType.IceBin:
                    ret = new IceBin();
                    break;
                case ContainerType.Pallet:
                    ret = new Pallet();
                    break;
            }
            if (ret != null)
            {
                ret.Barcode = barcode;
                ret.CompanyCode = Vallalor.Babel.Session.BabelSession.Instance.User.CompanyCode;
                ret.Status = "01"; 
                ret.Plant = Vallalor.Babel.Session.BabelSession.Instance.Plant.Werks;
                ret.StorageLoc = StorageLocation.DefaultStorageLocation;
                ret.StockType = "1";
                ret.ErNam = Vallalor.Babel.Session.BabelSession.Instance.User.UserId;
                // ErDat is today's date as text in day.month.year form, as in the template path
                // below.
                ret.ErDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                ret.ErType = "01"; 
                ret.CompanyCode = Vallalor.Babel.Session.BabelSession.Instance.User.CompanyCode;
            }
            return ret;
        }

        /// <summary>
        /// Erzeugt für die gegebene Type einen initialen Container auf Basis des gegeben Containers.
        /// </summary>
        /// <param name="template">Template für Container Object</param> 
        /// <param name="type">Type für das erzeugte Container Objekt</param> 
        /// <param name="barcode">Barcode</param> 
        /// <returns>Container Objekt</returns>
        public static IContainer GetContainerWithTemplate(
            IContainer template, ContainerType type, string barcode)
        {
            // If the types differ, the template is ignored and a new container is built. Otherwise
            // the template object itself is modified and returned, so the caller's instance
            // changes.
            if (!template.TypeOfContainer.Equals(type))
            {
                template = GetContainer(type, barcode);
            }
            else
            {
                // The common reset clears the id, container number, lock, order and position data,
                // messages and check result. It stamps the new barcode, session plant, default
                // storage location, user and today's date.
                template.ContainerId = string.Empty;
                template.Barcode = barcode;
                template.ContainerNumb = string.Empty;
                template.Status = "01";
                template.Plant = Vallalor.Babel.Session.BabelSession.Instance.Plant.Werks;
                template.StorageLoc = StorageLocation.DefaultStorageLocation;
                template.StockType = "1";
                template.LabelDate = DateTime.Now.Date.ToString("dd.MM.yyyy");
                template.LabelNumber = "1";
                template.ErNam = Vallalor.Babel.Session.BabelSession.Instance.User.UserId;
                template.ErDat = DateTime.Now.Date.ToString("dd.MM.yyyy");
                template.ErType = "01";
                template.CompanyCode = Vallalor.Babel.Session.BabelSession.Instance.User.CompanyCode;
                template.DeletionFlag = string.Empty;
                template.LockUser = string.Empty;
                template.LockUserType = string.Empty;
                template.LockType = string.Empty;
                template.LockNumber = string.Empty;
                template.AufNr = string.Empty;
                template.PosNr = string.Empty;
                template.InventoryMissed = string.Empty;
                template.LastMovementNr = string.Empty;
                template.Messages.Clear();
                template.CheckResult = new CheckResult();

                // Subtype-specific clearing is chosen by the string code. Code "05" has no case
                // and gets only the common reset.
                switch (template.ContainerType)
                {
                    case "01":
                        Cylinder cylinder = template as Cylinder;
                        cylinder.ManufCylNr = string.Empty;
                        cylinder.Remarks = string.Empty;
                        cylinder.BatchNumber = string.Empty;
                        cylinder.ClaimLabel = string.Empty;
                        cylinder.NextImpDate = string.Empty;
                        cylinder.LastImpDate = string.Empty;
                        cylinder.PrevImpDate = string.Empty;
                        cylinder.ManufDate = string.Empty;
                        cylinder.BestBeforeDate = string.Empty;
                        cylinder.ValveSerNumber = string.Empty;
                        cylinder.CylinderData.CONTAINERID = string.Empty;
                        break;

                    case "02":
                        {
                            Bundle bundle = template as Bundle;
                            bundle.BatchNumber = string.Empty;
                            bundle.BestBeforeDate = string.Empty;
                            bundle.ClaimLabel = string.Empty;
                            bundle.NextImpDate = string.Empty;
                            // Bundles and pallets get a new empty CylinderList, so contents of the
                            // template are not carried over. The list is bound to its owner
                            // through the bundle or pallet argument.
                            bundle.Cylinder = new CylinderList(null, bundle);
                            bundle.BundleData.CONTAINERID = string.Empty;
                            break;
                        }

                    case "03":
                        {
                            Pallet pallet = template as Pallet;
                            pallet.Cylinder = new CylinderList(pallet, null);
                            pallet.PalletData.CONTAINERID = string.Empty;
                            break;
                        }

                    case "04":
                        {
                            IceBin iceBin = template as IceBin;
                            iceBin.FillDate = string.Empty;
                            iceBin.CleanDate = string.Empty;
                            iceBin.ActualAmount = 0;
                            iceBin.BatchNumber = string.Empty;
                            iceBin.BestBeforeDate = string.Empty;
                            iceBin.IceBinData.CONTAINERID = string.Empty;
                            break;
                        }
                }
            }
            return template;
        }


        /// <summary>
        /// Gibt eine für die aktualle Session eine eindeutige Container-Id zurück.
        /// </summary>
        protected static string GetUniqueContainerId()
        {
            // The id comes from the session's counter, so uniqueness holds within the current
            // session.
            return Babel.Session.BabelSession.Instance.GetNextContainerId();
        }
    }
}
