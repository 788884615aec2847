/*
 * Calls remote functions in the "urn:sap-com:document:sap:rfc:functions" namespace over SOAP. Each
 * operation comes as a synchronous method and as a Begin/End pair, except Z_MCT_SOAP_SET_SHIPMENT,
 * which has only its Begin/End pair here. A synchronous method packs its arguments into an object
 * array in declared parameter order, passes that array to the inherited Invoke under the operation
 * name, and copies the response slots back into its ref tables. A Begin method sends the same
 * array through BeginInvoke. The matching End method takes that call's IAsyncResult and unpacks
 * the slots with the same indices into out parameters. Most operations carry a PI_SESSIONID
 * string, and both session-start variants return a string read from the PE_SESSIONID element.
 */
namespace Vallalor.Babel.SapWas {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    public partial class RfcService : Vallalor.Babel.Session.Http.SapHttpClientProtocol
    {

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_SHIPMENT(string PI_ACTIONID, string PI_ENDPLANT, string PI_SESSIONID, string PI_UPDATE_R3, ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, BAPIRET2[] PT_CONTAINER_RETURN, ZMCT_S_DELIVERY[] PT_DELIVERYDATA, ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, BAPIRET2[] PT_DELIVERY_RETURN, ZMCT_S_SHIPMENT[] PT_SHIPMENT, ZMCT_S_SHIPMENT_CONTAINER[] PT_SHIPMENT_CONTAINER, ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, BAPIRET2[] PT_SHIPMENT_RETURN, ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER_P2P, System.AsyncCallback callback, object asyncState) {
            // The name string picks the operation, and the untyped array is read in order as its
            // parameter list. Swapping two tables of the same type, such as the three BAPIRET2
            // arrays, would still compile but would send them under the wrong elements. Keep the
            // returned IAsyncResult, because EndZ_MCT_SOAP_SET_SHIPMENT needs it to collect the
            // response.
            return this.BeginInvoke("Z_MCT_SOAP_SET_SHIPMENT", new object[] {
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
                        PT_UNDELIVERED_CONTAINER_P2P}, callback, asyncState);
        }

        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_SHIPMENT(System.IAsyncResult asyncResult, out ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, out BAPIRET2[] PT_CONTAINER_RETURN, out ZMCT_S_DELIVERY[] PT_DELIVERYDATA, out ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, out ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, out ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, out BAPIRET2[] PT_DELIVERY_RETURN, out ZMCT_S_SHIPMENT[] PT_SHIPMENT, out ZMCT_S_SHIPMENT_CONTAINER[] PT_SHIPMENT_CONTAINER, out ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, out BAPIRET2[] PT_SHIPMENT_RETURN, out ZMCT_S_DELIVERYITEM_CONTAINER[] PT_UNDELIVERED_CONTAINER_P2P) {
            // EndInvoke waits for the call started by BeginZ_MCT_SOAP_SET_SHIPMENT to finish and
            // raises any failure of that call here, so the out parameters are only assigned after
            // a successful response.
            object[] results = this.EndInvoke(asyncResult);
            // Only the twelve array parameters come back, in their declared order, and there is no
            // return value. The four PI_ strings therefore take no slot, so results[0] is
            // PT_CONCONTENT_BC and results[11] is PT_UNDELIVERED_CONTAINER_P2P. A null slot yields
            // a null array, while a slot of another type throws InvalidCastException.
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[0]));
            // Three BAPIRET2 tables share one type at slots 1, 6 and 10, so only the index
            // separates the container, delivery and shipment messages. A wrong index here would
            // pass the cast silently.
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[1]));
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[2]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[3]));
            // Slot 4 and slot 11 both hold ZMCT_S_DELIVERYITEM_CONTAINER arrays, so these two
            // lines can be swapped without any cast error. Keep the indices aligned with the
            // parameter order used in BeginZ_MCT_SOAP_SET_SHIPMENT.
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[4]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[5]));
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[6]));
            PT_SHIPMENT = ((ZMCT_S_SHIPMENT[])(results[7]));
            PT_SHIPMENT_CONTAINER = ((ZMCT_S_SHIPMENT_CONTAINER[])(results[8]));
            PT_SHIPMENT_MASSPROD = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[9]));
            PT_SHIPMENT_RETURN = ((BAPIRET2[])(results[10]));
            PT_UNDELIVERED_CONTAINER_P2P = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[11]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_TESTING_DATE", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_TESTING_DATE.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_TESTING_DATE([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_NEXTIMPDATE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref BAPIRET2[] PT_RETURN) {
            // Invoke sends the four values in the method's parameter order. The ref tables go out
            // with their current contents, each entry written as an "item" element under an
            // element named after its parameter, as the XmlArrayItem attributes state.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_TESTING_DATE", new object[] {
                        PI_NEXTIMPDATE,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // The response holds only the two ref tables, so the strings PI_NEXTIMPDATE and
            // PI_SESSIONID take no slot: PT_CONT_IDENTIFICATION is results[0] and PT_RETURN is
            // results[1]. The caller's arrays are replaced by the ones read from the response, not
            // merged with them.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            // Whatever the caller passed in PT_RETURN is overwritten here, so messages from an
            // earlier call survive only if the caller kept its own reference.
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_TESTING_DATE(string PI_NEXTIMPDATE, string PI_SESSIONID, ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same argument array as the synchronous method, in the same order. The order matters
            // because the operation name alone tells the base class how to map these untyped
            // values.
            return this.BeginInvoke("Z_MCT_SOAP_SET_TESTING_DATE", new object[] {
                        PI_NEXTIMPDATE,
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN}, callback, asyncState);
        }

        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_TESTING_DATE(System.IAsyncResult asyncResult, out ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, out BAPIRET2[] PT_RETURN) {
            // The IAsyncResult must be the one returned by BeginZ_MCT_SOAP_SET_TESTING_DATE. Slots
            // are read with the same indices as the synchronous method, 0 for the container table
            // and 1 for the return table.
            object[] results = this.EndInvoke(asyncResult);
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_SET_USER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_SET_USER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_SET_USER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PASSWORD, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref BAPIRET2[] PT_RETURN) {
            // Three strings come before the one ref table, so results holds just that table after
            // the call.
            object[] results = this.Invoke("Z_MCT_SOAP_SET_USER", new object[] {
                        PI_PASSWORD,
                        PI_SESSIONID,
                        PI_USERID,
                        PT_RETURN});
            // PT_RETURN is the only ref parameter and the method returns void, so it sits at
            // results[0].
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_SET_USER(string PI_PASSWORD, string PI_SESSIONID, string PI_USERID, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Sends password, session id, user id and the return table in that order;
            // EndZ_MCT_SOAP_SET_USER completes the call.
            return this.BeginInvoke("Z_MCT_SOAP_SET_USER", new object[] {
                        PI_PASSWORD,
                        PI_SESSIONID,
                        PI_USERID,
                        PT_RETURN}, callback, asyncState);
        }

        /// <remarks/>
        public void EndZ_MCT_SOAP_SET_USER(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN) {
            // Waits for the call from BeginZ_MCT_SOAP_SET_USER to finish and raises its failure,
            // if any, before PT_RETURN is set.
            object[] results = this.EndInvoke(asyncResult);
            // As in the synchronous form, the single table is results[0].
            PT_RETURN = ((BAPIRET2[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_START_SESSION", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_START_SESSION.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_SESSIONID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_START_SESSION([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPONENT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PASSWORD, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESTART_FLAG, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERTYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_VERSION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_USER[] PT_USERDATA) {
            // Eleven values: eight input strings followed by three ref tables. The string return
            // value is taken from the PE_SESSIONID response element, as the return attribute above
            // names it.
            object[] results = this.Invoke("Z_MCT_SOAP_START_SESSION", new object[] {
                        PI_COMPANYCODE,
                        PI_COMPONENT,
                        PI_PASSWORD,
                        PI_RESTART_FLAG,
                        PI_USERID,
                        PI_USERTYPE,
                        PI_VERSION,
                        PI_WERKS,
                        PT_AUTHORISATION,
                        PT_RETURN,
                        PT_USERDATA});
            // Because this method has a return value, it fills results[0] and the ref tables move
            // up one slot. For example, PT_AUTHORISATION is results[1], PT_RETURN results[2] and
            // PT_USERDATA results[3], whereas in the void SET_TESTING_DATE the first table is
            // results[0].
            PT_AUTHORISATION = ((ZMCT_S_SOAP_USER_AUTH[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PT_USERDATA = ((ZMCT_S_USER[])(results[3]));
            // The return happens after all three tables are assigned, so a normal return leaves
            // every output set.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_START_SESSION(string PI_COMPANYCODE, string PI_COMPONENT, string PI_PASSWORD, string PI_RESTART_FLAG, string PI_USERID, string PI_USERTYPE, string PI_VERSION, string PI_WERKS, ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, BAPIRET2[] PT_RETURN, ZMCT_S_USER[] PT_USERDATA, System.AsyncCallback callback, object asyncState) {
            // Same eleven values in the same order as the synchronous call.
            // EndZ_MCT_SOAP_START_SESSION must receive the handle returned here.
            return this.BeginInvoke("Z_MCT_SOAP_START_SESSION", new object[] {
                        PI_COMPANYCODE,
                        PI_COMPONENT,
                        PI_PASSWORD,
                        PI_RESTART_FLAG,
                        PI_USERID,
                        PI_USERTYPE,
                        PI_VERSION,
                        PI_WERKS,
                        PT_AUTHORISATION,
                        PT_RETURN,
                        PT_USERDATA}, callback, asyncState);
        }

        /// <remarks/>
        public string EndZ_MCT_SOAP_START_SESSION(System.IAsyncResult asyncResult, out ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, out BAPIRET2[] PT_RETURN, out ZMCT_S_USER[] PT_USERDATA) {
            // Unpacks with the shifted layout of the synchronous form: the return string stays in
            // slot 0 and the three tables occupy slots 1 to 3.
            object[] results = this.EndInvoke(asyncResult);
            PT_AUTHORISATION = ((ZMCT_S_SOAP_USER_AUTH[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            PT_USERDATA = ((ZMCT_S_USER[])(results[3]));
            // The session id string is returned last, after the out tables are set.
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_START_SESSION_ALTER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_START_SESSION_ALTER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_SESSIONID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_START_SESSION_ALTER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPANYCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_COMPONENT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PASSWORD, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_RESTART_FLAG, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_USERTYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_VERSION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_WERKS, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_USER_ALTERNATIVE[] PT_USERDATA) {
            // Parameters and slot layout match Z_MCT_SOAP_START_SESSION. Only the operation name
            // and PT_USERDATA's element type, ZMCT_S_USER_ALTERNATIVE, differ.
            object[] results = this.Invoke("Z_MCT_SOAP_START_SESSION_ALTER", new object[] {
                        PI_COMPANYCODE,
                        PI_COMPONENT,
                        PI_PASSWORD,
                        PI_RESTART_FLAG,
                        PI_USERID,
                        PI_USERTYPE,
                        PI_VERSION,
                        PI_WERKS,
                        PT_AUTHORISATION,
                        PT_RETURN,
                        PT_USERDATA});
            // The return value again occupies results[0], so the ref tables start at index 1.
            PT_AUTHORISATION = ((ZMCT_S_SOAP_USER_AUTH[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // The response array is built from this method's declared parameter type. Casting to
            // ZMCT_S_USER instead of ZMCT_S_USER_ALTERNATIVE would throw InvalidCastException.
            PT_USERDATA = ((ZMCT_S_USER_ALTERNATIVE[])(results[3]));
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_START_SESSION_ALTER(string PI_COMPANYCODE, string PI_COMPONENT, string PI_PASSWORD, string PI_RESTART_FLAG, string PI_USERID, string PI_USERTYPE, string PI_VERSION, string PI_WERKS, ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, BAPIRET2[] PT_RETURN, ZMCT_S_USER_ALTERNATIVE[] PT_USERDATA, System.AsyncCallback callback, object asyncState) {
            // Sends the same eleven values as the synchronous ALTER call, so
            // EndZ_MCT_SOAP_START_SESSION_ALTER can unpack them with the same layout.
            return this.BeginInvoke("Z_MCT_SOAP_START_SESSION_ALTER", new object[] {
                        PI_COMPANYCODE,
                        PI_COMPONENT,
                        PI_PASSWORD,
                        PI_RESTART_FLAG,
                        PI_USERID,
                        PI_USERTYPE,
                        PI_VERSION,
                        PI_WERKS,
                        PT_AUTHORISATION,
                        PT_RETURN,
                        PT_USERDATA}, callback, asyncState);
        }

        /// <remarks/>
        public string EndZ_MCT_SOAP_START_SESSION_ALTER(System.IAsyncResult asyncResult, out ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, out BAPIRET2[] PT_RETURN, out ZMCT_S_USER_ALTERNATIVE[] PT_USERDATA) {
            // The handle must come from BeginZ_MCT_SOAP_START_SESSION_ALTER. Passing one from the
            // non-ALTER Begin would put ZMCT_S_USER items in slot 3 and break the cast below.
            object[] results = this.EndInvoke(asyncResult);
            PT_AUTHORISATION = ((ZMCT_S_SOAP_USER_AUTH[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            // Slot 3 is cast to the alternative user type, matching the synchronous ALTER method.
            PT_USERDATA = ((ZMCT_S_USER_ALTERNATIVE[])(results[3]));
            // Returns the PE_SESSIONID value from slot 0 after the three out tables are assigned.
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_UNLOCK_ALL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_UNLOCK_ALL.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_UNLOCK_ALL([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID) {
            // There are no ref tables and no return value, so the result array is discarded. The
            // call still throws if the invocation fails.
            this.Invoke("Z_MCT_SOAP_UNLOCK_ALL", new object[] {
                        PI_SESSIONID});
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_UNLOCK_ALL(string PI_SESSIONID, System.AsyncCallback callback, object asyncState) {
            // Only the session id is sent; EndZ_MCT_SOAP_UNLOCK_ALL is the only place this pair
            // reports a failure.
            return this.BeginInvoke("Z_MCT_SOAP_UNLOCK_ALL", new object[] {
                        PI_SESSIONID}, callback, asyncState);
        }

        /// <remarks/>
        public void EndZ_MCT_SOAP_UNLOCK_ALL(System.IAsyncResult asyncResult) {
            // There is nothing to unpack, so this call only waits for completion and surfaces any
            // error from the call.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_UNLOCK_CONTAINERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_UNLOCK_CONTAINERS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_UNLOCK_CONTAINERS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref BAPIRET2[] PT_RETURN) {
            // The session id is an input string only, so it takes no response slot; the two ref
            // tables follow it in the argument array.
            object[] results = this.Invoke("Z_MCT_SOAP_UNLOCK_CONTAINERS", new object[] {
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN});
            // With no return value, the container table is results[0] and the return table
            // results[1], the same layout as SET_TESTING_DATE.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_UNLOCK_CONTAINERS(string PI_SESSIONID, ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same three values in the same order; EndZ_MCT_SOAP_UNLOCK_CONTAINERS needs the
            // returned handle.
            return this.BeginInvoke("Z_MCT_SOAP_UNLOCK_CONTAINERS", new object[] {
                        PI_SESSIONID,
                        PT_CONT_IDENTIFICATION,
                        PT_RETURN}, callback, asyncState);
        }

        /// <remarks/>
        public void EndZ_MCT_SOAP_UNLOCK_CONTAINERS(System.IAsyncResult asyncResult, out ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, out BAPIRET2[] PT_RETURN) {
            // Waits for the matching Begin call and raises its failure before any out table is
            // assigned.
            object[] results = this.EndInvoke(asyncResult);
            // Same two slots as the synchronous unlock: 0 for identification, 1 for return
            // messages.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_UPLOAD_VENDOR_DATA", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_UPLOAD_VENDOR_DATA.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Z_MCT_SOAP_UPLOAD_VENDOR_DATA([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_CONTAINDATA[] PT_CONTAINDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_CYLINDDATA[] PT_CYLINDDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_ICEBINDATA[] PT_ICEBINDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref ZMCT_PALLETDATA[] PT_PALLETDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        ref BAPIRET2[] PT_RETURN) {
            // Nine values: the session id, then eight tables, all passed by ref, so every table is
            // both sent and replaced from the response.
            object[] results = this.Invoke("Z_MCT_SOAP_UPLOAD_VENDOR_DATA", new object[] {
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_CYLINDDATA,
                        PT_ICEBINDATA,
                        PT_PALLETDATA,
                        PT_RETURN});
            // The eight ref tables map to slots 0 through 7 in declared order. Each caller array
            // is replaced by a new one read from the response, so references the caller kept to
            // the sent arrays will not show the server's data.
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[1]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[2]));
            // Slot 3 holds the container identification table, between the container data at slot
            // 2 and the cylinder data at slot 4. Keep this order in step with the parameter list.
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[3]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[4]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[5]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[6]));
            // PT_RETURN is declared last, so it takes the highest slot, 7.
            PT_RETURN = ((BAPIRET2[])(results[7]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginZ_MCT_SOAP_UPLOAD_VENDOR_DATA(string PI_SESSIONID, ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, ZMCT_CONTAINDATA[] PT_CONTAINDATA, ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, ZMCT_CYLINDDATA[] PT_CYLINDDATA, ZMCT_ICEBINDATA[] PT_ICEBINDATA, ZMCT_PALLETDATA[] PT_PALLETDATA, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            // Same nine values and order as the synchronous upload; the handle returned here goes
            // to EndZ_MCT_SOAP_UPLOAD_VENDOR_DATA.
            return this.BeginInvoke("Z_MCT_SOAP_UPLOAD_VENDOR_DATA", new object[] {
                        PI_SESSIONID,
                        PT_BUNDLEDATA,
                        PT_CONCONTENT_BC,
                        PT_CONTAINDATA,
                        PT_CONT_IDENTIFICATION,
                        PT_CYLINDDATA,
                        PT_ICEBINDATA,
                        PT_PALLETDATA,
                        PT_RETURN}, callback, asyncState);
        }

        /// <remarks/>
        public void EndZ_MCT_SOAP_UPLOAD_VENDOR_DATA(System.IAsyncResult asyncResult, out ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, out ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, out ZMCT_CONTAINDATA[] PT_CONTAINDATA, out ZMCT_S_CONT_IDENTIFICATION[] PT_CONT_IDENTIFICATION, out ZMCT_CYLINDDATA[] PT_CYLINDDATA, out ZMCT_ICEBINDATA[] PT_ICEBINDATA, out ZMCT_PALLETDATA[] PT_PALLETDATA, out BAPIRET2[] PT_RETURN) {
            // Blocks until the upload begun by BeginZ_MCT_SOAP_UPLOAD_VENDOR_DATA completes and
            // raises any failure before the out tables are set.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks slots 0 to 7 with the same indices as the synchronous upload. Each slot has
            // a distinct array type, so a shifted index here would fail its cast rather than
            // misassign silently.
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[1]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[2]));
            PT_CONT_IDENTIFICATION = ((ZMCT_S_CONT_IDENTIFICATION[])(results[3]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[4]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[5]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[6]));
            // The return messages come from the last slot, 7, as in the synchronous form.
            PT_RETURN = ((BAPIRET2[])(results[7]));
        }
    }
}
