/*
 * Exposes SAP RFC function modules as SOAP operations on RfcService, each in up to three forms: a
 * blocking call, a Begin method that starts the request and an End method that completes it. Every
 * form packs its arguments into an object array in declaration order and hands it to the base
 * protocol's Invoke, BeginInvoke or EndInvoke. Those calls find the operation's SOAP metadata
 * through the method name string they receive. The reply comes back as an object array: slot 0
 * holds the return value when the operation has one, and the ref and out parameters follow in
 * declaration order. The methods copy those slots back by position. An End call must receive the
 * IAsyncResult produced by the matching Begin call.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using Vallalor.Babel.Session.Http;
    
    
    public partial class RfcService : SapHttpClientProtocol {
        /// <summary>
        /// Completes a delivery read started earlier on this proxy and unpacks its sixteen table
        /// outputs. The reply array has seventeen slots: slot 0 holds the string return value, and
        /// slots 1 to 16 hold the tables in the same order as the out parameters. So
        /// PT_BARCODES_SAVED_FOR_ORDER is slot 1 and PT_PALLETDATA is slot 16. Reordering the out
        /// parameters without moving the indexes would hand arrays to the wrong variables or throw
        /// InvalidCastException on the casts.
        /// </summary>
        public string EndZ_MCT_SOAP_GET_DELIVERY(System.IAsyncResult asyncResult, out ZMCT_S_CONT_IDENTIFICATION[] PT_BARCODES_SAVED_FOR_ORDER, out ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, out ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, out ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, out ZMCT_CONTAINDATA[] PT_CONTAINDATA, out BAPIRET2[] PT_CONTAINER_RETURN, out ZMCT_CYLINDDATA[] PT_CYLINDDATA, out ZMCT_S_DELIVERY[] PT_DELIVERYDATA, out ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, out ZMCT_S_DELIVERYITEM_CON_ID[] PT_DELIVERYITEM_CON_ID, out ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, out BAPIRET2[] PT_DELIVERY_RETURN, out ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, out ZMCT_ICEBINDATA[] PT_ICEBINDATA, out ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER, out ZMCT_PALLETDATA[] PT_PALLETDATA) {
            // EndInvoke waits for the reply if it has not arrived yet, and a SOAP fault from the
            // server surfaces here as an exception instead of as out values.
            object[] results = this.EndInvoke(asyncResult);
            // Indexing starts at 1 because slot 0 is taken by the return value, which is read on
            // the return line.
            PT_BARCODES_SAVED_FOR_ORDER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[2]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[3]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[4]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[5]));
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[6]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[7]));
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[8]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[9]));
            PT_DELIVERYITEM_CON_ID = ((ZMCT_S_DELIVERYITEM_CON_ID[])(results[10]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[11]));
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[12]));
            PT_HEADER_TEXT = ((ZMCT_S_TEXTLINE[])(results[13]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[14]));
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER_ALTER[])(results[15]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[16]));
            // C# requires every out parameter to be assigned before this return, so the return
            // value is taken last even though it sits in slot 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This attribute is the metadata the base protocol uses for the operation: the SOAPAction
        /// string, the RFC functions namespace for request and response, a response wrapper element
        /// named after the function with a .Response suffix, and literal encoding. Wrapped style
        /// makes each parameter a child element of one element named for the operation. The Begin
        /// and End companions carry no attribute and reach this one through the method name they
        /// pass.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_DELIVERY_WADAT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_DELIVERY_WADAT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_WADAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_DELIVERY_WADAT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERYNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // The string passed to Invoke must match this C# method's name exactly, because the
            // base protocol looks up the method by that name to read its attributes. The array
            // must list the sent parameters in declaration order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_DELIVERY_WADAT", new object[] {
                        PI_DELIVERYNUMBER,
                        PI_SESSIONID,
                        PT_RETURN});
            // The reply array here has two slots: slot 0 is PE_WADAT and slot 1 is the returned
            // PT_RETURN table.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((string)(results[0]));
        }

        /// <summary>
        /// Starts the same request without waiting; the PT_RETURN array goes out as input. The
        /// callback, if one is given, is invoked when the reply is ready, and asyncState is carried
        /// through to it inside the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_DELIVERY_WADAT(string PI_DELIVERYNUMBER, string PI_SESSIONID, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_DELIVERY_WADAT", new object[] {
                        PI_DELIVERYNUMBER,
                        PI_SESSIONID,
                        PT_RETURN}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the same two-slot layout as the blocking call, so both must change together if
        /// the function's parameters change.
        /// </summary>
        public string EndZ_MCT_SOAP_GET_DELIVERY_WADAT(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((string)(results[0]));
        }

        /// <summary>
        /// Fill station lookup sending four scalar inputs followed by five ref tables, all nine in
        /// one request array, with the string return value mapped to PE_CALIBRATION.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_FILLSTATION", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_FILLSTATION.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CALIBRATION", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_FILLSTATION([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_DELETED, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_LOCK, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DESCRIPTION[] PT_DESCRIPTION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_FILLSTATIONDATA[] PT_FILLSTATIONDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MATNR[] PT_MATNR, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNAME[] PT_USER) {
            // Each value is tied to its parameter only by position in this array. Swapping two of
            // the string inputs here would send each value under the other one's element name,
            // with no compile error.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_FILLSTATION", new object[] {
                        PI_FILLSTATION,
                        PI_NO_DELETED,
                        PI_NO_LOCK,
                        PI_SESSIONID,
                        PT_DESCRIPTION,
                        PT_FILLSTATIONDATA,
                        PT_MATNR,
                        PT_RETURN,
                        PT_USER});
            // Slots do not line up with request positions. The four scalar inputs are not
            // returned, slot 0 is PE_CALIBRATION, and the five tables fill slots 1 to 5. So
            // PT_DESCRIPTION, fifth in the request, is slot 1 here.
            PT_DESCRIPTION = ((ZMCT_S_DESCRIPTION[])(results[1]));
            PT_FILLSTATIONDATA = ((ZMCT_S_FILLSTATIONDATA[])(results[2]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            PT_USER = ((ZMCT_S_UNAME[])(results[5]));
            return ((string)(results[0]));
        }

        /// <summary>
        /// Starts the fill station request with the same nine values in the same order as the
        /// blocking call; the replaced tables come back only through EndZ_MCT_SOAP_GET_FILLSTATION.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_FILLSTATION(string PI_FILLSTATION, string PI_NO_DELETED, string PI_NO_LOCK, string PI_SESSIONID, ZMCT_S_DESCRIPTION[] PT_DESCRIPTION, ZMCT_S_FILLSTATIONDATA[] PT_FILLSTATIONDATA, ZMCT_S_MATNR[] PT_MATNR, BAPIRET2[] PT_RETURN, ZMCT_S_UNAME[] PT_USER, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_FILLSTATION", new object[] {
                        PI_FILLSTATION,
                        PI_NO_DELETED,
                        PI_NO_LOCK,
                        PI_SESSIONID,
                        PT_DESCRIPTION,
                        PT_FILLSTATIONDATA,
                        PT_MATNR,
                        PT_RETURN,
                        PT_USER}, callback, asyncState);
        }

        /// <summary>
        /// Reads the same six-slot reply as the blocking call: tables from slots 1 to 5 and the
        /// return string from slot 0.
        /// </summary>
        public string EndZ_MCT_SOAP_GET_FILLSTATION(System.IAsyncResult asyncResult, out ZMCT_S_DESCRIPTION[] PT_DESCRIPTION, out ZMCT_S_FILLSTATIONDATA[] PT_FILLSTATIONDATA, out ZMCT_S_MATNR[] PT_MATNR, out BAPIRET2[] PT_RETURN, out ZMCT_S_UNAME[] PT_USER) {
            object[] results = this.EndInvoke(asyncResult);
            PT_DESCRIPTION = ((ZMCT_S_DESCRIPTION[])(results[1]));
            PT_FILLSTATIONDATA = ((ZMCT_S_FILLSTATIONDATA[])(results[2]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            PT_USER = ((ZMCT_S_UNAME[])(results[5]));
            return ((string)(results[0]));
        }

        /// <summary>
        /// The function has no return element, so the method is void and every result arrives
        /// through the five ref tables.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_HARDWARE", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_HARDWARE.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_HARDWARE([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_LANGUAGES[] PT_LANGUAGES, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR[] PT_MATNR, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PRODUCT[] PT_PRODUCT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PRODUCTDESCRIPTION[] PT_PRODUCTDESCRIPTION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_HARDWARE", new object[] {
                        PI_COMPANYCODE,
                        PI_SESSIONID,
                        PT_LANGUAGES,
                        PT_MATNR,
                        PT_PRODUCT,
                        PT_PRODUCTDESCRIPTION,
                        PT_RETURN});
            // With a void method there is no return slot, so the first ref table PT_LANGUAGES sits
            // at slot 0 and the five tables fill slots 0 to 4. Copying the index pattern from a
            // method with a return value would shift every table by one.
            PT_LANGUAGES = ((ZMCT_S_LANGUAGES[])(results[0]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[1]));
            PT_PRODUCT = ((ZMCT_S_PRODUCT[])(results[2]));
            PT_PRODUCTDESCRIPTION = ((ZMCT_S_PRODUCTDESCRIPTION[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        /// <summary>
        /// Starts the hardware request with the company code, session id and five tables, in the
        /// same order as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_HARDWARE(string PI_COMPANYCODE, string PI_SESSIONID, ZMCT_S_LANGUAGES[] PT_LANGUAGES, ZMCT_S_MATNR[] PT_MATNR, ZMCT_S_PRODUCT[] PT_PRODUCT, ZMCT_S_PRODUCTDESCRIPTION[] PT_PRODUCTDESCRIPTION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_HARDWARE", new object[] {
                        PI_COMPANYCODE,
                        PI_SESSIONID,
                        PT_LANGUAGES,
                        PT_MATNR,
                        PT_PRODUCT,
                        PT_PRODUCTDESCRIPTION,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <summary>
        /// Same zero-based five-slot layout as the blocking hardware call, because neither has a
        /// return value.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_HARDWARE(System.IAsyncResult asyncResult, out ZMCT_S_LANGUAGES[] PT_LANGUAGES, out ZMCT_S_MATNR[] PT_MATNR, out ZMCT_S_PRODUCT[] PT_PRODUCT, out ZMCT_S_PRODUCTDESCRIPTION[] PT_PRODUCTDESCRIPTION, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_LANGUAGES = ((ZMCT_S_LANGUAGES[])(results[0]));
            PT_MATNR = ((ZMCT_S_MATNR[])(results[1]));
            PT_PRODUCT = ((ZMCT_S_PRODUCT[])(results[2]));
            PT_PRODUCTDESCRIPTION = ((ZMCT_S_PRODUCTDESCRIPTION[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        /// <summary>
        /// Inventory read that combines ref tables with out-only strings; the int return value maps
        /// to the PE_CONFIG element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_INVENTORY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_INVENTORY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CONFIG", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Z_MCT_SOAP_GET_INVENTORY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERSTATUS, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FISCALYEAR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_INVENTORY, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_STOCKTYPE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_INVENTORYITEM[] PT_ITEMS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_FISCALYEAR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_INVENTORY, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_LGORT) {
            // Only the six scalars and two ref tables go into the request. PE_FISCALYEAR,
            // PE_INVENTORY and PE_LGORT are out parameters, so they are not sent and appear only
            // in the reply.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_INVENTORY", new object[] {
                        PI_CONTAINERSTATUS,
                        PI_FISCALYEAR,
                        PI_INVENTORY,
                        PI_LGORT,
                        PI_SESSIONID,
                        PI_STOCKTYPE,
                        PT_ITEMS,
                        PT_RETURN});
            // The reply layout puts the int PE_CONFIG in slot 0, the ref tables in slots 1 and 2,
            // and the out strings in slots 3 to 5 in declaration order. That gives six reply slots
            // for eight request values.
            PT_ITEMS = ((ZMCT_S_INVENTORYITEM[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PE_FISCALYEAR = ((string)(results[3]));
            PE_INVENTORY = ((string)(results[4]));
            PE_LGORT = ((string)(results[5]));
            // The cast unboxes slot 0, which succeeds only if the slot holds a boxed int; any
            // other boxed type throws InvalidCastException.
            return ((int)(results[0]));
        }

        /// <summary>
        /// The out-only strings have no place in this signature because they are never sent; they
        /// come back only from EndZ_MCT_SOAP_GET_INVENTORY.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_INVENTORY(string PI_CONTAINERSTATUS, string PI_FISCALYEAR, string PI_INVENTORY, string PI_LGORT, string PI_SESSIONID, string PI_STOCKTYPE, ZMCT_S_INVENTORYITEM[] PT_ITEMS, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_INVENTORY", new object[] {
                        PI_CONTAINERSTATUS,
                        PI_FISCALYEAR,
                        PI_INVENTORY,
                        PI_LGORT,
                        PI_SESSIONID,
                        PI_STOCKTYPE,
                        PT_ITEMS,
                        PT_RETURN}, callback, asyncState);
        }

        /// <summary>
        /// Reads the same six-slot reply as the blocking call, assigning the out values first and
        /// unboxing the int return value from slot 0 last.
        /// </summary>
        public int EndZ_MCT_SOAP_GET_INVENTORY(System.IAsyncResult asyncResult, out ZMCT_S_INVENTORYITEM[] PT_ITEMS, out BAPIRET2[] PT_RETURN, out string PE_FISCALYEAR, out string PE_INVENTORY, out string PE_LGORT) {
            object[] results = this.EndInvoke(asyncResult);
            PT_ITEMS = ((ZMCT_S_INVENTORYITEM[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PE_FISCALYEAR = ((string)(results[3]));
            PE_INVENTORY = ((string)(results[4]));
            PE_LGORT = ((string)(results[5]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Looks up a movement for a barcode. The reply's PE_MOVEMENT element is deserialized into
        /// a single ZMCT_MOVEMENT rather than an array, and PT_RETURN is the only table.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_LAST_CUST_MVT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_LAST_CUST_MVT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_MOVEMENT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ZMCT_MOVEMENT Z_MCT_SOAP_GET_LAST_CUST_MVT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MT_CLAIM, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MT_DELIVER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MT_RETURN, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // Five scalars and the PT_RETURN table are sent in declaration order; each value's
            // position decides which element it is written as.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_LAST_CUST_MVT", new object[] {
                        PI_BARCODE,
                        PI_MT_CLAIM,
                        PI_MT_DELIVER,
                        PI_MT_RETURN,
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // Slot 0 holds the ZMCT_MOVEMENT and slot 1 the PT_RETURN table, the same two-slot
            // shape as the WADAT call.
            return ((ZMCT_MOVEMENT)(results[0]));
        }

        /// <summary>
        /// Starts the movement lookup without blocking; the caller keeps the returned IAsyncResult
        /// to pass to EndZ_MCT_SOAP_GET_LAST_CUST_MVT.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_LAST_CUST_MVT(string PI_BARCODE, string PI_MT_CLAIM, string PI_MT_DELIVER, string PI_MT_RETURN, string PI_SESSIONID, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_LAST_CUST_MVT", new object[] {
                        PI_BARCODE,
                        PI_MT_CLAIM,
                        PI_MT_DELIVER,
                        PI_MT_RETURN,
                        PI_SESSIONID,
                        PT_RETURN}, callback, asyncState);
        }

        /// <summary>
        /// Takes PT_RETURN from slot 1 and the movement from slot 0, matching the blocking call's
        /// layout.
        /// </summary>
        public ZMCT_MOVEMENT EndZ_MCT_SOAP_GET_LAST_CUST_MVT(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[1]));
            return ((ZMCT_MOVEMENT)(results[0]));
        }

        /// <summary>
        /// Void like the hardware call, so its two ref tables occupy slots 0 and 1 of the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_LIMS_DOCUMENT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_LIMS_DOCUMENT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_LIMS_DOCUMENT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PROCESS_ORDER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SALES_ITEM, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SALES_ORDER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // PT_PROCESS_ORDER follows the four scalar inputs and is both sent and replaced, so
            // rows the caller supplies go out and the server's table comes back in its place.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_LIMS_DOCUMENT", new object[] {
                        PI_PROCESS_ORDER,
                        PI_SALES_ITEM,
                        PI_SALES_ORDER,
                        PI_SESSIONID,
                        PT_PROCESS_ORDER,
                        PT_RETURN});
            // Slot 0 is the process order table, not a return value, because this method returns
            // void.
            PT_PROCESS_ORDER = ((ZMCT_S_PROCESS_ORDER[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }

        public System.IAsyncResult BeginZ_MCT_SOAP_GET_LIMS_DOCUMENT(string PI_PROCESS_ORDER, string PI_SALES_ITEM, string PI_SALES_ORDER, string PI_SESSIONID, ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_LIMS_DOCUMENT", new object[] {
                        PI_PROCESS_ORDER,
                        PI_SALES_ITEM,
                        PI_SALES_ORDER,
                        PI_SESSIONID,
                        PT_PROCESS_ORDER,
                        PT_RETURN}, callback, asyncState);
        }

        /// <summary>
        /// Uses the same zero-based two-slot layout as the blocking call.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_LIMS_DOCUMENT(System.IAsyncResult asyncResult, out ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_PROCESS_ORDER = ((ZMCT_S_PROCESS_ORDER[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }

        /// <summary>
        /// Master data read that sends only the session id plus five ref tables and has no return
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_MDM", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_MDM.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_MDM([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_COMP_IDENTIFICATION[] PT_COMP_IDENTIFICATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MANUFACODE[] PT_MANUFACODE, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_MDM_SCREENCONFIG[] PT_MDM_SCREENCONFIG, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTONCYL[] PT_TEXTONCYL) {
            // The tables follow the session id in declaration order. Position in this array is the
            // only link between a value and its parameter's element name.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_MDM", new object[] {
                        PI_SESSIONID,
                        PT_COMP_IDENTIFICATION,
                        PT_MANUFACODE,
                        PT_MDM_SCREENCONFIG,
                        PT_RETURN,
                        PT_TEXTONCYL});
            // Five tables in slots 0 to 4: the session id is input only, and there is no return
            // slot.
            PT_COMP_IDENTIFICATION = ((ZMCT_S_COMP_IDENTIFICATION[])(results[0]));
            PT_MANUFACODE = ((ZMCT_MANUFACODE[])(results[1]));
            PT_MDM_SCREENCONFIG = ((ZMCT_S_MDM_SCREENCONFIG[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
            PT_TEXTONCYL = ((ZMCT_S_TEXTONCYL[])(results[4]));
        }

        /// <summary>
        /// Starts the master data request without blocking. The replaced tables are read by passing
        /// the returned IAsyncResult to EndInvoke, in the same five-slot layout as the blocking
        /// call.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_MDM(string PI_SESSIONID, ZMCT_S_COMP_IDENTIFICATION[] PT_COMP_IDENTIFICATION, ZMCT_MANUFACODE[] PT_MANUFACODE, ZMCT_S_MDM_SCREENCONFIG[] PT_MDM_SCREENCONFIG, BAPIRET2[] PT_RETURN, ZMCT_S_TEXTONCYL[] PT_TEXTONCYL, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_MDM", new object[] {
                        PI_SESSIONID,
                        PT_COMP_IDENTIFICATION,
                        PT_MANUFACODE,
                        PT_MDM_SCREENCONFIG,
                        PT_RETURN,
                        PT_TEXTONCYL}, callback, asyncState);
        }
    }
}
