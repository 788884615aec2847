#pragma warning disable 1591

namespace Vallalor.Babel.SapWas {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Vallalor.Babel.Session.Http;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RfcBinding", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public partial class RfcService : SapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_CALIBR(string PI_SERIALNUMBER, string PI_SESSIONID, ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Starts the call and returns at once. The four values go out in this order, and the
            // IAsyncResult it returns must later be handed to EndZ_MCT_SOAP_COMPLETE_CALIBR to
            // collect the reply. The serial number and session id are request-only, while both
            // tables travel out and come back.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_CALIBR", new object[] {
                        PI_SERIALNUMBER,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_COMPLETE_CALIBR(System.IAsyncResult asyncResult, out ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, out BAPIRET2[] PT_RETURN) {
            // Reads the reply of the call started by BeginZ_MCT_SOAP_COMPLETE_CALIBR. This
            // operation has no return value, so the two tables sit at positions 0 and 1, in the
            // order they were sent after the two strings.
            object[] results = this.EndInvoke(asyncResult);
            // A null entry leaves the out table null, and an entry of any other type throws
            // InvalidCastException.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            // Position 1 holds the BAPIRET2 messages. Reading an index beyond the reply's length
            // throws IndexOutOfRangeException, so these indices must match the operation's reply
            // shape.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_CONT_LIST", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_CONT_LIST.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CONTAINERLIST_ID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_COMPLETE_CONT_LIST([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the session id and both tables in this order. The string input is not echoed,
            // so the reply has three entries: [0] PE_CONTAINERLIST_ID, [1] PT_CONT_IDENTIFICATION,
            // [2] PT_RETURN. The name string matches both this method's name and the last segment
            // of its SOAP action, so keep all three in step when renaming.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_CONT_LIST", new object[] {
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // The caller's table is replaced by the reply's table, not merged, so entries passed
            // in remain only if the reply carries them again.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            // PT_RETURN is overwritten the same way, so any messages the caller put into it before
            // the call are dropped from the variable.
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // Read from position 0 but returned last, after both ref tables have been written, so
            // the caller gets all three values from one call.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_CONT_LIST(string PI_SESSIONID, ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same three values and order as the blocking Z_MCT_SOAP_COMPLETE_CONT_LIST. The
            // callback and state pass through to BeginInvoke unchanged.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_CONT_LIST", new object[] {
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndZ_MCT_SOAP_COMPLETE_CONT_LIST(System.IAsyncResult asyncResult, out ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, out BAPIRET2[] PT_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_CONT_LIST. The layout matches
            // the blocking form: 0 is the list id string, and 1 and 2 are the tables.
            object[] results = this.EndInvoke(asyncResult);
            // Index 1, not 0, because the return string occupies the first slot.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // The list id is returned after both out tables are set, as the language requires all
            // out parameters to be assigned before the method returns.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_ESIGN", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_ESIGN.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_ESIGN([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERY_NUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")] byte[] PI_SIGNATURE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // PI_SIGNATURE is serialized as base64Binary, per its XmlElement attribute. Of the
            // four inputs, only PT_RETURN comes back, so the reply's single entry is at index 0.
            // The delivery number, session id and signature bytes are request-only.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_ESIGN", new object[] {
                        PI_DELIVERY_NUMBER,
                        PI_SESSIONID,
                        PI_SIGNATURE,
                        PT_RETURN});
            // With no return value, index 0 is the first and only ref table.
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_ESIGN(string PI_DELIVERY_NUMBER, string PI_SESSIONID, byte[] PI_SIGNATURE, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Sends the same four values as the blocking Z_MCT_SOAP_COMPLETE_ESIGN. The signature
            // array goes out with the request and is not read back.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_ESIGN", new object[] {
                        PI_DELIVERY_NUMBER,
                        PI_SESSIONID,
                        PI_SIGNATURE,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_COMPLETE_ESIGN(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_ESIGN, and its reply has the
            // same single-entry shape.
            object[] results = this.EndInvoke(asyncResult);
            // Only the message table is recovered. The caller keeps its own copy of the signature
            // bytes.
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_FILLING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_FILLING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_FILLING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_FILLBATCH_ITEM[] PT_FILLBATCH_ITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_FILLBATCHITEM_CONTAINER[] PT_FILLBATCH_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_FILLING_RETURN) {
            // Seven values go out, but the fill station and session id strings are request-only.
            // The reply therefore carries five tables at indices 0 through 4, in the same relative
            // order as sent: content, container return, batch items, batch item containers,
            // filling return.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_FILLING", new object[] {
                        PI_FILLSTATION,
                        PI_SESSIONID,
                        PT_CONCONTENT_BC,
                        PT_CONTAINER_RETURN,
                        PT_FILLBATCH_ITEM,
                        PT_FILLBATCH_ITEM_CONTAINER,
                        PT_FILLING_RETURN});
            // Index 0 because no return value precedes the tables, unlike the operations that
            // return a document string.
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            // Two separate BAPIRET2 tables come back: index 1 is the container return and index 4
            // the filling return. Because both have the same type, swapping the indices would not
            // throw; it would silently mix up the two message lists.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[1]));
            PT_FILLBATCH_ITEM = ((ZMCT_S_FILLBATCH_ITEM[])(results[2]));
            // The type ZMCT_S_FILLBATCHITEM_CONTAINER differs from the parameter name's spelling,
            // so match on the type, not on the name, when editing.
            PT_FILLBATCH_ITEM_CONTAINER = ((ZMCT_S_FILLBATCHITEM_CONTAINER[])(results[3]));
            // Last slot, index 4, so the reply must hold at least five entries.
            PT_FILLING_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_FILLING(string PI_FILLSTATION, string PI_SESSIONID, ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, BAPIRET2[] PT_CONTAINER_RETURN, ZMCT_S_FILLBATCH_ITEM[] PT_FILLBATCH_ITEM, ZMCT_S_FILLBATCHITEM_CONTAINER[] PT_FILLBATCH_ITEM_CONTAINER, BAPIRET2[] PT_FILLING_RETURN, System.AsyncCallback callback, object asyncState) {
            // The seven values are sent in the same order as the blocking call. That order
            // determines the request, while only the five tables are expected back.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_FILLING", new object[] {
                        PI_FILLSTATION,
                        PI_SESSIONID,
                        PT_CONCONTENT_BC,
                        PT_CONTAINER_RETURN,
                        PT_FILLBATCH_ITEM,
                        PT_FILLBATCH_ITEM_CONTAINER,
                        PT_FILLING_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_COMPLETE_FILLING(System.IAsyncResult asyncResult, out ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, out BAPIRET2[] PT_CONTAINER_RETURN, out ZMCT_S_FILLBATCH_ITEM[] PT_FILLBATCH_ITEM, out ZMCT_S_FILLBATCHITEM_CONTAINER[] PT_FILLBATCH_ITEM_CONTAINER, out BAPIRET2[] PT_FILLING_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_FILLING and unpacks the same
            // five positions as the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            // The container messages are at index 1, as in the blocking call, and share a type
            // with index 4.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[1]));
            PT_FILLBATCH_ITEM = ((ZMCT_S_FILLBATCH_ITEM[])(results[2]));
            PT_FILLBATCH_ITEM_CONTAINER = ((ZMCT_S_FILLBATCHITEM_CONTAINER[])(results[3]));
            // The filling messages are at index 4.
            PT_FILLING_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_LIMS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_LIMS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_LIMS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_LIMS_PREPDATA[] PT_PREPDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Only the session id is request-only. Without a return value, PT_PREPDATA lands at
            // position 0 and PT_RETURN at 1.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_LIMS", new object[] {
                        PI_SESSIONID,
                        PT_PREPDATA,
                        PT_RETURN});
            // The prep data table sent in is replaced by the reply's table.
            PT_PREPDATA = ((ZMCT_S_LIMS_PREPDATA[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_LIMS(string PI_SESSIONID, ZMCT_S_LIMS_PREPDATA[] PT_PREPDATA, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same three inputs as the blocking Z_MCT_SOAP_COMPLETE_LIMS, in the same order.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_LIMS", new object[] {
                        PI_SESSIONID,
                        PT_PREPDATA,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_COMPLETE_LIMS(System.IAsyncResult asyncResult, out ZMCT_S_LIMS_PREPDATA[] PT_PREPDATA, out BAPIRET2[] PT_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_LIMS, and the reply has two
            // entries.
            object[] results = this.EndInvoke(asyncResult);
            PT_PREPDATA = ((ZMCT_S_LIMS_PREPDATA[])(results[0]));
            // Position 1 holds the messages.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_REDUCE_QTY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_REDUCE_QTY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_MATERIALDOCUMENT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_COMPLETE_REDUCE_QTY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ZMCT_ICEBINDATA PI_ICEBINDATA, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MOVEMENTTYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_POSTING_DATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_GM_ITEM_SOAP[] PT_ITEMS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Of six inputs, the PI_ICEBINDATA structure, movement type, posting date and session
            // id are request-only. The reply holds PE_MATERIALDOCUMENT at 0, PT_ITEMS at 1 and
            // PT_RETURN at 2. The posting date travels as a plain string, so its format is
            // whatever the caller supplies.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_REDUCE_QTY", new object[] {
                        PI_ICEBINDATA,
                        PI_MOVEMENTTYPE,
                        PI_POSTING_DATE,
                        PI_SESSIONID,
                        PT_ITEMS,
                        PT_RETURN});
            // Index 1, because the material document string takes the first slot.
            PT_ITEMS = ((ZMCT_S_GM_ITEM_SOAP[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // The document string is returned after both ref tables have been written.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_REDUCE_QTY(ZMCT_ICEBINDATA PI_ICEBINDATA, string PI_MOVEMENTTYPE, string PI_POSTING_DATE, string PI_SESSIONID, ZMCT_S_GM_ITEM_SOAP[] PT_ITEMS, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Sends the same six values as the blocking Z_MCT_SOAP_COMPLETE_REDUCE_QTY, including
            // the structure argument, in declared order.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_REDUCE_QTY", new object[] {
                        PI_ICEBINDATA,
                        PI_MOVEMENTTYPE,
                        PI_POSTING_DATE,
                        PI_SESSIONID,
                        PT_ITEMS,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndZ_MCT_SOAP_COMPLETE_REDUCE_QTY(System.IAsyncResult asyncResult, out ZMCT_S_GM_ITEM_SOAP[] PT_ITEMS, out BAPIRET2[] PT_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_REDUCE_QTY. It uses the
            // three-entry layout: string, items, messages.
            object[] results = this.EndInvoke(asyncResult);
            PT_ITEMS = ((ZMCT_S_GM_ITEM_SOAP[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // Position 0 is read last here, after both outs have been assigned.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_SORTING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_SORTING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_MATERIALDOCUMENT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_COMPLETE_SORTING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_HEADER_TEXT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MOVEMENTTYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_POSTING_DATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_GM_ITEM_SOAP[] PT_ITEMS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_GM_ITEM_CONTAINER[] PT_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_MISSING_MVT[] PT_MISSING_MVT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Eight inputs go out, and the four leading strings are request-only. The reply has
            // five entries: [0] PE_MATERIALDOCUMENT, [1] PT_ITEMS, [2] PT_ITEM_CONTAINER, [3]
            // PT_MISSING_MVT, [4] PT_RETURN.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_SORTING", new object[] {
                        PI_HEADER_TEXT,
                        PI_MOVEMENTTYPE,
                        PI_POSTING_DATE,
                        PI_SESSIONID,
                        PT_ITEMS,
                        PT_ITEM_CONTAINER,
                        PT_MISSING_MVT,
                        PT_RETURN});
            // The three data tables shift up by one index because the return string comes first.
            PT_ITEMS = ((ZMCT_S_GM_ITEM_SOAP[])(results[1]));
            PT_ITEM_CONTAINER = ((ZMCT_S_GM_ITEM_CONTAINER[])(results[2]));
            // The PT_MISSING_MVT table is replaced by whatever the reply holds at index 3, even if
            // the caller passed an empty or null table.
            PT_MISSING_MVT = ((ZMCT_MISSING_MVT[])(results[3]));
            // The last slot, index 4, needs a reply of at least five entries.
            PT_RETURN = ((BAPIRET2[])(results[4]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_SORTING(string PI_HEADER_TEXT, string PI_MOVEMENTTYPE, string PI_POSTING_DATE, string PI_SESSIONID, ZMCT_S_GM_ITEM_SOAP[] PT_ITEMS, ZMCT_S_GM_ITEM_CONTAINER[] PT_ITEM_CONTAINER, ZMCT_MISSING_MVT[] PT_MISSING_MVT, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same eight values as the blocking Z_MCT_SOAP_COMPLETE_SORTING. The strings must stay
            // ahead of the tables to keep the request order.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_SORTING", new object[] {
                        PI_HEADER_TEXT,
                        PI_MOVEMENTTYPE,
                        PI_POSTING_DATE,
                        PI_SESSIONID,
                        PT_ITEMS,
                        PT_ITEM_CONTAINER,
                        PT_MISSING_MVT,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndZ_MCT_SOAP_COMPLETE_SORTING(System.IAsyncResult asyncResult, out ZMCT_S_GM_ITEM_SOAP[] PT_ITEMS, out ZMCT_S_GM_ITEM_CONTAINER[] PT_ITEM_CONTAINER, out ZMCT_MISSING_MVT[] PT_MISSING_MVT, out BAPIRET2[] PT_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_SORTING and mirrors the
            // blocking layout.
            object[] results = this.EndInvoke(asyncResult);
            PT_ITEMS = ((ZMCT_S_GM_ITEM_SOAP[])(results[1]));
            PT_ITEM_CONTAINER = ((ZMCT_S_GM_ITEM_CONTAINER[])(results[2]));
            PT_MISSING_MVT = ((ZMCT_MISSING_MVT[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            // The material document string is returned after all four out tables are set.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_TESTING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_TESTING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_TESTING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CERTIFNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NEXTIMPDATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SELLING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_TEST_RESULT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_TESTING_RETURN) {
            // The six strings, from certificate number through test result, are request-only. The
            // reply holds only the two BAPIRET2 tables: container messages at 0 and testing
            // messages at 1.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_TESTING", new object[] {
                        PI_CERTIFNUMBER,
                        PI_CONTAINERID,
                        PI_NEXTIMPDATE,
                        PI_SELLING,
                        PI_SESSIONID,
                        PI_TEST_RESULT,
                        PT_CONTAINER_RETURN,
                        PT_TESTING_RETURN});
            // Both tables share one type, so swapping indices 0 and 1 would not throw; it would
            // silently exchange the container and testing messages.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[0]));
            PT_TESTING_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_COMPLETE_TESTING(string PI_CERTIFNUMBER, string PI_CONTAINERID, string PI_NEXTIMPDATE, string PI_SELLING, string PI_SESSIONID, string PI_TEST_RESULT, BAPIRET2[] PT_CONTAINER_RETURN, BAPIRET2[] PT_TESTING_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same eight values as the blocking Z_MCT_SOAP_COMPLETE_TESTING. Dates and results go
            // out as strings, exactly as the caller formats them.
            return this.BeginInvoke("Z_MCT_SOAP_COMPLETE_TESTING", new object[] {
                        PI_CERTIFNUMBER,
                        PI_CONTAINERID,
                        PI_NEXTIMPDATE,
                        PI_SELLING,
                        PI_SESSIONID,
                        PI_TEST_RESULT,
                        PT_CONTAINER_RETURN,
                        PT_TESTING_RETURN}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZ_MCT_SOAP_COMPLETE_TESTING(System.IAsyncResult asyncResult, out BAPIRET2[] PT_CONTAINER_RETURN, out BAPIRET2[] PT_TESTING_RETURN) {
            // Takes the IAsyncResult from BeginZ_MCT_SOAP_COMPLETE_TESTING. It reads the two-entry
            // reply with no return value.
            object[] results = this.EndInvoke(asyncResult);
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[0]));
            // Position 1 holds the testing messages, the last of the two tables sent.
            PT_TESTING_RETURN = ((BAPIRET2[])(results[1]));
        }
    }
}

#pragma warning restore 1591
