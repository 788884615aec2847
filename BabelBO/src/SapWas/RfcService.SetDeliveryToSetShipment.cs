/*
 * Wraps five remote function modules of the SAP side as SOAP calls on the shared RfcService
 * client: set delivery, set fill counter, set inventory, set RFID tag and set shipment. Each
 * synchronous method passes its scalar PI_ inputs and its PT_ tables, in declaration order, to
 * Invoke. It then copies the tables back from the response array by position, so the caller's ref
 * variables end up holding the server's versions. The first four operations also have a Begin/End
 * pair that splits the same exchange: Begin sends the argument array with a callback and state,
 * and End hands the tables back as out parameters. None of these methods stores anything in
 * fields; session context travels only in the PI_SESSIONID argument of each call.
 */
namespace Vallalor.Babel.SapWas {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    public partial class RfcService : Vallalor.Babel.Session.Http.SapHttpClientProtocol {
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_DELIVERY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_DELIVERY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_DELIVERY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ACTIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ENDPLANT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FUNCTIONMODULE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_IGNORE_KEEP_UNDELIVERED, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_MD_UPDATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_MISMATCH_CHECK, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENTNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UPDATE_R3, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_BARCODE_OFFLINE_LOCK[] PT_CONTAINER_OFFLINE_LOCK, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CSERVICE_ITEM_CONTAINER[] PT_CSERVICE_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERY[] PT_DELIVERYDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_DELIVERY_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER_P2P) {
            // The name string passed to Invoke must stay equal to this method's name, because the
            // SOAP client protocol finds the SoapDocumentMethod attribute above (action,
            // namespaces, wrapped literal style) through it. The array holds 20 entries: 9 scalar
            // inputs, then 11 tables. Their order must match the parameter list, since the
            // serializer pairs each entry with a parameter by position. Every table is ref, so the
            // caller's current contents, including the two BAPIRET2 return tables, are also sent
            // in the request.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_DELIVERY", new object[] {
                        PI_ACTIONID,
                        PI_ENDPLANT,
                        PI_FUNCTIONMODULE,
                        PI_IGNORE_KEEP_UNDELIVERED,
                        PI_NO_MD_UPDATE,
                        PI_NO_MISMATCH_CHECK,
                        PI_SESSIONID,
                        PI_SHIPMENTNUMBER,
                        PI_UPDATE_R3,
                        PT_CONCONTENT_BC,
                        PT_CONTAINER_OFFLINE_LOCK,
                        PT_CONTAINER_RETURN,
                        PT_CSERVICE_ITEM_CONTAINER,
                        PT_DELIVERYDATA,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_DELIVERY_RETURN,
                        PT_HEADER_TEXT,
                        PT_UNDELIVERED_CONTAINER_P2P});
            // The response array carries only the 11 ref tables, because the method is void and
            // the 9 scalars are input only. The tables start at index 0 in the same order as the
            // request, so request position 9 + k maps to results[k]. For example, PT_HEADER_TEXT
            // is request entry 18 and comes back as results[9]. A table absent from the response
            // deserializes to null and casts to null without error.
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            PT_CONTAINER_OFFLINE_LOCK = ((ZMCT_S_BARCODE_OFFLINE_LOCK[])(results[1]));
            // BAPIRET2 is read twice, at index 2 here and at index 8 for PT_DELIVERY_RETURN.
            // Swapping those two indices would still compile and cast cleanly but would mix
            // container and delivery messages, so the order must follow the parameter list
            // exactly.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[2]));
            PT_CSERVICE_ITEM_CONTAINER = ((ZMCT_S_CSERVICE_ITEM_CONTAINER[])(results[3]));
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[4]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[5]));
            // Index 6 and index 10 share the element type ZMCT_S_DELIVERYITEM_CONTAINER, so the
            // casts cannot catch a mix-up between the delivery item containers and
            // PT_UNDELIVERED_CONTAINER_P2P. Only the position keeps them apart.
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[6]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[7]));
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[8]));
            PT_HEADER_TEXT = ((ZMCT_S_TEXTLINE[])(results[9]));
            // Assigning to a ref parameter rebinds the caller's variable to the new array from the
            // response; any other reference the caller kept to the old array still sees the
            // contents it sent.
            PT_UNDELIVERED_CONTAINER_P2P = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[10]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_DELIVERY(string PI_ACTIONID, string PI_ENDPLANT, string PI_FUNCTIONMODULE, string PI_IGNORE_KEEP_UNDELIVERED, string PI_NO_MD_UPDATE, string PI_NO_MISMATCH_CHECK, string PI_SESSIONID, string PI_SHIPMENTNUMBER, string PI_UPDATE_R3, ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, ZMCT_S_BARCODE_OFFLINE_LOCK[] PT_CONTAINER_OFFLINE_LOCK, BAPIRET2[] PT_CONTAINER_RETURN, ZMCT_S_CSERVICE_ITEM_CONTAINER[] PT_CSERVICE_ITEM_CONTAINER, ZMCT_S_DELIVERY[] PT_DELIVERYDATA, ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, BAPIRET2[] PT_DELIVERY_RETURN, ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER_P2P, System.AsyncCallback callback, object asyncState) {
            // Sends the same 20-entry array as the synchronous call, in the same order, without
            // waiting for the reply. callback runs when the exchange finishes, and asyncState is
            // carried in the returned IAsyncResult for the caller's own use. The tables are plain
            // inputs here, because the results only become available through
            // EndZ_MCT_SOAP_SET_DELIVERY.
            return this.BeginInvoke("Z_MCT_SOAP_SET_DELIVERY", new object[] {
                        PI_ACTIONID,
                        PI_ENDPLANT,
                        PI_FUNCTIONMODULE,
                        PI_IGNORE_KEEP_UNDELIVERED,
                        PI_NO_MD_UPDATE,
                        PI_NO_MISMATCH_CHECK,
                        PI_SESSIONID,
                        PI_SHIPMENTNUMBER,
                        PI_UPDATE_R3,
                        PT_CONCONTENT_BC,
                        PT_CONTAINER_OFFLINE_LOCK,
                        PT_CONTAINER_RETURN,
                        PT_CSERVICE_ITEM_CONTAINER,
                        PT_DELIVERYDATA,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_DELIVERY_RETURN,
                        PT_HEADER_TEXT,
                        PT_UNDELIVERED_CONTAINER_P2P}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_DELIVERY(System.IAsyncResult asyncResult, out ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, out ZMCT_S_BARCODE_OFFLINE_LOCK[] PT_CONTAINER_OFFLINE_LOCK, out BAPIRET2[] PT_CONTAINER_RETURN, out ZMCT_S_CSERVICE_ITEM_CONTAINER[] PT_CSERVICE_ITEM_CONTAINER, out ZMCT_S_DELIVERY[] PT_DELIVERYDATA, out ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, out ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, out ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, out BAPIRET2[] PT_DELIVERY_RETURN, out ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, out ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER_P2P) {
            // EndInvoke must receive the IAsyncResult returned by BeginZ_MCT_SOAP_SET_DELIVERY. It
            // blocks until the reply arrives and yields the same 11-entry array that the
            // synchronous method reads.
            object[] results = this.EndInvoke(asyncResult);
            // The out assignments use the same index map as the synchronous method, results[0]
            // through results[10] in parameter order. Changing the order in one method without
            // changing it in the other would make the two calling styles return different tables
            // in the same slot.
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            PT_CONTAINER_OFFLINE_LOCK = ((ZMCT_S_BARCODE_OFFLINE_LOCK[])(results[1]));
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[2]));
            PT_CSERVICE_ITEM_CONTAINER = ((ZMCT_S_CSERVICE_ITEM_CONTAINER[])(results[3]));
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[4]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[5]));
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[6]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[7]));
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[8]));
            PT_HEADER_TEXT = ((ZMCT_S_TEXTLINE[])(results[9]));
            PT_UNDELIVERED_CONTAINER_P2P = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[10]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_FILL_COUNTER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_FILL_COUNTER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_FILL_COUNTER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int PI_COUNTER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Four entries go to the server: the int counter, the session id and two tables.
            // PI_COUNTER is a value type, so it is always serialized; an unset counter is sent as
            // 0 rather than left out.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_FILL_COUNTER", new object[] {
                        PI_COUNTER,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // The two scalars are not echoed back, so the identification table is results[0], not
            // results[2]. Request entry 2 maps to response index 0.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            // PT_RETURN is whatever BAPIRET2 table the server sends back, and it replaces what the
            // caller passed in. If the response carries no return table, the caller's variable
            // becomes null.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_FILL_COUNTER(int PI_COUNTER, string PI_SESSIONID, ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Sends the same four entries as Z_MCT_SOAP_SET_FILL_COUNTER. The two tables are read
            // only by EndZ_MCT_SOAP_SET_FILL_COUNTER.
            return this.BeginInvoke("Z_MCT_SOAP_SET_FILL_COUNTER", new object[] {
                        PI_COUNTER,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_FILL_COUNTER(System.IAsyncResult asyncResult, out ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, out BAPIRET2[] PT_RETURN) {
            // Blocks until the reply for this IAsyncResult is in, then maps the two tables by the
            // same positions as the synchronous call.
            object[] results = this.EndInvoke(asyncResult);
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_INVENTORY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_INVENTORY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_INVENTORY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COUNT_DATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CREATE_COUNTING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FISCALYEAR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_INVENTORY, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UPDATE_R3, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_INVENTORYITEM[] PT_ITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_INVENTORYITEM_CONTAINER[] PT_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Ten entries are sent: seven strings, then the item table, the item container table
            // and the return table. The strings, including the date and fiscal year, travel as
            // text exactly as the caller supplies them, because nothing here parses or formats
            // them.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_INVENTORY", new object[] {
                        PI_COUNT_DATE,
                        PI_CREATE_COUNTING,
                        PI_FISCALYEAR,
                        PI_INVENTORY,
                        PI_LGORT,
                        PI_SESSIONID,
                        PI_UPDATE_R3,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_RETURN});
            // The seven scalars are skipped in the response, so request entry 7 (PT_ITEM) comes
            // back as results[0], entry 8 as results[1] and entry 9 as results[2].
            PT_ITEM = ((ZMCT_S_INVENTORYITEM[])(results[0]));
            PT_ITEM_CONTAINER = ((ZMCT_S_INVENTORYITEM_CONTAINER[])(results[1]));
            // As in the other operations, a null element casts to null. A caller that reads
            // PT_RETURN after this call therefore needs to allow for a missing table.
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_INVENTORY(string PI_COUNT_DATE, string PI_CREATE_COUNTING, string PI_FISCALYEAR, string PI_INVENTORY, string PI_LGORT, string PI_SESSIONID, string PI_UPDATE_R3, ZMCT_S_INVENTORYITEM[] PT_ITEM, ZMCT_S_INVENTORYITEM_CONTAINER[] PT_ITEM_CONTAINER, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Sends the same ten inventory entries in the same order as Z_MCT_SOAP_SET_INVENTORY.
            // Completion is signalled through callback, and asyncState rides along in the returned
            // IAsyncResult.
            return this.BeginInvoke("Z_MCT_SOAP_SET_INVENTORY", new object[] {
                        PI_COUNT_DATE,
                        PI_CREATE_COUNTING,
                        PI_FISCALYEAR,
                        PI_INVENTORY,
                        PI_LGORT,
                        PI_SESSIONID,
                        PI_UPDATE_R3,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_INVENTORY(System.IAsyncResult asyncResult, out ZMCT_S_INVENTORYITEM[] PT_ITEM, out ZMCT_S_INVENTORYITEM_CONTAINER[] PT_ITEM_CONTAINER, out BAPIRET2[] PT_RETURN) {
            // Waits for the inventory exchange that began with this IAsyncResult. An exception
            // raised by the exchange surfaces here, not in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // These are the same three positions as the synchronous inventory call, which keeps
            // both calling styles interchangeable for callers.
            PT_ITEM = ((ZMCT_S_INVENTORYITEM[])(results[0]));
            PT_ITEM_CONTAINER = ((ZMCT_S_INVENTORYITEM_CONTAINER[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_RFID_TAG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_RFID_TAG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_RFID_TAG([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RFID_TAG, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // This is the smallest exchange: the container id, the RFID tag and the session id are
            // sent as strings, followed by the one ref table. PT_RETURN is still serialized from
            // whatever the caller holds, so a non-empty table goes out with the request.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_RFID_TAG", new object[] {
                        PI_CONTAINERID,
                        PI_RFID_TAG,
                        PI_SESSIONID,
                        PT_RETURN});
            // With three input-only scalars before it, the single table is the whole response
            // payload, at results[0].
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_RFID_TAG(string PI_CONTAINERID, string PI_RFID_TAG, string PI_SESSIONID, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Sends the four RFID entries. Only the return table comes back, through
            // EndZ_MCT_SOAP_SET_RFID_TAG.
            return this.BeginInvoke("Z_MCT_SOAP_SET_RFID_TAG", new object[] {
                        PI_CONTAINERID,
                        PI_RFID_TAG,
                        PI_SESSIONID,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_RFID_TAG(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN) {
            // Called with the IAsyncResult from BeginZ_MCT_SOAP_SET_RFID_TAG; a different
            // operation's result would not yield this one-table array.
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_SHIPMENT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_SHIPMENT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_SHIPMENT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ACTIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ENDPLANT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UPDATE_R3, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERY[] PT_DELIVERYDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_DELIVERY_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_SHIPMENT[] PT_SHIPMENT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_SHIPMENT_CONTAINER[] PT_SHIPMENT_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_SHIPMENT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER_P2P) {
            // Sixteen entries are sent: 4 scalars and 12 tables. Several tables share types with
            // Z_MCT_SOAP_SET_DELIVERY, but they sit at different positions here, so index maps
            // cannot be copied between the two operations. The three BAPIRET2 tables (container,
            // delivery and shipment returns) are all sent as well as received.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_SHIPMENT", new object[] {
                        PI_ACTIONID,
                        PI_ENDPLANT,
                        PI_SESSIONID,
                        PI_UPDATE_R3,
                        PT_CONCONTENT_BC,
                        PT_CONTAINER_RETURN,
                        PT_DELIVERYDATA,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_DELIVERY_RETURN,
                        PT_SHIPMENT,
                        PT_SHIPMENT_CONTAINER,
                        PT_SHIPMENT_MASSPROD,
                        PT_SHIPMENT_RETURN,
                        PT_UNDELIVERED_CONTAINER_P2P});
            // Response indices start at the first table, so request entry 4 + k maps to
            // results[k]. For example, PT_SHIPMENT is request entry 11 and comes back as
            // results[7].
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            // BAPIRET2 appears at indices 1, 6 and 10. A cast cannot tell these three return
            // tables apart, so each one depends solely on its position.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[1]));
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[2]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[3]));
            // Index 4 and index 11 both hold ZMCT_S_DELIVERYITEM_CONTAINER arrays. Keeping this
            // line and the PT_UNDELIVERED_CONTAINER_P2P line in parameter order is what keeps the
            // two lists from being exchanged.
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[4]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[5]));
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[6]));
            PT_SHIPMENT = ((ZMCT_S_SHIPMENT[])(results[7]));
            PT_SHIPMENT_CONTAINER = ((ZMCT_S_SHIPMENT_CONTAINER[])(results[8]));
            // PT_SHIPMENT_MASSPROD is typed ZMCT_S_MATNR_MASSPROD_QUAN, not the delivery mass
            // production type used at index 5. Copying the cast from the line above would compile
            // but fail at run time with an invalid cast.
            PT_SHIPMENT_MASSPROD = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[9]));
            PT_SHIPMENT_RETURN = ((BAPIRET2[])(results[10]));
            // The last table, at index 11, closes the 12-entry response. Every ref argument the
            // caller passed has now been rebound to the server's array, or to null where the reply
            // had none.
            PT_UNDELIVERED_CONTAINER_P2P = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[11]));
        }
    }
}
