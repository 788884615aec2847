/*
 * Wraps one ZMCT_S_PRODUCT_GROUP record and maps its fields to properties; Group hands out the
 * record itself.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Droid {
  internal class DbProductGroup {
    private ZMCT_S_PRODUCT_GROUP group = new ZMCT_S_PRODUCT_GROUP();

    //constructor
    public DbProductGroup() {
    }

    public ZMCT_S_PRODUCT_GROUP Group {
      get { return group; }
    }

    /// <summary>
    /// Oid is not stored: it always reads as an empty string and any assigned value is dropped.
    /// </summary>
    public string Oid {
      get { return string.Empty; }
      set {  }
    }

    /// <summary>
    /// GasCode reads and writes the record's ZZ_PRODU field.
    /// </summary>
    public string GasCode {
      get { return group.ZZ_PRODU; }
      set { group.ZZ_PRODU = value; }
    }

    public string Language {
      get { return group.LANGUAGE; }
      set { group.LANGUAGE = value; }
    }

    public string Description {
      get {return group.DESCRIPTION; }
      set { group.DESCRIPTION = value; }
    }

    public string BatchTerm {
      get {return group.BATCH_TERM; }
      set { group.BATCH_TERM = value; }
    }
  }
}
