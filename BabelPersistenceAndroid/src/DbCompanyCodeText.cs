/*
 * Wraps a ZMCT_S_SOAP_BUKRS_SPEC_TEXT record, created with the object, whose four text fields the
 * properties read and write in place.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.Droid {
  internal class DbCompanyCodeText {
    private ZMCT_S_SOAP_BUKRS_SPEC_TEXT data = new ZMCT_S_SOAP_BUKRS_SPEC_TEXT();

    //constructor
    public DbCompanyCodeText() {
    }

    /// <summary>
    /// The record the four properties act on.
    /// </summary>
    public ZMCT_S_SOAP_BUKRS_SPEC_TEXT Data {
      get { return data; }
    }

    public string Language {
      get { return data.LANGUAGE; }
      set { data.LANGUAGE = value; }
    }

    public string TextId {
      get { return data.TEXTID; }
      set { data.TEXTID = value; }
    }

    public string LineId {
      get { return data.LINEID; }
      set { data.LINEID = value; }
    }

    public string Text {
      get { return data.TEXT; }
      set { data.TEXT = value; }
    }
  }
}
