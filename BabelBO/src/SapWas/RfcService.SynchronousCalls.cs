/*
 * Wraps ERP function modules of the Z_MCT_SOAP family as blocking SOAP calls. Each public method
 * packs its input and ref arguments into an object array in signature order and passes it, with
 * the operation name, to Invoke from SapHttpClientProtocol. It then copies the reply array back
 * into its ref and out parameters and its return value. The reply is read by fixed index: a method
 * that returns a value finds it at results[0] and its ref and out values from index 1, while a
 * void method starts at index 0. The methods keep no state of their own, and every one but
 * Z_MCT_SOAP_CHECK_SERVERTIMEOUT receives the session id from its caller as PI_SESSIONID.
 */
namespace Vallalor.Babel.SapWas {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Vallalor.Babel.Session.Http;
    
    
    public partial class RfcService : SapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_ASSIGN_SERVICES", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_ASSIGN_SERVICES.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_ASSIGN_SERVICES([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UPDATE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR[] PT_MATNR, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_SESSIONID, PI_UPDATE and the current rows of the three ref tables, in
            // signature order, as one request element wrapped under the operation name. The ref
            // tables travel both ways: what the caller puts into PT_CONT_IDENTIFICATION and
            // PT_MATNR goes to the server, and the reply then replaces them. A null array is left
            // out of the request rather than sent as an empty element, since the XmlArray
            // attributes keep IsNullable at its default of false.
            object[] results = this.Invoke("Z_MCT_SOAP_ASSIGN_SERVICES", new object[] {
                        PI_SESSIONID,
                        PI_UPDATE,
                        PT_CONT_IDENTIFICATION,
                        PT_MATNR,
                        PT_RETURN});
            // The method is void, so the reply has no return value in front and the ref tables
            // fill slots 0 to 2 in signature order. Whatever a slot holds, null included, replaces
            // the array the caller passed. Any other reference the caller kept to its old array
            // still points to the old rows.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            // PT_MATNR comes back at slot 1, between the identification table and the messages,
            // because the ref parameters are listed in that order.
            PT_MATNR = ((ZMCT_S_MATNR[])(results[1]));
            // The BAPIRET2 rows are handed back unread. This method does not look at their message
            // types, so judging the outcome from them is left to the caller.
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CHECK_DELIVERY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CHECK_DELIVERY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_STATUS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_CHECK_DELIVERY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ACTIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERYNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_DELIVERYNUMBER) {
            // PE_DELIVERYNUMBER is an out parameter, so it is absent from the request array. Only
            // PI_ACTIONID, PI_DELIVERYNUMBER and PI_SESSIONID are sent, in that signature order.
            // All three are strings, so a reordering of the array or of a call still compiles and
            // would send each value under another element name.
            object[] results = this.Invoke("Z_MCT_SOAP_CHECK_DELIVERY", new object[] {
                        PI_ACTIONID,
                        PI_DELIVERYNUMBER,
                        PI_SESSIONID});
            // The PE_STATUS return takes slot 0, so the out value comes second, at slot 1. The out
            // parameter is set before the return statement because C# requires every out parameter
            // to be assigned on each path that returns normally.
            PE_DELIVERYNUMBER = ((string)(results[1]));
            // The status string is returned as received, and this method gives it no meaning. A
            // null in slot 0 yields a null string, since casting null to string does not throw.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CHECK_FILL_PROCESS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CHECK_FILL_PROCESS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_STATUS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_CHECK_FILL_PROCESS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID) {
            // This call has inputs only, with no ref or out parameters. The container id, PI_MATNR
            // and the session id go out in signature order, and nothing but PE_STATUS is read from
            // the reply.
            object[] results = this.Invoke("Z_MCT_SOAP_CHECK_FILL_PROCESS", new object[] {
                        PI_CONTAINERID,
                        PI_MATNR,
                        PI_SESSIONID});
            // With a single value in the reply, slot 0 is the PE_STATUS element named in the
            // return attribute. A null there comes back as a null string rather than an exception.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CHECK_SERVERTIMEOUT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CHECK_SERVERTIMEOUT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_CHECK_SERVERTIMEOUT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal PI_SECONDS, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WAIT_FOR_ERP, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // This is the only call among these that sends no PI_SESSIONID. PI_SECONDS is a
            // decimal, the only numeric input of any call here. PI_WAIT_FOR_ERP is a string flag
            // whose accepted values this code does not fix. The method returns only once Invoke
            // has delivered the reply, so the calling thread waits for the whole server-side run.
            object[] results = this.Invoke("Z_MCT_SOAP_CHECK_SERVERTIMEOUT", new object[] {
                        PI_SECONDS,
                        PI_WAIT_FOR_ERP,
                        PT_RETURN});
            // The method is void with one ref table, so the returned message rows sit in slot 0
            // and replace the array the caller sent.
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CHECK_SHIPMENT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CHECK_SHIPMENT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_STATUS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_CHECK_SHIPMENT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ACTIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENTNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_SHIPMENTNUMBER) {
            // Shaped like Z_MCT_SOAP_CHECK_DELIVERY, but with a different argument order. Here
            // PI_SESSIONID comes before the number, because the signature lists PI_ACTIONID,
            // PI_SESSIONID, PI_SHIPMENTNUMBER, while the delivery check lists its number second.
            // Callers should follow this signature rather than the delivery check's, since all
            // arguments are strings and a mix-up compiles.
            object[] results = this.Invoke("Z_MCT_SOAP_CHECK_SHIPMENT", new object[] {
                        PI_ACTIONID,
                        PI_SESSIONID,
                        PI_SHIPMENTNUMBER});
            // PE_SHIPMENTNUMBER is slot 1, after the PE_STATUS return value in slot 0. It is
            // assigned before the return so the out parameter is set when the method leaves.
            PE_SHIPMENTNUMBER = ((string)(results[1]));
            // Returns the status string unchanged; checking it is up to the caller.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CHECK_SORT_PROCESS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CHECK_SORT_PROCESS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_STATUS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_CHECK_SORT_PROCESS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID) {
            // Same three inputs and single PE_STATUS reply as Z_MCT_SOAP_CHECK_FILL_PROCESS. The
            // operation name passed to Invoke and the SOAP action in the attribute are what set
            // this call apart from the fill check.
            object[] results = this.Invoke("Z_MCT_SOAP_CHECK_SORT_PROCESS", new object[] {
                        PI_CONTAINERID,
                        PI_MATNR,
                        PI_SESSIONID});
            // Slot 0 is PE_STATUS, the only value read from the reply.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CHECK_TOLLM_PROCESS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CHECK_TOLLM_PROCESS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_STATUS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_CHECK_TOLLM_PROCESS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID) {
            // This is the third check of the same shape, differing from the fill and sort checks
            // only in operation name and SOAP action. The three share no helper, so a change to
            // their common shape, such as a new input, has to be made in each one separately.
            object[] results = this.Invoke("Z_MCT_SOAP_CHECK_TOLLM_PROCESS", new object[] {
                        PI_CONTAINERID,
                        PI_MATNR,
                        PI_SESSIONID});
            // PE_STATUS is returned as the reply's sole value, and null passes through the string
            // cast.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_ANALYSIS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_ANALYSIS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_ANALYSIS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ANALYSIS_VALUE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_EVALUATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_INDIVIDUAL, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ZZ_DEWPOINT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_ERP_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_INSPCHAR_VALUE[] PT_INSPCHAR_VALUE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_FILLUNTRACK[] PT_UNTRACK, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_GM_ITEM_SOAP[] PT_USAGE_ITEMS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_GM_ITEM_CONTAINER[] PT_USAGE_ITEM_CONTAINER) {
            // Sends six strings and six ref tables in signature order. The tables carry the
            // caller's current rows out and are replaced by the reply, so PT_INSPCHAR_VALUE,
            // PT_UNTRACK and the two usage tables can be filled before the call and read again
            // after it. The Invoke argument list has twelve entries and must stay aligned with the
            // twelve in and ref parameters of the signature.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_ANALYSIS", new object[] {
                        PI_ANALYSIS_VALUE,
                        PI_BARCODE,
                        PI_EVALUATION,
                        PI_INDIVIDUAL,
                        PI_SESSIONID,
                        PI_ZZ_DEWPOINT,
                        PT_ERP_RETURN,
                        PT_INSPCHAR_VALUE,
                        PT_RETURN,
                        PT_UNTRACK,
                        PT_USAGE_ITEMS,
                        PT_USAGE_ITEM_CONTAINER});
            // The method is void, so the ref tables fill slots 0 to 5 in signature order:
            // PT_ERP_RETURN, PT_INSPCHAR_VALUE, PT_RETURN, PT_UNTRACK, PT_USAGE_ITEMS and
            // PT_USAGE_ITEM_CONTAINER.
            PT_ERP_RETURN = ((BAPIRET2[])(results[0]));
            // PT_INSPCHAR_VALUE comes back at slot 1. It uses the same ZMCT_S_INSPCHAR_VALUE rows
            // that Z_MCT_SOAP_GET_ANALYSIS_VALUES returns at its slot 1, so values read there can
            // be sent here in the same type.
            PT_INSPCHAR_VALUE = ((ZMCT_S_INSPCHAR_VALUE[])(results[1]));
            // Two BAPIRET2 tables come back, PT_ERP_RETURN at slot 0 and PT_RETURN at slot 2. They
            // are kept apart, so a caller looking for error messages has to read both.
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PT_UNTRACK = ((ZMCT_FILLUNTRACK[])(results[3]));
            // PT_USAGE_ITEMS at slot 4 and PT_USAGE_ITEM_CONTAINER at slot 5 arrive as two
            // separate tables, each replacing the caller's array on its own.
            PT_USAGE_ITEMS = ((ZMCT_S_GM_ITEM_SOAP[])(results[4]));
            // PT_USAGE_ITEM_CONTAINER is the last slot read; anything the reply array holds beyond
            // index 5 is not looked at.
            PT_USAGE_ITEM_CONTAINER = ((ZMCT_S_GM_ITEM_CONTAINER[])(results[5]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_BATCHLABEL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_BATCHLABEL.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_BATCHLABEL([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the container id and session id with the current PT_RETURN rows. That table is
            // the only value that comes back.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_BATCHLABEL", new object[] {
                        PI_CONTAINERID,
                        PI_SESSIONID,
                        PT_RETURN});
            // Slot 0 holds the returned messages, since the method is void and has one ref table.
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_CALIBR", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_CALIBR.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_CALIBR([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SERIALNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the serial number, the session id and the two ref tables.
            // PT_CONT_IDENTIFICATION can carry rows to the server and comes back replaced.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_CALIBR", new object[] {
                        PI_SERIALNUMBER,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // Slot 0 and then slot 1, following the two ref parameters of this void method.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            // The message table comes second here because it follows PT_CONT_IDENTIFICATION in the
            // signature.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_TOLLMA", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_TOLLMA.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_COMPLETE_TOLLMA([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PO_DATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PO_NUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_REF_DOC_NO, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PO_ITEM_CONTAINER[] PT_PO_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PO_ITEM_MASSPROD_QUAN[] PT_PO_ITEM_MASSPROD_QUAN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Four string inputs and six ref tables go out in signature order. PI_PO_DATE is
            // passed as a string, and this wrapper neither formats nor checks it, so the caller
            // must supply a form the server accepts.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_TOLLMA", new object[] {
                        PI_PO_DATE,
                        PI_PO_NUMBER,
                        PI_REF_DOC_NO,
                        PI_SESSIONID,
                        PT_CONCONTENT_BC,
                        PT_CONTAINER_RETURN,
                        PT_ICEBINDATA,
                        PT_PO_ITEM_CONTAINER,
                        PT_PO_ITEM_MASSPROD_QUAN,
                        PT_RETURN});
            // The method is void, so slots 0 to 5 follow the ref parameters: PT_CONCONTENT_BC,
            // PT_CONTAINER_RETURN, PT_ICEBINDATA, PT_PO_ITEM_CONTAINER, PT_PO_ITEM_MASSPROD_QUAN
            // and PT_RETURN.
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            // Messages arrive in two tables here, PT_CONTAINER_RETURN at slot 1 and PT_RETURN at
            // slot 5. A caller checking results has to read both.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[1]));
            // PT_ICEBINDATA at slot 2 uses the same ZMCT_ICEBINDATA type that
            // Z_MCT_SOAP_GET_CONTAINERS and Z_MCT_SOAP_SET_CONTAINERS carry.
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[2]));
            // The two purchase-order item tables sit at slots 3 and 4, side by side, in the order
            // the signature declares them.
            PT_PO_ITEM_CONTAINER = ((ZMCT_S_PO_ITEM_CONTAINER[])(results[3]));
            PT_PO_ITEM_MASSPROD_QUAN = ((ZMCT_S_PO_ITEM_MASSPROD_QUAN[])(results[4]));
            // PT_RETURN comes last only because it is the last ref parameter in the signature. In
            // other calls, such as Z_MCT_SOAP_GET_CONFIG, it sits in the middle.
            PT_RETURN = ((BAPIRET2[])(results[5]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_COMPLETE_UNLOADING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_COMPLETE_UNLOADING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_LOGNUMBER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_COMPLETE_UNLOADING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_UNLOAD_DOC[] PT_DOC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_UNLOAD_ITEM[] PT_ITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_UNLOAD_ITEM_CONTAINER[] PT_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_UNLOAD_UNTRACK[] PT_MASSPRODUCT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the session id and five ref tables, with no string input besides the id, so
            // all other request data travels in PT_DOC, PT_ITEM, PT_ITEM_CONTAINER and
            // PT_MASSPRODUCT.
            object[] results = this.Invoke("Z_MCT_SOAP_COMPLETE_UNLOADING", new object[] {
                        PI_SESSIONID,
                        PT_DOC,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_MASSPRODUCT,
                        PT_RETURN});
            // PE_LOGNUMBER is returned, so it holds slot 0 and the ref tables shift up by one:
            // PT_DOC is slot 1 and PT_RETURN slot 5. Reading PT_DOC from slot 0, as in a void
            // call, would try to cast the log number string to ZMCT_UNLOAD_DOC[] and throw.
            PT_DOC = ((ZMCT_UNLOAD_DOC[])(results[1]));
            // PT_ITEM at slot 2 and PT_ITEM_CONTAINER at slot 3 follow PT_DOC in signature order.
            PT_ITEM = ((ZMCT_S_UNLOAD_ITEM[])(results[2]));
            PT_ITEM_CONTAINER = ((ZMCT_S_UNLOAD_ITEM_CONTAINER[])(results[3]));
            // The cast follows the declared parameter type, ZMCT_S_UNLOAD_UNTRACK[], whatever the
            // parameter is called.
            PT_MASSPRODUCT = ((ZMCT_S_UNLOAD_UNTRACK[])(results[4]));
            PT_RETURN = ((BAPIRET2[])(results[5]));
            // Every ref table is written back before the return, so the caller's variables are
            // already updated when it receives the log number.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_CORRECT_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_CORRECT_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_CORRECT_CONTAINERS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NO_DEAGGREGATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_NO_DEAGGREGATION, the session id and three ref tables in signature order.
            // The flag is a plain string whose values this wrapper does not check.
            object[] results = this.Invoke("Z_MCT_SOAP_CORRECT_CONTAINERS", new object[] {
                        PI_NO_DEAGGREGATION,
                        PI_SESSIONID,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // The method is void, so slots 0 to 2 hold PT_CONTAINDATA, PT_CONT_IDENTIFICATION and
            // PT_RETURN, in that order.
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[0]));
            // PT_CONT_IDENTIFICATION replaces the caller's array, so rows the caller sent are only
            // available afterwards if it kept another reference to them.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_END_SESSION", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_END_SESSION.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_END_SESSION([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID) {
            // Sends only the session id and reads nothing from the reply. The id is not stored
            // here, and every wrapper takes it as an argument, so nothing in this class stops a
            // caller from passing an ended id to another call. Keeping track of that lies with the
            // caller.
            object[] results = this.Invoke("Z_MCT_SOAP_END_SESSION", new object[] {
                        PI_SESSIONID});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_ANALYSIS_VALUES", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_ANALYSIS_VALUES.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_ERRORS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_ANALYSIS_VALUES([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BATCHNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_INSPCHAR_VALUE[] PT_INSPCHAR_VALUE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_FLOW_RATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_PARENT_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_PARENT_BARCODE2) {
            // Four string inputs and the two ref tables go out. PE_FLOW_RATE and the two parent
            // barcodes are out parameters and are not sent.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_ANALYSIS_VALUES", new object[] {
                        PI_BARCODE,
                        PI_BATCHNUMBER,
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_INSPCHAR_VALUE,
                        PT_RETURN});
            // PE_ERRORS is returned, so it holds slot 0 and the ref tables follow at slots 1 and
            // 2.
            PT_INSPCHAR_VALUE = ((ZMCT_S_INSPCHAR_VALUE[])(results[1]));
            // PT_RETURN carries BAPIRET2 rows, separate from the PE_ERRORS string returned at slot
            // 0, so feedback arrives through two channels.
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // The out strings come after the ref tables because they follow them in the signature.
            // Slots 3, 4 and 5 hold PE_FLOW_RATE, PE_PARENT_BARCODE and PE_PARENT_BARCODE2, all as
            // strings with no parsing here.
            PE_FLOW_RATE = ((string)(results[3]));
            PE_PARENT_BARCODE = ((string)(results[4]));
            // PE_PARENT_BARCODE2 is read from slot 5, the last value this call takes from the
            // reply.
            PE_PARENT_BARCODE2 = ((string)(results[5]));
            // The returned string is the PE_ERRORS element named in the return attribute, not a
            // status like that of the check calls.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_AUTO_BATCH", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_AUTO_BATCH.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_BATCH", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_AUTO_BATCH([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PRODUCT_CATEGORY, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PRODUCT_GROUP, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PRODUCT_SEGMENT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Eight string inputs and PT_RETURN go out in signature order. With this many strings
            // in a row, a swapped argument still compiles, so callers have to follow the signature
            // order exactly.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_AUTO_BATCH", new object[] {
                        PI_BUDAT,
                        PI_FILLSTATION,
                        PI_MATNR,
                        PI_PRODUCT_CATEGORY,
                        PI_PRODUCT_GROUP,
                        PI_PRODUCT_SEGMENT,
                        PI_SESSIONID,
                        PI_WERKS,
                        PT_RETURN});
            // PE_BATCH at slot 0 puts PT_RETURN in slot 1.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // Returns PE_BATCH as received; a null passes through the string cast.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_AVAILABLE_BATCH", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_AVAILABLE_BATCH.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_AVAILABLE_BATCH([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MAT_BATCH[] PT_MAT_BATCH, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_MATNR and the session id with the two ref tables. PT_MAT_BATCH is sent as
            // it stands, so any rows the caller leaves in it go to the server too.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_AVAILABLE_BATCH", new object[] {
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_MAT_BATCH,
                        PT_RETURN});
            // The method is void, so PT_MAT_BATCH is slot 0 and PT_RETURN slot 1.
            PT_MAT_BATCH = ((ZMCT_S_MAT_BATCH[])(results[0]));
            // The message rows replace the caller's PT_RETURN, and this method does not inspect
            // them.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_BATCH_CONTAINER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_BATCH_CONTAINER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CONTROL_ANALYSIS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_BATCH_CONTAINER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_DATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_FILLSTATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_PACKAGING_RELEASE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_QUALITY_MANAGEMENT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_USER) {
            // Sends the container id, the session id and two ref tables. The six out strings, from
            // PE_DATE to PE_USER, are not part of the request.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_BATCH_CONTAINER", new object[] {
                        PI_CONTAINERID,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // PE_CONTROL_ANALYSIS is returned and takes slot 0, so PT_CONT_IDENTIFICATION is slot
            // 1 and PT_RETURN slot 2.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // The six out strings fill slots 3 to 8 in signature order: PE_DATE, PE_FILLSTATION,
            // PE_MATNR, PE_PACKAGING_RELEASE, PE_QUALITY_MANAGEMENT and PE_USER. PE_DATE arrives
            // as a string and is not parsed here.
            PE_DATE = ((string)(results[3]));
            PE_FILLSTATION = ((string)(results[4]));
            PE_MATNR = ((string)(results[5]));
            // PE_PACKAGING_RELEASE at slot 6 and PE_QUALITY_MANAGEMENT at slot 7 are plain
            // strings; this method gives them no meaning.
            PE_PACKAGING_RELEASE = ((string)(results[6]));
            PE_QUALITY_MANAGEMENT = ((string)(results[7]));
            PE_USER = ((string)(results[8]));
            // Every out parameter has been set above, as C# requires before the method can return.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_BATCH_UNTRACKED", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_BATCH_UNTRACKED.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_BATCH_UNTRACKED([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_FILLUNTRACK[] PT_FILLUNTRACK, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_MATNR, the session id and the two ref tables in signature order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_BATCH_UNTRACKED", new object[] {
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_FILLUNTRACK,
                        PT_RETURN});
            // The method is void with two ref tables: PT_FILLUNTRACK in slot 0 and PT_RETURN in
            // slot 1.
            PT_FILLUNTRACK = ((ZMCT_FILLUNTRACK[])(results[0]));
            // PT_FILLUNTRACK uses the same ZMCT_FILLUNTRACK type that Z_MCT_SOAP_COMPLETE_ANALYSIS
            // takes as PT_UNTRACK, so rows read here fit that call.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CC_STORLOC", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CC_STORLOC.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_LGORT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_CC_STORLOC([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS_RECEIVING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS_SENDING, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Five string inputs and PT_RETURN go out. PI_WERKS_RECEIVING comes before
            // PI_WERKS_SENDING in the signature, and since both are strings, passing them the
            // other way round goes unnoticed by the compiler.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CC_STORLOC", new object[] {
                        PI_KUNNR,
                        PI_MATNR,
                        PI_SESSIONID,
                        PI_WERKS_RECEIVING,
                        PI_WERKS_SENDING,
                        PT_RETURN});
            // PE_LGORT is returned at slot 0, moving PT_RETURN to slot 1.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // The returned PE_LGORT string is passed on as is.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CONFIG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CONFIG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CONFIG([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_AUTOSERVICE[] PT_AUTOSERVICE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_COMP_IDENTIFICATION[] PT_COMP_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_GASCODE[] PT_GASCODE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_LIST_CONFIG[] PT_LIST_CONFIG, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_MANUFACODE[] PT_MANUFACODE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MDM_SCREENCONFIG[] PT_MDM_SCREENCONFIG, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_POROUS_MASS[] PT_POROUS_MASS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_TEST_CONFIG[] PT_TEST_CONFIG, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] PT_TEXT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTONCYL[] PT_TEXTONCYL) {
            // Sends the session id and eleven ref tables in signature order. The tables go out
            // with whatever rows they hold, and a null one is omitted from the request, as the
            // XmlArray attributes are not nullable.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CONFIG", new object[] {
                        PI_SESSIONID,
                        PT_AUTOSERVICE,
                        PT_COMP_IDENTIFICATION,
                        PT_GASCODE,
                        PT_LIST_CONFIG,
                        PT_MANUFACODE,
                        PT_MDM_SCREENCONFIG,
                        PT_POROUS_MASS,
                        PT_RETURN,
                        PT_TEST_CONFIG,
                        PT_TEXT,
                        PT_TEXTONCYL});
            // The method is void, so the eleven tables fill slots 0 to 10 in signature order.
            // Adding a table to the signature means renumbering every slot after the point where
            // it goes in.
            PT_AUTOSERVICE = ((ZMCT_AUTOSERVICE[])(results[0]));
            // PT_COMP_IDENTIFICATION at slot 1 follows PT_AUTOSERVICE at slot 0, matching their
            // order in the parameter list.
            PT_COMP_IDENTIFICATION = ((ZMCT_S_COMP_IDENTIFICATION[])(results[1]));
            PT_GASCODE = ((ZMCT_GASCODE[])(results[2]));
            PT_LIST_CONFIG = ((ZMCT_LIST_CONFIG[])(results[3]));
            PT_MANUFACODE = ((ZMCT_MANUFACODE[])(results[4]));
            PT_MDM_SCREENCONFIG = ((ZMCT_S_MDM_SCREENCONFIG[])(results[5]));
            PT_POROUS_MASS = ((ZMCT_POROUS_MASS[])(results[6]));
            // PT_RETURN sits at slot 7, between PT_POROUS_MASS and PT_TEST_CONFIG, because that is
            // its place in the signature, not the last slot.
            PT_RETURN = ((BAPIRET2[])(results[7]));
            PT_TEST_CONFIG = ((ZMCT_TEST_CONFIG[])(results[8]));
            PT_TEXT = ((ZMCT_S_SOAP_BUKRS_SPEC_TEXT[])(results[9]));
            // PT_TEXTONCYL, slot 10, is the last table read.
            PT_TEXTONCYL = ((ZMCT_S_TEXTONCYL[])(results[10]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CONTAINERID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_CONTAINERS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_AGGREGATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LANGUAGE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LAST_MOVEMENT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_MSG_SOAP[] PT_MESSAGE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_MOVEMENT[] PT_MOVEMENT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_PALLETDATA[] PT_PALLETDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends four string inputs, PI_AGGREGATION, PI_LANGUAGE, PI_LAST_MOVEMENT and
            // PI_SESSIONID, with eleven ref tables. The tables go out with their current rows and
            // come back replaced.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CONTAINERS", new object[] {
                        PI_AGGREGATION,
                        PI_LANGUAGE,
                        PI_LAST_MOVEMENT,
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CHECKRESULT,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_CYLINDDATA,
                        PT_ICEBINDATA,
                        PT_MESSAGE,
                        PT_MOVEMENT,
                        PT_PALLETDATA,
                        PT_RETURN});
            // PE_CONTAINERID is returned and holds slot 0, so each table sits one place above its
            // position among the ref parameters: PT_BUNDLEDATA, the first, is slot 1, and
            // PT_RETURN, the eleventh, is slot 11.
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[1]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[2]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[3]));
            // PT_CONTAINDATA at slot 4 uses the ZMCT_CONTAINDATA type that
            // Z_MCT_SOAP_SET_CONTAINERS sends back at its slot 2, so the same rows can round-trip.
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[4]));
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[5]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[6]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[7]));
            // PT_MESSAGE at slot 8 holds ZMCT_S_CONT_MSG_SOAP rows, the type
            // Z_MCT_SOAP_GET_CONTAINER_MSG returns at its slot 0.
            PT_MESSAGE = ((ZMCT_S_CONT_MSG_SOAP[])(results[8]));
            PT_MOVEMENT = ((ZMCT_MOVEMENT[])(results[9]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[10]));
            PT_RETURN = ((BAPIRET2[])(results[11]));
            // The container id is returned only after all eleven tables have been written back.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CONTAINER_MSG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CONTAINER_MSG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CONTAINER_MSG([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_MSG_SOAP[] PT_MESSAGE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the session id with the current rows of PT_MESSAGE and PT_RETURN, the only
            // inputs this call has.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CONTAINER_MSG", new object[] {
                        PI_SESSIONID,
                        PT_MESSAGE,
                        PT_RETURN});
            // The method is void, so PT_MESSAGE is slot 0 and PT_RETURN slot 1.
            PT_MESSAGE = ((ZMCT_S_CONT_MSG_SOAP[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_COSTCENTER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_COSTCENTER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_COSTCENTER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KOSTL, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_COSTCENTER[] PT_COSTCENTER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_KOSTL, the session id and the two ref tables in signature order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_COSTCENTER", new object[] {
                        PI_KOSTL,
                        PI_SESSIONID,
                        PT_COSTCENTER,
                        PT_RETURN});
            // PT_COSTCENTER is in slot 0 and PT_RETURN in slot 1, since the method is void.
            PT_COSTCENTER = ((ZMCT_S_COSTCENTER[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CSERVICE_QTY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CSERVICE_QTY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CSERVICE_QTY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BY_PLANT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CSERVICE_ITEM_CONTAINER[] PT_CSERVICE_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_MASSPROD_QUAN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_BY_PLANT, the session id and four ref tables. PI_BY_PLANT is a string flag
            // that this code passes through without checking.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CSERVICE_QTY", new object[] {
                        PI_BY_PLANT,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_CSERVICE_ITEM_CONTAINER,
                        PT_MASSPROD_QUAN,
                        PT_RETURN});
            // The method is void, so slots 0 to 3 follow the ref parameters:
            // PT_CONT_IDENTIFICATION, PT_CSERVICE_ITEM_CONTAINER, PT_MASSPROD_QUAN and PT_RETURN.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_CSERVICE_ITEM_CONTAINER = ((ZMCT_S_CSERVICE_ITEM_CONTAINER[])(results[1]));
            // PT_MASSPROD_QUAN uses ZMCT_S_MATNR_MASSPROD_QUAN, the type Z_MCT_SOAP_GET_SHIPMENT
            // returns as PT_SHIPMENT_MASSPROD.
            PT_MASSPROD_QUAN = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CURRENT_STOCK", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CURRENT_STOCK.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_QUANTITY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Z_MCT_SOAP_GET_CURRENT_STOCK([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CHARG, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_UNIT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Six string inputs, including PI_UNIT, and PT_RETURN go out. The quantity comes back
            // as a decimal rather than text, the only decimal result among these calls.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CURRENT_STOCK", new object[] {
                        PI_CHARG,
                        PI_LGORT,
                        PI_MATNR,
                        PI_SESSIONID,
                        PI_UNIT,
                        PI_WERKS,
                        PT_RETURN});
            // PE_QUANTITY is returned at slot 0, moving PT_RETURN to slot 1.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // The slot is unboxed to decimal, so it has to hold a boxed decimal; a null or a value
            // of another type makes the cast throw, unlike the string returns elsewhere where null
            // passes through.
            return ((decimal)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CUSTOMER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CUSTOMER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CUSTOMER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LFART, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SPART, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CUSTOMERDATA[] PT_CUSTOMERDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CUSTOMER_CONTACT[] PT_CUSTOMER_CONTACT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CUSTOMER_KDMAT[] PT_CUSTOMER_KDMAT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends four string inputs and four ref tables. The signature puts PI_SESSIONID third,
            // between PI_LFART and PI_SPART, so the session id is not always the last input.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CUSTOMER", new object[] {
                        PI_KUNNR,
                        PI_LFART,
                        PI_SESSIONID,
                        PI_SPART,
                        PT_CUSTOMERDATA,
                        PT_CUSTOMER_CONTACT,
                        PT_CUSTOMER_KDMAT,
                        PT_RETURN});
            // The method is void, so slots 0 to 3 hold PT_CUSTOMERDATA, PT_CUSTOMER_CONTACT,
            // PT_CUSTOMER_KDMAT and PT_RETURN.
            PT_CUSTOMERDATA = ((ZMCT_S_CUSTOMERDATA[])(results[0]));
            // PT_CUSTOMER_CONTACT is slot 1 here, while Z_MCT_SOAP_SEARCH_CUSTOMER returns the
            // same type at slot 0.
            PT_CUSTOMER_CONTACT = ((ZMCT_S_CUSTOMER_CONTACT[])(results[1]));
            PT_CUSTOMER_KDMAT = ((ZMCT_S_CUSTOMER_KDMAT[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CUSTOMER_TEXTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CUSTOMER_TEXTS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CUSTOMER_TEXTS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNAG, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SPART, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTID_DESCRIPTION[] PT_DESCRIPTION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTLINE[] PT_TEXTLINE) {
            // Takes both PI_KUNAG and PI_KUNNR, in that order ahead of the session id, plus
            // PI_SPART and three ref tables.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CUSTOMER_TEXTS", new object[] {
                        PI_KUNAG,
                        PI_KUNNR,
                        PI_SESSIONID,
                        PI_SPART,
                        PT_DESCRIPTION,
                        PT_RETURN,
                        PT_TEXTLINE});
            // The method is void, so PT_DESCRIPTION, PT_RETURN and PT_TEXTLINE fill slots 0, 1 and
            // 2.
            PT_DESCRIPTION = ((ZMCT_S_TEXTID_DESCRIPTION[])(results[0]));
            // PT_RETURN sits between the two text tables here, following the signature.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // PT_TEXTLINE uses ZMCT_S_TEXTLINE, the type the delivery and shipment reads return as
            // PT_HEADER_TEXT.
            PT_TEXTLINE = ((ZMCT_S_TEXTLINE[])(results[2]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_CYL_BY_MAN_DATA", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_CYL_BY_MAN_DATA.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_CYL_BY_MAN_DATA([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFACTURERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFCYLNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFDATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the three manufacturer fields and the session id, then four ref tables.
            // PI_MANUFDATE is a string and is passed on unformatted.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_CYL_BY_MAN_DATA", new object[] {
                        PI_MANUFACTURERID,
                        PI_MANUFCYLNUMBER,
                        PI_MANUFDATE,
                        PI_SESSIONID,
                        PT_CHECKRESULT,
                        PT_CONTAINDATA,
                        PT_CYLINDDATA,
                        PT_RETURN});
            // The method is void, so slots 0 to 3 follow PT_CHECKRESULT, PT_CONTAINDATA,
            // PT_CYLINDDATA and PT_RETURN.
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[0]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[1]));
            // PT_CYLINDDATA at slot 2 is the same ZMCT_CYLINDDATA type the container, delivery and
            // shipment reads fill.
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[2]));
            PT_RETURN = ((BAPIRET2[])(results[3]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_DELIVERY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_DELIVERY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_SHIPMENT_NUMBER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_DELIVERY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERYNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FOR_UNLOADING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KNOWN_CONTAINERS, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_BARCODES_SAVED_FOR_ORDER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERY[] PT_DELIVERYDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_CON_ID[] PT_DELIVERYITEM_CON_ID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_DELIVERY_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_PALLETDATA[] PT_PALLETDATA) {
            // Sends four string inputs and sixteen ref tables in signature order. PI_FOR_UNLOADING
            // and PI_KNOWN_CONTAINERS are string flags passed through unchecked. There is no
            // PT_RETURN parameter; messages come back in PT_CONTAINER_RETURN and
            // PT_DELIVERY_RETURN.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_DELIVERY", new object[] {
                        PI_DELIVERYNUMBER,
                        PI_FOR_UNLOADING,
                        PI_KNOWN_CONTAINERS,
                        PI_SESSIONID,
                        PT_BARCODES_SAVED_FOR_ORDER,
                        PT_BUNDLEDATA,
                        PT_CHECKRESULT,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONTAINER_RETURN,
                        PT_CYLINDDATA,
                        PT_DELIVERYDATA,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CON_ID,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_DELIVERY_RETURN,
                        PT_HEADER_TEXT,
                        PT_ICEBINDATA,
                        PT_OFFLINE_CONTAINER,
                        PT_PALLETDATA});
            // PE_SHIPMENT_NUMBER is returned at slot 0, so the sixteen tables run from slot 1 to
            // slot 16. Compare Z_MCT_SOAP_GET_SHIPMENT, which is void and has no
            // PT_BARCODES_SAVED_FOR_ORDER: there PT_BUNDLEDATA is slot 0, here it is slot 2.
            PT_BARCODES_SAVED_FOR_ORDER = ((ZMCT_S_CONT_IDENTIFICATION[])(results[1]));
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[2]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[3]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[4]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[5]));
            // PT_CONTAINER_RETURN, at slot 6, is the first of the two message tables of this call.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[6]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[7]));
            // PT_DELIVERYDATA at slot 8 is followed by the three delivery item tables at slots 9
            // to 11, in signature order.
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[8]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[9]));
            PT_DELIVERYITEM_CON_ID = ((ZMCT_S_DELIVERYITEM_CON_ID[])(results[10]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[11]));
            // PT_DELIVERY_RETURN, at slot 12, is the other message table; a caller checking
            // results reads it as well as PT_CONTAINER_RETURN.
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[12]));
            PT_HEADER_TEXT = ((ZMCT_S_TEXTLINE[])(results[13]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[14]));
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER_ALTER[])(results[15]));
            // PT_PALLETDATA at slot 16 is the last value read.
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[16]));
            // The shipment number is returned after every table has been written back.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRODUCTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRODUCTS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PRODUCTS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LANGUAGE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LAST_CHANGED, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR_FULL_EMPTY[] PT_FULL_EMPTY, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_LANGUAGES[] PT_LANGUAGES, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR[] PT_MATNR, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PRODUCT[] PT_PRODUCT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PRODUCTDESCRIPTION[] PT_PRODUCTDESCRIPTION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends four string inputs, among them PI_LAST_CHANGED, and six ref tables in
            // signature order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRODUCTS", new object[] {
                        PI_COMPANYCODE,
                        PI_LANGUAGE,
                        PI_LAST_CHANGED,
                        PI_SESSIONID,
                        PT_FULL_EMPTY,
                        PT_LANGUAGES,
                        PT_MATNR,
                        PT_PRODUCT,
                        PT_PRODUCTDESCRIPTION,
                        PT_RETURN});
            // The method is void, so slots 0 to 5 hold PT_FULL_EMPTY, PT_LANGUAGES, PT_MATNR,
            // PT_PRODUCT, PT_PRODUCTDESCRIPTION and PT_RETURN.
            PT_FULL_EMPTY = ((ZMCT_S_MATNR_FULL_EMPTY[])(results[0]));
            PT_LANGUAGES = ((ZMCT_S_LANGUAGES[])(results[1]));
            // PT_MATNR uses ZMCT_S_MATNR, the type Z_MCT_SOAP_ASSIGN_SERVICES takes as its
            // PT_MATNR table.
            PT_MATNR = ((ZMCT_S_MATNR[])(results[2]));
            PT_PRODUCT = ((ZMCT_S_PRODUCT[])(results[3]));
            PT_PRODUCTDESCRIPTION = ((ZMCT_S_PRODUCTDESCRIPTION[])(results[4]));
            PT_RETURN = ((BAPIRET2[])(results[5]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRODUCT_GROUPS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRODUCT_GROUPS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PRODUCT_GROUPS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PRODUCT_GROUP[] PT_PRODUCT_GROUP, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_COMPANYCODE, the session id and two ref tables.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRODUCT_GROUPS", new object[] {
                        PI_COMPANYCODE,
                        PI_SESSIONID,
                        PT_PRODUCT_GROUP,
                        PT_RETURN});
            // PT_PRODUCT_GROUP is in slot 0 and PT_RETURN in slot 1.
            PT_PRODUCT_GROUP = ((ZMCT_S_PRODUCT_GROUP[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRODUCT_UNITS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PRODUCT_UNITS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_PRODUCT_UNITS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_UNIT[] PT_UNIT) {
            // Sends PI_MATNR and the session id, then PT_RETURN before PT_UNIT, as the signature
            // lists them in that order.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRODUCT_UNITS", new object[] {
                        PI_MATNR,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_UNIT});
            // Here PT_RETURN is slot 0 and the data table PT_UNIT slot 1, the reverse of calls
            // such as Z_MCT_SOAP_GET_PRODUCT_GROUPS. Copying a neighbour's slot pattern would swap
            // them and make the casts throw.
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_UNIT = ((ZMCT_S_UNIT[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PURCHASE_ORDER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_PURCHASE_ORDER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_PO_HEADER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ZMCT_S_PO_HEADER Z_MCT_SOAP_GET_PURCHASE_ORDER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PO_NUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_PO_ITEM[] PT_PO_ITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the order number and session id with PT_PO_ITEM and PT_RETURN.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PURCHASE_ORDER", new object[] {
                        PI_PO_NUMBER,
                        PI_SESSIONID,
                        PT_PO_ITEM,
                        PT_RETURN});
            // The returned PE_PO_HEADER holds slot 0, so PT_PO_ITEM is slot 1 and PT_RETURN slot
            // 2.
            PT_PO_ITEM = ((ZMCT_S_PO_ITEM[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // Unlike the other value-returning calls, the result is a ZMCT_S_PO_HEADER structure
            // rather than a string or decimal, and the cast requires slot 0 to hold that type.
            return ((ZMCT_S_PO_HEADER)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_RETURN_EXT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_RETURN_EXT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_RETURN_EXT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_RETURN_EXT[] PT_RETURN_EXT) {
            // Sends PI_BARCODE and the session id, then PT_RETURN before PT_RETURN_EXT, following
            // the signature.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_RETURN_EXT", new object[] {
                        PI_BARCODE,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_RETURN_EXT});
            // The method is void, so PT_RETURN is slot 0 and PT_RETURN_EXT slot 1.
            PT_RETURN = ((BAPIRET2[])(results[0]));
            // PT_RETURN_EXT is a ZMCT_RETURN_EXT table, a separate type from the BAPIRET2 rows
            // read just before it.
            PT_RETURN_EXT = ((ZMCT_RETURN_EXT[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_SHIPMENT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_SHIPMENT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_GET_SHIPMENT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FOR_UNLOADING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KNOWN_CONTAINERS, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENT_NUMBER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_CONTAINER_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERY[] PT_DELIVERYDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_CON_ID[] PT_DELIVERYITEM_CON_ID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_DELIVERY_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_PALLETDATA[] PT_PALLETDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_SHIPMENT[] PT_SHIPMENTDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONTAINERID_RFC[] PT_SHIPMENT_CONTAINERID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_SHIPMENT_RETURN) {
            // Sends four string inputs and nineteen ref tables, the most of any call here, all in
            // signature order. The request array is typed object[], so the compiler does not catch
            // a misplaced entry; the list has to be kept aligned with the signature by hand.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_SHIPMENT", new object[] {
                        PI_FOR_UNLOADING,
                        PI_KNOWN_CONTAINERS,
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PT_BUNDLEDATA,
                        PT_CHECKRESULT,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONTAINER_RETURN,
                        PT_CYLINDDATA,
                        PT_DELIVERYDATA,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CON_ID,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_DELIVERY_RETURN,
                        PT_HEADER_TEXT,
                        PT_ICEBINDATA,
                        PT_OFFLINE_CONTAINER,
                        PT_PALLETDATA,
                        PT_SHIPMENTDATA,
                        PT_SHIPMENT_CONTAINERID,
                        PT_SHIPMENT_MASSPROD,
                        PT_SHIPMENT_RETURN});
            // The method is void, so the nineteen tables fill slots 0 to 18 in signature order,
            // starting with PT_BUNDLEDATA.
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[1]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[2]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[3]));
            // PT_CONTAINER_RETURN, at slot 4, is the first of three message tables this call
            // returns.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[4]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[5]));
            // PT_DELIVERYDATA at slot 6 uses the ZMCT_S_DELIVERY type that Z_MCT_SOAP_LOCK4PICKING
            // takes at its slot 0.
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[6]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[7]));
            PT_DELIVERYITEM_CON_ID = ((ZMCT_S_DELIVERYITEM_CON_ID[])(results[8]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[9]));
            // PT_DELIVERY_RETURN, at slot 10, is the second message table.
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[10]));
            PT_HEADER_TEXT = ((ZMCT_S_TEXTLINE[])(results[11]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[12]));
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER_ALTER[])(results[13]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[14]));
            // Slots 15 to 18 hold the shipment tables that Z_MCT_SOAP_GET_DELIVERY lacks:
            // PT_SHIPMENTDATA, PT_SHIPMENT_CONTAINERID, PT_SHIPMENT_MASSPROD and
            // PT_SHIPMENT_RETURN.
            PT_SHIPMENTDATA = ((ZMCT_S_SHIPMENT[])(results[15]));
            PT_SHIPMENT_CONTAINERID = ((ZMCT_S_CONTAINERID_RFC[])(results[16]));
            PT_SHIPMENT_MASSPROD = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[17]));
            // PT_SHIPMENT_RETURN, at slot 18, is the third message table; this call has no
            // PT_RETURN.
            PT_SHIPMENT_RETURN = ((BAPIRET2[])(results[18]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_LOCK4PICKING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_LOCK4PICKING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_LOCK4PICKING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENT_NUMBER, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_DELIVERY[] PT_DELIVERYDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends the session id and the shipment number with PT_DELIVERYDATA and PT_RETURN.
            object[] results = this.Invoke("Z_MCT_SOAP_LOCK4PICKING", new object[] {
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PT_DELIVERYDATA,
                        PT_RETURN});
            // The method is void, so PT_DELIVERYDATA is slot 0 and PT_RETURN slot 1.
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[0]));
            // The message rows replace the caller's PT_RETURN unread, so the caller has to inspect
            // them to judge the outcome.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_MAP_CONTAINER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_MAP_CONTAINER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CONTAINERID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_MAP_CONTAINER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE_EXISTING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID_EXISTING, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_BARCODE, the existing barcode, the existing container id and the session
            // id, then PT_RETURN. All four inputs are strings in signature order.
            object[] results = this.Invoke("Z_MCT_SOAP_MAP_CONTAINER", new object[] {
                        PI_BARCODE,
                        PI_BARCODE_EXISTING,
                        PI_CONTAINERID_EXISTING,
                        PI_SESSIONID,
                        PT_RETURN});
            // PE_CONTAINERID is returned at slot 0, moving PT_RETURN to slot 1.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // Returns the PE_CONTAINERID string as received.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_MAP_HISTORY", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_MAP_HISTORY.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_MAP_HISTORY([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_TEMP_BARCODE, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_CONTAINERID, the session id and PI_TEMP_BARCODE, in that order, with
            // PT_RETURN. The session id sits between the two other inputs.
            object[] results = this.Invoke("Z_MCT_SOAP_MAP_HISTORY", new object[] {
                        PI_CONTAINERID,
                        PI_SESSIONID,
                        PI_TEMP_BARCODE,
                        PT_RETURN});
            // PT_RETURN is the only value read, from slot 0.
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SEARCH_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SEARCH_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SEARCH_CONTAINERS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERNUMB, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_ID_TYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MANUFCYLNUMBER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_SEARCH_RESULT[] PT_SEARCH_RESULT) {
            // Sends four string inputs, PI_CONTAINERNUMB, PI_ID_TYPE, PI_MANUFCYLNUMBER and the
            // session id, then PT_RETURN before PT_SEARCH_RESULT.
            object[] results = this.Invoke("Z_MCT_SOAP_SEARCH_CONTAINERS", new object[] {
                        PI_CONTAINERNUMB,
                        PI_ID_TYPE,
                        PI_MANUFCYLNUMBER,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_SEARCH_RESULT});
            // The method is void, so PT_RETURN is slot 0 and PT_SEARCH_RESULT slot 1, following
            // the signature.
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_SEARCH_RESULT = ((ZMCT_S_SEARCH_RESULT[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SEARCH_CUSTOMER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SEARCH_CUSTOMER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SEARCH_CUSTOMER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATCHCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PARVW, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CUSTOMER_CONTACT[] PT_CUSTOMER_CONTACT, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_MATCHCODE, PI_PARVW and the session id with two ref tables.
            object[] results = this.Invoke("Z_MCT_SOAP_SEARCH_CUSTOMER", new object[] {
                        PI_MATCHCODE,
                        PI_PARVW,
                        PI_SESSIONID,
                        PT_CUSTOMER_CONTACT,
                        PT_RETURN});
            // PT_CUSTOMER_CONTACT is in slot 0 and PT_RETURN in slot 1.
            PT_CUSTOMER_CONTACT = ((ZMCT_S_CUSTOMER_CONTACT[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_CONTAINERS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_PALLETDATA[] PT_PALLETDATA, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends only the session id as a plain input. All container data goes out in the seven
            // data tables, with PT_RETURN last, so the rows the caller puts into these arrays are
            // what the request carries.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_CONTAINERS", new object[] {
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_CYLINDDATA,
                        PT_ICEBINDATA,
                        PT_PALLETDATA,
                        PT_RETURN});
            // The method is void, so slots 0 to 7 hold PT_BUNDLEDATA, PT_CONCONTENT_BC,
            // PT_CONTAINDATA, PT_CONT_IDENTIFICATION, PT_CYLINDDATA, PT_ICEBINDATA, PT_PALLETDATA
            // and PT_RETURN. The arrays the caller sent are replaced by the ones from the reply,
            // so a caller that needs its own rows afterwards has to keep a separate reference to
            // them.
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[1]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[2]));
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[3]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[4]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[5]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[6]));
            // PT_RETURN at slot 7 is the last value read, and the method does not look into it.
            PT_RETURN = ((BAPIRET2[])(results[7]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_CONTAINER_MSG", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_CONTAINER_MSG.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_MSGNO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_SET_CONTAINER_MSG([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELETE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_EXPIRY_DATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MSGNO, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MSGTEXT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MSGTYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends seven string inputs, PI_CONTAINERID, PI_DELETE, PI_EXPIRY_DATE, PI_MSGNO,
            // PI_MSGTEXT, PI_MSGTYPE and PI_SESSIONID, then PT_RETURN. PI_DELETE and
            // PI_EXPIRY_DATE are passed as strings with no checking in this wrapper.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_CONTAINER_MSG", new object[] {
                        PI_CONTAINERID,
                        PI_DELETE,
                        PI_EXPIRY_DATE,
                        PI_MSGNO,
                        PI_MSGTEXT,
                        PI_MSGTYPE,
                        PI_SESSIONID,
                        PT_RETURN});
            // PE_MSGNO is returned at slot 0, so PT_RETURN moves to slot 1.
            PT_RETURN = ((BAPIRET2[])(results[1]));
            // The returned PE_MSGNO is read from the reply, not echoed from the PI_MSGNO argument,
            // so the two can differ.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_CSERVICE_HIST", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_CSERVICE_HIST.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_CSERVICE_HIST([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BY_PLANT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CLEARING_DOC, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CLEARING_DOC_TYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BAPIRET2[] PT_RETURN) {
            // Sends PI_BY_PLANT, the two clearing document fields and the session id, then
            // PT_CONT_IDENTIFICATION and PT_RETURN.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_CSERVICE_HIST", new object[] {
                        PI_BY_PLANT,
                        PI_CLEARING_DOC,
                        PI_CLEARING_DOC_TYPE,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // The method is void, so PT_CONT_IDENTIFICATION is slot 0 and PT_RETURN slot 1, in
            // signature order.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }
    }
}
