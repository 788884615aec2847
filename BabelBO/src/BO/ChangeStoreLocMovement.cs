/*
 * Moves stock between two storage locations in the session's plant. Every item created gets both
 * locations and the 311 movement type, and only containers in either location with stock type "1"
 * are allowed.
 */
using System;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO {
  /// <summary>
  /// Goodsmovement for changing StorageLocation
  /// </summary>
  public class ChangeStoreLocMovement : AGoodsMovement {

    private string fromStorageLocation;
    private string targetStorageLocation;

    public string From {
      get { return fromStorageLocation; }
    }
    public string To {
      get { return targetStorageLocation; }
    } 


    /// <summary>
    /// Source and target plant are both the session plant, so only the storage location changes.
    /// </summary>
    protected override void PopulateNewItem(GMItem item){
      item.Plant = session.Plant.Werks;
      item.MovePlant = session.Plant.Werks;
      item.StorageLocation = fromStorageLocation;
      item.MoveStoreLoc = targetStorageLocation;
      item.MoveType = ToOtherStorageLocation;
    }


    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="fromStorageLocation">SourceStorageLocation</param>
    /// <param name="targetStorageLocation">DestinationStorageLocation</param>
    public ChangeStoreLocMovement(string fromStorageLocation, string targetStorageLocation) {
      this.fromStorageLocation = fromStorageLocation;
      this.targetStorageLocation = targetStorageLocation;
    }

    #region Overwritten Methods
    /// <summary>
    /// Number is fixed to the movement type code, and assigned values are discarded.
    /// </summary>
    public override string Number {
      get {
        return AGoodsMovement.ToOtherStorageLocation;
      }
      set {
        
      }
    }

    /// <summary>
    /// Both locations must be non-null because Equals is called on them. The storage location is
    /// checked before the stock type, so a container failing both checks reports storageLocation.
    /// </summary>
    public override gmAllowsError AllowsContainer(IContainer container) {
      if (!fromStorageLocation.Equals(container.StorageLoc) && !targetStorageLocation.Equals(container.StorageLoc))
        return gmAllowsError.storageLocation;
      if(!container.StockType.Equals("1"))
        return gmAllowsError.stocktype;

      return gmAllowsError.none;
    }
    #endregion


  }
}
