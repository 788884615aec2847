/*
 * Builds a goods movement as a list of numbered items. Add puts a container into the first
 * existing GMItem that accepts it, or else creates a new item numbered by GetNextItemNumber and
 * filled by the subclass's PopulateNewItem. A full ice bin's contents are also booked as an
 * untracked quantity through AddUntracked, which sums quantities per matching item and drops items
 * that fall to zero. Clear resets the items, the numbering and the picked flag. The constants give
 * the movement type codes that subclasses set on items.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility;
using Vallalor.Babel.Exceptions;

namespace Vallalor.Babel.BO {
  /// <summary>
  /// Base class for all goodsmovements
  /// </summary>
  public abstract class AGoodsMovement : IGoodsMovement, IDeliverable {
    #region Constants
    // Enumerate all used Movement Types in Babel
    public const string FromBlocked = "343";
    public const string FromClaimed = "453";
    public const string ToBlocked = "344";
    public const string ToClaimed = "454";
    public const string ToOtherStorageLocation = "311";
    public const string ProductRededication = "309";
    public const string Quality2Free = "321";
    public const string Scrap = "553";
    public const string GoodsReceipt = "101";
    public const string P2P = "301";
    public const string P2PNoSapUpdate = "300";
    public const string P2PClaim = "455";
    public const string GiCostcenter = "201";
    public const string GrCostcenter = "202";
    public const string GiProductionOrder = "261";
    public const string GrProductionOrder = "262";
    public const string GiWithoutOrder = "501";
    public const string GiSubcontract = "541";
    public const string UnknownMovement = "222";
    /// <summary>
    /// These last two constants are one-letter codes, unlike the three-digit movement types above.
    /// </summary>
    public const string SpecStockVendor = "O";
    public const string SpecStockCustomer = "E";
    #endregion

    #region events
    /// <summary>
    /// create new item
    /// </summary>
    /// <param name="item">item</param>
    protected abstract void PopulateNewItem(GMItem item);
    #endregion

    #region Properties
    /// <summary>
    /// Items der Ware
    /// </summary>
    private List<IItem> items = new List<IItem>();
    /// <summary>
    /// Returns the live list. Clear replaces it, so a reference taken earlier keeps the old items.
    /// </summary>
    public List<IItem> Items {
      get { return this.items; }
    }

    /// <summary>
    /// Taken from the session singleton when the movement is created.
    /// </summary>
    protected BabelSession session = BabelSession.Instance;

    /// <summary>
    /// Flag for picked container
    /// </summary>
    private bool picked;
    public bool IsPicked {
      get { return this.picked; }
      set { this.picked = value; }
    }

    /// <summary>
    /// Flag for loaded
    /// </summary>
    public bool IsLoaded {
      // Both IsLoaded and IsUpdated always return false.
      get { return false; }
    }

    /// <summary>
    /// Flag for updated
    /// </summary>
    public bool IsUpdated {
      get { return false; }
    }

    /// <summary>
    /// GM number
    /// </summary>
    public abstract string Number { get; set; }

    /// <summary>
    /// Die Positionszähler...
    /// </summary>
    private int nextItemNr = 0;

    /// <summary>
    /// Posting Date
    /// </summary>
    protected string postingDate = string.Empty;
    public string PostingDate {
      get { return this.postingDate; }
      set { this.postingDate = value; }
    }

    /// <summary>
    /// Header Text
    /// </summary>
    protected string headerText = string.Empty;
    public string HeaderText {
      get { return this.headerText; }
      set { this.headerText = value; }
    }
    #endregion

    #region abstract Properties and Methods
    /// <summary>
    /// Entnehmen oder Hinzufügen einer Ware von Container
    /// </summary>
    /// <param name="container">Container</param>
    public virtual void Add(IContainer container) {

      bool added = false;
      // Only the first item whose Accepts returns true receives the container.
      foreach (GMItem item in this.items) {
        if (item.Accepts(container)) {
          item.AddPickedContainer(container);
          added = true;
          break;
        }
      }

      if (!added) {
                string batchNumber = string.Empty;
                
                if (container is Cylinder)
                    batchNumber = ((Cylinder)container).BatchNumber;
                else if (container is Bundle)
                    batchNumber = ((Bundle)container).BatchNumber;

                // A full container books MatNrFull and an empty one MatNrEmpty. The batch number
                // is filled only for a Cylinder or Bundle and is empty otherwise.
                var item = new GMItem(this.GetNextItemNumber(), container.IsFull ? container.MatNrFull : container.MatNrEmpty, container.IsFull, batchNumber, container.AufNr, container.PosNr, container.StorageLoc);
                
                // PopulateNewItem runs before the container and the item are added, so the
                // subclass sets plant and location fields on a fresh item.
                this.PopulateNewItem(item);

                item.AddPickedContainer(container);
                this.items.Add(item);
      }

      // Wie kann man das nur umgehen... Doppelter ISA!!!
      if (container is IceBin && container.IsFull) {
        IceBin icebin = container as IceBin;
        MassProduct massProduct = new MassProduct(BabelSession.Instance.GetProduct(icebin.ContentMatNr));
        massProduct.Quantity = icebin.ActualAmount;
        massProduct.Unit = icebin.AmountUnit;
        this.AddUntracked(massProduct, icebin.BatchNumber);
      }


    }




    // Entnehmen oder Hinzufügen einer Ware von Container
    protected virtual void AddIcebin(IceBin icebin) {
      // Items are matched by content product and batch. A new item takes its unit from the ice
      // bin's AmountUnit.
      MassProduct product = new MassProduct(BabelSession.Instance.GetProduct(icebin.ContentMatNr));
      product.Quantity = icebin.ActualAmount;

      bool added = false;
      foreach (GMItem item in this.items) {
        if (item.Accepts(product, icebin.BatchNumber)) {
          item.AddPickedContainer(icebin);
          return;
        }
      }

      if (!added) {

        var item = new GMItem(this.GetNextItemNumber(), icebin.ContentMatNr, true, icebin.BatchNumber,
            icebin.AufNr, icebin.PosNr, icebin.StorageLoc);
        this.PopulateNewItem(item);
        item.Unit = icebin.AmountUnit;

        item.AddPickedContainer(icebin);
        this.items.Add(item);
      }


    }
    #endregion

    /// <summary>
    /// Entnehmen oder Hinzufügen von Staplern
    /// </summary>
    /// <param name="untracked">Untrackable Object</param>
    public virtual void AddUntracked(IUntracked untracked, string batchnumber) {

      //Prüfen, ob bereits in das Material existiert
      bool added = false;
      // Quantities add up, so a negative quantity reduces a matching item. For example, an item at
      // 5 plus -7 gives -2, which is clamped to 0 and removed. The return right after Remove ends
      // the loop before the changed list is enumerated again.
      foreach (GMItem item in this.items) {
        if (item.Accepts(untracked, batchnumber)) {
          item.QuantityActual = item.QuantityActual + untracked.Quantity;

          
          if (item.QuantityActual <= 0) {
            item.QuantityActual = 0;
            items.Remove(item);
          }
          return;
        }
      }

      // A new item is created only for a positive quantity. A zero or negative quantity with no
      // matching item is dropped.
      if (!added && untracked.Quantity > 0) {
        GMItem item = new GMItem(this.GetNextItemNumber(), untracked.Product, batchnumber, "", "");
        
        this.PopulateNewItem(item);
        
        item.Unit = untracked.Unit;
        item.QuantityActual = item.QuantityActual + untracked.Quantity;
        this.items.Add(item);
      }

    }

    /// <summary>
    /// Pre-increment makes the first number 1 after construction or Clear, then 2, 3 and so on.
    /// </summary>
    protected int GetNextItemNumber() {
      return ++this.nextItemNr;
    }

    /// <summary>
    /// An item counts as configurable when its SalesOrder is not empty.
    /// </summary>
    public List<GMItem> GetConfigurableItems() {
      List<GMItem> configurableItems = new List<GMItem>();

      foreach (GMItem item in this.items) {
        if (!item.SalesOrder.Equals(string.Empty))
          configurableItems.Add(item);
      }

      return configurableItems;
    }

    /// <summary>
    /// The foreach casts each IItem to GMItem. Cylinders with no Pallet are collected in item order
    /// and then in picked order.
    /// </summary>
    public List<Cylinder> GetCylinders2Palletise() {
      List<Cylinder> cylinders = new List<Cylinder>();
      foreach (GMItem item in this.items) {
        foreach (IContainer container in item.PickedContainer) {
          if (container is Cylinder && (container as Cylinder).Pallet == null)
            cylinders.Add(container as Cylinder);
        }
      }
      return cylinders;
    }

    public abstract gmAllowsError AllowsContainer(IContainer container);

    public virtual GMAllowsUntrackedError AllowsUntracked(IUntracked untracked) {
      // By default, every untracked object is allowed.
      return new GMAllowsUntrackedError(gmAllowsUntrackedError.none);
    }

    /// <summary>
    /// Setzt alle Daten des GMs zurück
    /// </summary>
    public virtual void Clear() {
      // Posting date and header text are not reset here.
      nextItemNr = 0;
      this.items = new List<IItem>();
      picked = false;
    }

    /// <summary>
    /// Uses the same test as GetCylinders2Palletise but stops at the first match.
    /// </summary>
    public bool HasCylinders2Palletise {
      get {
        foreach (GMItem item in this.Items) {
          foreach (IContainer container in item.PickedContainer) {
            if (container is Cylinder && (container as Cylinder).Pallet == null) {
              return true;
            }
          }
        }
        return false;
      }
    }


    #region IDeliverable Members


    /// <summary>
    /// Any storage location is accepted.
    /// </summary>
    public bool AllowsStorageocation(string storageLocation) {
      return true;
    }

    #endregion
  }
}
