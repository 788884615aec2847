/*
 * Wraps one ZMCT_S_REJECTION record. Augru, Language and Reason map straight onto its AUGRU,
 * LANGUAGE and REASON fields, and Rejection returns the record itself.
 */
using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Droid {
  internal class DbRejectionReason {
    private ZMCT_S_REJECTION rejection = new ZMCT_S_REJECTION();

    //constructor
    public DbRejectionReason() {
    }

    public ZMCT_S_REJECTION Rejection {
      get { return rejection; }
    }

    public string Augru {
      get { return rejection.AUGRU; }
      set { rejection.AUGRU = value; }
    }

    public string Language {
      get { return rejection.LANGUAGE; }
      set { rejection.LANGUAGE = value; }
    }

    public string Reason {
      get { return rejection.REASON; }
      set { rejection.REASON = value; }
    }
  }
}
