/*
 * Wraps a ZMCT_S_UNIT record and exposes its fields read-only. The default unit has empty unit
 * codes and both factors set to 1, and ToString gives the Mseh3 code.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
  public class ProductUnit {
    private ZMCT_S_UNIT unit = new ZMCT_S_UNIT();

    public ProductUnit() {
      unit.MEINH = string.Empty;
      unit.MSEH3 = string.Empty;
      unit.UMREN = 1;
      unit.UMREZ = 1;
    }

    public ProductUnit(ZMCT_S_UNIT unit) {
      this.unit = unit;
    }

    #region Properties
    public string Meinh {
      get { return unit.MEINH; }
    }
    public string Mseh3 {
      get { return unit.MSEH3; }
    }
    public decimal Umrez {
      get { return unit.UMREZ; }
    }
    public decimal Umren {
      get { return unit.UMREN; }
    }
    #endregion

    public override string ToString() {
      return this.Mseh3;
    }
  }
}
