/*
 * Holds one ZMCT_S_STLOC_DATA record plus an Oid and a DeliveryNumber kept in fields of their own,
 * outside the record. Werks, Mtart, Matnr, Pstyv, Kunnr, CustomerOwned and Lgort read and write
 * the record's ZZ_ fields, so Data carries those values but not Oid or DeliveryNumber.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Droid {
  internal class DbStLocDetermination {
    private ZMCT_S_STLOC_DATA data = new ZMCT_S_STLOC_DATA();
    private string oid;
    private string deliveryNumber;

    //constructor
    public DbStLocDetermination() {
    }

    public ZMCT_S_STLOC_DATA Data {
      get { return data; }
    }

    public string Oid {
      get { return oid; }
      set { oid = value; }
    }

    public string DeliveryNumber {
      get { return deliveryNumber; }
      set { deliveryNumber = value; }
    }

    public string Werks {
      get { return data.ZZ_WERKS; }
      set { data.ZZ_WERKS = value; }
    }

    public string Mtart {
      get { return data.ZZ_MTART; }
      set { data.ZZ_MTART = value; }
    }

    public string Matnr {
      get { return data.ZZ_MATNR; }
      set { data.ZZ_MATNR = value; }
    }

    public string Pstyv {
      get { return data.ZZ_PSTYV; }
      set { data.ZZ_PSTYV = value; }
    }

    public string Kunnr {
      get { return data.ZZ_KUNNR; }
      set { data.ZZ_KUNNR = value; }
    }

    /// <summary>
    /// CustomerOwned maps to ZZ_CUSTOMER_CYL, the one property whose name differs from its field's.
    /// </summary>
    public string CustomerOwned {
      get { return data.ZZ_CUSTOMER_CYL; }
      set { data.ZZ_CUSTOMER_CYL = value; }
    }

    public string Lgort {
      get { return data.ZZ_LGORT; }
      set { data.ZZ_LGORT = value; }
    }
  }
}
