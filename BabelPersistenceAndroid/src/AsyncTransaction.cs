using System.Collections.Generic;

namespace Vallalor.Babel.Droid {
  /// <summary>
  /// A helper class to encapsulate transaction items
  /// </summary>
  internal class AsyncTransaction {
    public void AddItem(string item) {
      // Items are executed in the order they were added.
      items.Add(item);
    }

    // if true means that the whole transaction should be discarded in order to pull a backup
    private bool isBackupRequest = false;

    /// <summary>
    /// When true, the processor backs up the database and skips Items.
    /// </summary>
    public bool IsBackupRequest {
      get { return isBackupRequest; }
      set { isBackupRequest = value; }
    }

    public List<string> Items {
      get {return items;}
    }

    private List<string> items = new List<string>();
  }
}
