namespace Vallalor.Babel.SapWas {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class RfcService : Vallalor.Babel.Session.Http.SapHttpClientProtocol {
        
        public void EndZ_MCT_SOAP_GET_SHIPMENT(System.IAsyncResult asyncResult, out ZMCT_BUNDLEDATA[] PT_BUNDLEDATA, out ZMCT_S_CHECKRESULT[] PT_CHECKRESULT, out ZMCT_S_CONCONTENT_BC[] PT_CONCONTENT_BC, out ZMCT_CONTAINDATA[] PT_CONTAINDATA, out BAPIRET2[] PT_CONTAINER_RETURN, out ZMCT_CYLINDDATA[] PT_CYLINDDATA, out ZMCT_S_DELIVERY[] PT_DELIVERYDATA, out ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, out ZMCT_S_DELIVERYITEM_CON_ID[] PT_DELIVERYITEM_CON_ID, out ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, out BAPIRET2[] PT_DELIVERY_RETURN, out ZMCT_S_TEXTLINE[] PT_HEADER_TEXT, out ZMCT_ICEBINDATA[] PT_ICEBINDATA, out ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER, out ZMCT_PALLETDATA[] PT_PALLETDATA, out ZMCT_S_SHIPMENT[] PT_SHIPMENTDATA, out ZMCT_S_CONTAINERID_RFC[] PT_SHIPMENT_CONTAINERID, out ZMCT_S_MATNR_MASSPROD_QUAN[] PT_SHIPMENT_MASSPROD, out BAPIRET2[] PT_SHIPMENT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_BUNDLEDATA = ((ZMCT_BUNDLEDATA[])(results[0]));
            PT_CHECKRESULT = ((ZMCT_S_CHECKRESULT[])(results[1]));
            PT_CONCONTENT_BC = ((ZMCT_S_CONCONTENT_BC[])(results[2]));
            PT_CONTAINDATA = ((ZMCT_CONTAINDATA[])(results[3]));
            PT_CONTAINER_RETURN = ((BAPIRET2[])(results[4]));
            PT_CYLINDDATA = ((ZMCT_CYLINDDATA[])(results[5]));
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[6]));
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[7]));
            PT_DELIVERYITEM_CON_ID = ((ZMCT_S_DELIVERYITEM_CON_ID[])(results[8]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[9]));
            PT_DELIVERY_RETURN = ((BAPIRET2[])(results[10]));
            PT_HEADER_TEXT = ((ZMCT_S_TEXTLINE[])(results[11]));
            PT_ICEBINDATA = ((ZMCT_ICEBINDATA[])(results[12]));
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER_ALTER[])(results[13]));
            PT_PALLETDATA = ((ZMCT_PALLETDATA[])(results[14]));
            PT_SHIPMENTDATA = ((ZMCT_S_SHIPMENT[])(results[15]));
            PT_SHIPMENT_CONTAINERID = ((ZMCT_S_CONTAINERID_RFC[])(results[16]));
            PT_SHIPMENT_MASSPROD = ((ZMCT_S_MATNR_MASSPROD_QUAN[])(results[17]));
            PT_SHIPMENT_RETURN = ((BAPIRET2[])(results[18]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_STLOC_DATA", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_STLOC_DATA.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_STLOC_DATA([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_DELIVERYTYPE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_KUNWE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PLANT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_STLOC_DATA[] PT_STLOC_DATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_STLOC_DATA", new object[] {
                        PI_DELIVERYTYPE,
                        PI_KUNWE,
                        PI_PLANT,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_STLOC_DATA});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_STLOC_DATA = ((ZMCT_S_STLOC_DATA[])(results[1]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_STLOC_DATA(string PI_DELIVERYTYPE, string PI_KUNWE, string PI_PLANT, string PI_SESSIONID, BAPIRET2[] PT_RETURN, ZMCT_S_STLOC_DATA[] PT_STLOC_DATA, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_STLOC_DATA", new object[] {
                        PI_DELIVERYTYPE,
                        PI_KUNWE,
                        PI_PLANT,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_STLOC_DATA}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_STLOC_DATA(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN, out ZMCT_S_STLOC_DATA[] PT_STLOC_DATA) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_STLOC_DATA = ((ZMCT_S_STLOC_DATA[])(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_TESTING_CONT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_TESTING_CONT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_TESTING_CONT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_TESTING_CONT_DATA[] PT_TESTING_CONT) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_TESTING_CONT", new object[] {
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_TESTING_CONT});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_TESTING_CONT = ((ZMCT_S_TESTING_CONT_DATA[])(results[1]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_TESTING_CONT(string PI_SESSIONID, BAPIRET2[] PT_RETURN, ZMCT_S_TESTING_CONT_DATA[] PT_TESTING_CONT, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_TESTING_CONT", new object[] {
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_TESTING_CONT}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_TESTING_CONT(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN, out ZMCT_S_TESTING_CONT_DATA[] PT_TESTING_CONT) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_TESTING_CONT = ((ZMCT_S_TESTING_CONT_DATA[])(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_TEXT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_TEXT.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_TEXT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_TEXTID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] PT_TEXT) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_TEXT", new object[] {
                        PI_SESSIONID,
                        PI_TEXTID,
                        PT_RETURN,
                        PT_TEXT});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_TEXT = ((ZMCT_S_SOAP_BUKRS_SPEC_TEXT[])(results[1]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_TEXT(string PI_SESSIONID, string PI_TEXTID, BAPIRET2[] PT_RETURN, ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] PT_TEXT, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_TEXT", new object[] {
                        PI_SESSIONID,
                        PI_TEXTID,
                        PT_RETURN,
                        PT_TEXT}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_TEXT(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN, out ZMCT_S_SOAP_BUKRS_SPEC_TEXT[] PT_TEXT) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_TEXT = ((ZMCT_S_SOAP_BUKRS_SPEC_TEXT[])(results[1]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_TIMESTAMP", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_TIMESTAMP.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_DATE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_TIMESTAMP([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string PE_TIME) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_TIMESTAMP", new object[] {
                        PI_SESSIONID,
                        PT_RETURN});
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PE_TIME = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_TIMESTAMP(string PI_SESSIONID, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_TIMESTAMP", new object[] {
                        PI_SESSIONID,
                        PT_RETURN}, callback, asyncState);
        }
        
        public string EndZ_MCT_SOAP_GET_TIMESTAMP(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN, out string PE_TIME) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PE_TIME = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_UNLOADING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_UNLOADING.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_UNLOADING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SHIPMENT_NUMBER, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERY, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNLOAD_ITEM[] PT_ITEM, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNLOAD_ITEM_CONTAINER[] PT_ITEM_CONTAINER, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_UNLOAD_UNTRACK[] PT_MASSPRODUCT, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_UNLOADING", new object[] {
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PT_DELIVERY,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_MASSPRODUCT,
                        PT_RETURN});
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[0]));
            PT_ITEM = ((ZMCT_S_UNLOAD_ITEM[])(results[1]));
            PT_ITEM_CONTAINER = ((ZMCT_S_UNLOAD_ITEM_CONTAINER[])(results[2]));
            PT_MASSPRODUCT = ((ZMCT_S_UNLOAD_UNTRACK[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_UNLOADING(string PI_SESSIONID, string PI_SHIPMENT_NUMBER, ZMCT_S_DELIVERY[] PT_DELIVERY, ZMCT_S_UNLOAD_ITEM[] PT_ITEM, ZMCT_S_UNLOAD_ITEM_CONTAINER[] PT_ITEM_CONTAINER, ZMCT_S_UNLOAD_UNTRACK[] PT_MASSPRODUCT, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_UNLOADING", new object[] {
                        PI_SESSIONID,
                        PI_SHIPMENT_NUMBER,
                        PT_DELIVERY,
                        PT_ITEM,
                        PT_ITEM_CONTAINER,
                        PT_MASSPRODUCT,
                        PT_RETURN}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_UNLOADING(System.IAsyncResult asyncResult, out ZMCT_S_DELIVERY[] PT_DELIVERY, out ZMCT_S_UNLOAD_ITEM[] PT_ITEM, out ZMCT_S_UNLOAD_ITEM_CONTAINER[] PT_ITEM_CONTAINER, out ZMCT_S_UNLOAD_UNTRACK[] PT_MASSPRODUCT, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_DELIVERY = ((ZMCT_S_DELIVERY[])(results[0]));
            PT_ITEM = ((ZMCT_S_UNLOAD_ITEM[])(results[1]));
            PT_ITEM_CONTAINER = ((ZMCT_S_UNLOAD_ITEM_CONTAINER[])(results[2]));
            PT_MASSPRODUCT = ((ZMCT_S_UNLOAD_UNTRACK[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_UNLOAD_DOC", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_UNLOAD_DOC.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_UNLOAD_DOC([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_OBJECTID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERY[] PT_DELIVERYDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SHIPMENT[] PT_SHIPMENTDATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_UNLOAD_DOC", new object[] {
                        PI_OBJECTID,
                        PI_SESSIONID,
                        PT_DELIVERYDATA,
                        PT_RETURN,
                        PT_SHIPMENTDATA});
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_SHIPMENTDATA = ((ZMCT_S_SHIPMENT[])(results[2]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_UNLOAD_DOC(string PI_OBJECTID, string PI_SESSIONID, ZMCT_S_DELIVERY[] PT_DELIVERYDATA, BAPIRET2[] PT_RETURN, ZMCT_S_SHIPMENT[] PT_SHIPMENTDATA, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_UNLOAD_DOC", new object[] {
                        PI_OBJECTID,
                        PI_SESSIONID,
                        PT_DELIVERYDATA,
                        PT_RETURN,
                        PT_SHIPMENTDATA}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_UNLOAD_DOC(System.IAsyncResult asyncResult, out ZMCT_S_DELIVERY[] PT_DELIVERYDATA, out BAPIRET2[] PT_RETURN, out ZMCT_S_SHIPMENT[] PT_SHIPMENTDATA) {
            object[] results = this.EndInvoke(asyncResult);
            PT_DELIVERYDATA = ((ZMCT_S_DELIVERY[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_SHIPMENTDATA = ((ZMCT_S_SHIPMENT[])(results[2]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_USER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_USER.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_USER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_REQUESTED_USERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_USER[] PT_USERDATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_USER", new object[] {
                        PI_REQUESTED_USERID,
                        PI_SESSIONID,
                        PT_AUTHORISATION,
                        PT_RETURN,
                        PT_USERDATA});
            PT_AUTHORISATION = ((ZMCT_S_SOAP_USER_AUTH[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_USERDATA = ((ZMCT_S_USER[])(results[2]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_USER(string PI_REQUESTED_USERID, string PI_SESSIONID, ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, BAPIRET2[] PT_RETURN, ZMCT_S_USER[] PT_USERDATA, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_USER", new object[] {
                        PI_REQUESTED_USERID,
                        PI_SESSIONID,
                        PT_AUTHORISATION,
                        PT_RETURN,
                        PT_USERDATA}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_USER(System.IAsyncResult asyncResult, out ZMCT_S_SOAP_USER_AUTH[] PT_AUTHORISATION, out BAPIRET2[] PT_RETURN, out ZMCT_S_USER[] PT_USERDATA) {
            object[] results = this.EndInvoke(asyncResult);
            PT_AUTHORISATION = ((ZMCT_S_SOAP_USER_AUTH[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_USERDATA = ((ZMCT_S_USER[])(results[2]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_VENDOR", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="Z_MCT_SOAP_GET_VENDOR.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Z_MCT_SOAP_GET_VENDOR([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LIFNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_VENDORDATA[] PT_VENDORDATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_VENDOR", new object[] {
                        PI_LIFNR,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_VENDORDATA});
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_VENDORDATA = ((ZMCT_S_VENDORDATA[])(results[1]));
        }
        
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_VENDOR(string PI_LIFNR, string PI_SESSIONID, BAPIRET2[] PT_RETURN, ZMCT_S_VENDORDATA[] PT_VENDORDATA, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_VENDOR", new object[] {
                        PI_LIFNR,
                        PI_SESSIONID,
                        PT_RETURN,
                        PT_VENDORDATA}, callback, asyncState);
        }
        
        public void EndZ_MCT_SOAP_GET_VENDOR(System.IAsyncResult asyncResult, out BAPIRET2[] PT_RETURN, out ZMCT_S_VENDORDATA[] PT_VENDORDATA) {
            object[] results = this.EndInvoke(asyncResult);
            PT_RETURN = ((BAPIRET2[])(results[0]));
            PT_VENDORDATA = ((ZMCT_S_VENDORDATA[])(results[1]));
        }
    }
}
