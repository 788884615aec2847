/*
 * Exposes a set of remote operations, each through a blocking method and a BeginX/EndX pair for
 * the asynchronous pattern. Each member packs its inputs into an object array in parameter order
 * and hands it, with the operation name, to the base class's Invoke or BeginInvoke. The values
 * that come back are an object array, which the member casts back to typed values by position.
 * When a method has a return value, that value sits at index 0 and the ref or out tables follow
 * it; otherwise the tables start at 0. A Begin call is finished only by passing its IAsyncResult
 * to the matching End member, and none of these members keeps state of its own.
 */
namespace Vallalor.Babel.SapWas {
    public partial class RfcService : Vallalor.Babel.Session.Http.SapHttpClientProtocol {
        /// <summary>
        /// Starts the movements request without blocking. PT_MOVEMENT is sent as input, but the
        /// filled table only reaches the caller through EndZ_MCT_SOAP_GET_MOVEMENTS, so this call
        /// alone never changes the caller's array variable.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_MOVEMENTS(string PI_CONTAINERID, string PI_MOVEMENTNUMBER, ZMCT_MOVEMENT[] PT_MOVEMENT, System.AsyncCallback callback, object asyncState) {
            // The operation name and the order of values here mirror the blocking
            // Z_MCT_SOAP_GET_MOVEMENTS below. Keep the two in step so that both call paths send
            // the same request.
            return this.BeginInvoke("Z_MCT_SOAP_GET_MOVEMENTS", new object[] {
                        PI_CONTAINERID,
                        PI_MOVEMENTNUMBER,
                        PT_MOVEMENT}, callback, asyncState);
        }
        
        /// <summary>
        /// Expects the IAsyncResult returned by BeginZ_MCT_SOAP_GET_MOVEMENTS. The operation has no
        /// return value and a single table, so the table is the only entry and sits at index 0.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_MOVEMENTS(System.IAsyncResult asyncResult, out ZMCT_MOVEMENT[] PT_MOVEMENT) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast throws InvalidCastException if the entry is not a ZMCT_MOVEMENT array. A
            // null entry passes the cast and leaves PT_MOVEMENT null.
            PT_MOVEMENT = ((ZMCT_MOVEMENT[])(results[0]));
        }
        
        /// <summary>
        /// The Wrapped, Literal document style puts all parameters as child elements of one request
        /// element in the urn namespace. The response element gets the ".Response" name set here.
        /// Unqualified form keeps those child elements out of the namespace, and each array entry
        /// is written as an "item" element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_MOVEMENTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_MOVEMENTS.Response")]
        public void Z_MCT_SOAP_GET_MOVEMENTS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MOVEMENTNUMBER, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_MOVEMENT[] PT_MOVEMENT) {
            // PT_MOVEMENT travels with the request as well as being read back, so any rows the
            // caller already holds are sent to the server.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_MOVEMENTS", new object[] {
                        PI_CONTAINERID,
                        PI_MOVEMENTNUMBER,
                        PT_MOVEMENT});
            // Reassigning the ref parameter makes the caller's variable point at the array from
            // the response. For example, passing a 3-row array and getting 5 rows back leaves the
            // caller holding a new 5-row array. Other references to the old array still see the
            // old 3 rows.
            PT_MOVEMENT = ((ZMCT_MOVEMENT[])(results[0]));
        }
        
        /// <summary>
        /// Takes only two scalar inputs and no tables, so the matching End call yields just one
        /// string.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_MOVEMENT_TYPE(string PI_CONTAINERID, string PI_MOVEMENTNUMBER, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_MOVEMENT_TYPE", new object[] {
                        PI_CONTAINERID,
                        PI_MOVEMENTNUMBER}, callback, asyncState);
        }
        
        /// <summary>
        /// results[0] holds the value that the blocking method maps to the PE_MOVEMENTTYPE element.
        /// </summary>
        public string EndZ_MCT_SOAP_GET_MOVEMENT_TYPE(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The return attribute names the response element PE_MOVEMENTTYPE. The method's return
        /// value is read from that element instead of from a default result name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_MOVEMENT_TYPE", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_MOVEMENT_TYPE.Response")]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_MOVEMENTTYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_MOVEMENT_TYPE([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_CONTAINERID, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MOVEMENTNUMBER) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_MOVEMENT_TYPE", new object[] {
                        PI_CONTAINERID,
                        PI_MOVEMENTNUMBER});
            // If the entry is null the method returns null. The cast does not turn it into an
            // empty string.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Splits one response into five out tables in declaration order: PT_COMP_IDENTIFICATION,
        /// PT_MANUFACODE, PT_MDM_SCREENCONFIG, PT_RETURN and PT_TEXTONCYL. There is no return
        /// value, so they take indexes 0 to 4. The IAsyncResult must come from a BeginInvoke call
        /// for this same operation, or the positions will not match.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_MDM(System.IAsyncResult asyncResult, out ZMCT_S_COMP_IDENTIFICATION[] PT_COMP_IDENTIFICATION, out ZMCT_MANUFACODE[] PT_MANUFACODE, out ZMCT_S_MDM_SCREENCONFIG[] PT_MDM_SCREENCONFIG, out BAPIRET2[] PT_RETURN, out ZMCT_S_TEXTONCYL[] PT_TEXTONCYL) {
            object[] results = this.EndInvoke(asyncResult);
            PT_COMP_IDENTIFICATION = ((ZMCT_S_COMP_IDENTIFICATION[])(results[0]));
            PT_MANUFACODE = ((ZMCT_MANUFACODE[])(results[1]));
            PT_MDM_SCREENCONFIG = ((ZMCT_S_MDM_SCREENCONFIG[])(results[2]));
            // PT_RETURN sits at index 3 here. Other operations in this class put it at 2, 1 or 4,
            // depending on each operation's own parameter order, so these index numbers cannot be
            // copied from one End method to another.
            PT_RETURN = ((BAPIRET2[])(results[3]));
            PT_TEXTONCYL = ((ZMCT_S_TEXTONCYL[])(results[4]));
        }

        /// <summary>
        /// Builds the same barcode and plant request as the _AL variant further down. The two
        /// differ only in the operation name and in the element type of PT_OFFLINE_CONTAINER.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_OFFLINE_CONT(string PI_BARCODE, string PI_PLANT, ZMCT_S_OFFLINE_CONTAINER[] PT_OFFLINE_CONTAINER, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_OFFLINE_CONT", new object[] {
                        PI_BARCODE,
                        PI_PLANT,
                        PT_OFFLINE_CONTAINER}, callback, asyncState);
        }
        
        /// <summary>
        /// The container table is the only returned value, at index 0. It replaces the caller's
        /// variable as a whole and is not merged with the rows passed to the Begin call.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_OFFLINE_CONT(System.IAsyncResult asyncResult, out ZMCT_S_OFFLINE_CONTAINER[] PT_OFFLINE_CONTAINER) {
            object[] results = this.EndInvoke(asyncResult);
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER[])(results[0]));
        }
        
        /// <summary>
        /// The SOAP action URI, the operation name and ResponseElementName all carry the same name
        /// as the string given to Invoke below. Only these three values change from one operation
        /// to the next.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_OFFLINE_CONT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_OFFLINE_CONT.Response")]
        public void Z_MCT_SOAP_GET_OFFLINE_CONT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PLANT, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_OFFLINE_CONTAINER[] PT_OFFLINE_CONTAINER) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_OFFLINE_CONT", new object[] {
                        PI_BARCODE,
                        PI_PLANT,
                        PT_OFFLINE_CONTAINER});
            // As in the movements call, the caller's reference is swapped for the response array.
            // Code that kept a reference to the input array still sees the old rows.
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER[])(results[0]));
        }
        
        /// <summary>
        /// Uses ZMCT_S_OFFLINE_CONTAINER_ALTER rows. An array from the plain offline container call
        /// will not compile here, because the element types differ.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_OFFLINE_CONT_AL(string PI_BARCODE, string PI_PLANT, ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_OFFLINE_CONT_AL", new object[] {
                        PI_BARCODE,
                        PI_PLANT,
                        PT_OFFLINE_CONTAINER}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the response the same way as EndZ_MCT_SOAP_GET_OFFLINE_CONT, except that the cast
        /// targets the ALTER element type.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_OFFLINE_CONT_AL(System.IAsyncResult asyncResult, out ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER) {
            object[] results = this.EndInvoke(asyncResult);
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER_ALTER[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_OFFLINE_CONT_AL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_OFFLINE_CONT_AL.Response")]
        public void Z_MCT_SOAP_GET_OFFLINE_CONT_AL([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BARCODE, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PLANT, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_OFFLINE_CONTAINER_ALTER[] PT_OFFLINE_CONTAINER) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_OFFLINE_CONT_AL", new object[] {
                        PI_BARCODE,
                        PI_PLANT,
                        PT_OFFLINE_CONTAINER});
            PT_OFFLINE_CONTAINER = ((ZMCT_S_OFFLINE_CONTAINER_ALTER[])(results[0]));
        }
        
        /// <summary>
        /// PI_SESSIONID is the only scalar input. The three tables go out as inputs too, and their
        /// returned contents come back only through EndZ_MCT_SOAP_GET_ORDER_REASONS.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_ORDER_REASONS(string PI_SESSIONID, ZMCT_S_ORDER_REASON[] PT_REASONS, ZMCT_S_REJECTION[] PT_REJECTION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_ORDER_REASONS", new object[] {
                        PI_SESSIONID,
                        PT_REASONS,
                        PT_REJECTION,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <summary>
        /// With no return value, PT_REASONS, PT_REJECTION and PT_RETURN take indexes 0, 1 and 2 in
        /// declaration order. Each is cast on its own line, so if a later cast throws, the earlier
        /// out variables have already been assigned in the caller.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_ORDER_REASONS(System.IAsyncResult asyncResult, out ZMCT_S_ORDER_REASON[] PT_REASONS, out ZMCT_S_REJECTION[] PT_REJECTION, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_REASONS = ((ZMCT_S_ORDER_REASON[])(results[0]));
            PT_REJECTION = ((ZMCT_S_REJECTION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <summary>
        /// IsNullable=false on each "item" means a null entry inside one of these arrays is not
        /// written as a nil element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_ORDER_REASONS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_ORDER_REASONS.Response")]
        public void Z_MCT_SOAP_GET_ORDER_REASONS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_ORDER_REASON[] PT_REASONS, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_REJECTION[] PT_REJECTION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_ORDER_REASONS", new object[] {
                        PI_SESSIONID,
                        PT_REASONS,
                        PT_REJECTION,
                        PT_RETURN});
            // These indexes follow response order. Reordering the ref parameters in the signature
            // without changing the indexes would give each table the wrong contents or fail on the
            // cast.
            PT_REASONS = ((ZMCT_S_ORDER_REASON[])(results[0]));
            PT_REJECTION = ((ZMCT_S_REJECTION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <summary>
        /// Has the same shape as the order reasons request, a session string followed by three
        /// tables, with PT_PARAMETER and PT_PARAM_IDENTIFICATION in place of the reason and
        /// rejection tables.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_PARAMETERS(string PI_SESSIONID, ZMCT_S_PARAMETER_CLIENT[] PT_PARAMETER, ZMCT_S_PARAM_IDENTIFICATION[] PT_PARAM_IDENTIFICATION, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_PARAMETERS", new object[] {
                        PI_SESSIONID,
                        PT_PARAMETER,
                        PT_PARAM_IDENTIFICATION,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <summary>
        /// Again there is no return value, so the three out tables map directly to indexes 0 to 2.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_PARAMETERS(System.IAsyncResult asyncResult, out ZMCT_S_PARAMETER_CLIENT[] PT_PARAMETER, out ZMCT_S_PARAM_IDENTIFICATION[] PT_PARAM_IDENTIFICATION, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            PT_PARAMETER = ((ZMCT_S_PARAMETER_CLIENT[])(results[0]));
            PT_PARAM_IDENTIFICATION = ((ZMCT_S_PARAM_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PARAMETERS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_PARAMETERS.Response")]
        public void Z_MCT_SOAP_GET_PARAMETERS([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PARAMETER_CLIENT[] PT_PARAMETER, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PARAM_IDENTIFICATION[] PT_PARAM_IDENTIFICATION, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PARAMETERS", new object[] {
                        PI_SESSIONID,
                        PT_PARAMETER,
                        PT_PARAM_IDENTIFICATION,
                        PT_RETURN});
            // PT_RETURN is read last, at index 2, which matches its place as the last ref
            // parameter.
            PT_PARAMETER = ((ZMCT_S_PARAMETER_CLIENT[])(results[0]));
            PT_PARAM_IDENTIFICATION = ((ZMCT_S_PARAM_IDENTIFICATION[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
        }
        
        /// <summary>
        /// Three strings come first: PI_PLANT, PI_READ_STORELOC and PI_SESSIONID. They are passed
        /// as given, with no checks or formatting. The three tables follow them in the array.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_PLANT(string PI_PLANT, string PI_READ_STORELOC, string PI_SESSIONID, ZMCT_S_PLANTDATA[] PT_PLANTDATA, BAPIRET2[] PT_RETURN, ZMCT_S_STORAGE_LOCATION[] PT_STORAGEDATA, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_PLANT", new object[] {
                        PI_PLANT,
                        PI_READ_STORELOC,
                        PI_SESSIONID,
                        PT_PLANTDATA,
                        PT_RETURN,
                        PT_STORAGEDATA}, callback, asyncState);
        }
        
        /// <summary>
        /// PT_PLANTDATA, PT_RETURN and PT_STORAGEDATA map to 0, 1 and 2. Here PT_RETURN falls
        /// between the two data tables because of where it sits in the parameter list.
        /// </summary>
        public void EndZ_MCT_SOAP_GET_PLANT(System.IAsyncResult asyncResult, out ZMCT_S_PLANTDATA[] PT_PLANTDATA, out BAPIRET2[] PT_RETURN, out ZMCT_S_STORAGE_LOCATION[] PT_STORAGEDATA) {
            object[] results = this.EndInvoke(asyncResult);
            PT_PLANTDATA = ((ZMCT_S_PLANTDATA[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_STORAGEDATA = ((ZMCT_S_STORAGE_LOCATION[])(results[2]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PLANT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_PLANT.Response")]
        public void Z_MCT_SOAP_GET_PLANT([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PLANT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_READ_STORELOC, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PLANTDATA[] PT_PLANTDATA, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_STORAGE_LOCATION[] PT_STORAGEDATA) {
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PLANT", new object[] {
                        PI_PLANT,
                        PI_READ_STORELOC,
                        PI_SESSIONID,
                        PT_PLANTDATA,
                        PT_RETURN,
                        PT_STORAGEDATA});
            // Each of the three tables replaces the caller's variable, including PT_RETURN, so
            // earlier message rows the caller passed in are not kept alongside the new ones.
            PT_PLANTDATA = ((ZMCT_S_PLANTDATA[])(results[0]));
            PT_RETURN = ((BAPIRET2[])(results[1]));
            PT_STORAGEDATA = ((ZMCT_S_STORAGE_LOCATION[])(results[2]));
        }
        
        /// <summary>
        /// PI_DELIVERYDATA is a single structure, not an array, so it goes out as one element. The
        /// three price values have no slot here, and only six values are sent.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_PRICING(ZMCT_S_DELIVERY PI_DELIVERYDATA, string PI_SESSIONID, ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_PRICING", new object[] {
                        PI_DELIVERYDATA,
                        PI_SESSIONID,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <summary>
        /// The response has eight entries. Index 0 is the PE_CURRENCY string, indexes 1 to 4 are
        /// the four tables in declaration order, and indexes 5 to 7 are PE_GROSSPR, PE_NETPR and
        /// PE_TAX.
        /// </summary>
        public string EndZ_MCT_SOAP_GET_PRICING(System.IAsyncResult asyncResult, out ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, out ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, out ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, out BAPIRET2[] PT_RETURN, out decimal PE_GROSSPR, out decimal PE_NETPR, out decimal PE_TAX) {
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is skipped here because it holds the currency string returned at the end.
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[1]));
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[2]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            // The (decimal) cast unboxes the entry, so it must be a boxed decimal. A null entry
            // throws NullReferenceException, and a boxed double or string throws
            // InvalidCastException instead of being converted.
            PE_GROSSPR = ((decimal)(results[5]));
            PE_NETPR = ((decimal)(results[6]));
            PE_TAX = ((decimal)(results[7]));
            // The currency is returned last only in code order; in the response it is the first
            // entry. Every out parameter has already been assigned by the time this line runs.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This return attribute is why PE_CURRENCY arrives as the method's return value while the
        /// three prices arrive as out parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PRICING", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_PRICING.Response")]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_CURRENCY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_PRICING([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ZMCT_S_DELIVERY PI_DELIVERYDATA, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM[] PT_DELIVERYITEM, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_CONTAINER[] PT_DELIVERYITEM_CONTAINER, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_DELIVERYITEM_MASSPROD[] PT_DELIVERYITEM_MASSPROD, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out decimal PE_GROSSPR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out decimal PE_NETPR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out decimal PE_TAX) {
            // The out decimals are missing from this array because out parameters carry no input
            // value. Only the six inputs and ref tables are handed to Invoke.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PRICING", new object[] {
                        PI_DELIVERYDATA,
                        PI_SESSIONID,
                        PT_DELIVERYITEM,
                        PT_DELIVERYITEM_CONTAINER,
                        PT_DELIVERYITEM_MASSPROD,
                        PT_RETURN});
            // The ref tables start at index 1, one higher than their position among the ref
            // parameters, because index 0 holds the return value.
            PT_DELIVERYITEM = ((ZMCT_S_DELIVERYITEM[])(results[1]));
            PT_DELIVERYITEM_CONTAINER = ((ZMCT_S_DELIVERYITEM_CONTAINER[])(results[2]));
            PT_DELIVERYITEM_MASSPROD = ((ZMCT_S_DELIVERYITEM_MASSPROD[])(results[3]));
            PT_RETURN = ((BAPIRET2[])(results[4]));
            // C# requires every out parameter to be assigned before the method returns, so these
            // three lines are needed even when a caller ignores the prices.
            PE_GROSSPR = ((decimal)(results[5]));
            PE_NETPR = ((decimal)(results[6]));
            PE_TAX = ((decimal)(results[7]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends eight values: six strings (PI_BUDAT, PI_FILLSTATION, PI_LGORT, PI_MATNR,
        /// PI_PROCESS_ORDER, PI_SESSIONID), then PT_PROCESS_ORDER and PT_RETURN. The strings are
        /// passed in whatever format the caller chooses.
        /// </summary>
        public System.IAsyncResult BeginZ_MCT_SOAP_GET_PROCESS_ORDER(string PI_BUDAT, string PI_FILLSTATION, string PI_LGORT, string PI_MATNR, string PI_PROCESS_ORDER, string PI_SESSIONID, ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, BAPIRET2[] PT_RETURN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Z_MCT_SOAP_GET_PROCESS_ORDER", new object[] {
                        PI_BUDAT,
                        PI_FILLSTATION,
                        PI_LGORT,
                        PI_MATNR,
                        PI_PROCESS_ORDER,
                        PI_SESSIONID,
                        PT_PROCESS_ORDER,
                        PT_RETURN}, callback, asyncState);
        }
        
        /// <summary>
        /// Has the same layout as the pricing End method. The returned string is at index 0,
        /// PT_PROCESS_ORDER at 1 and PT_RETURN at 2.
        /// </summary>
        public string EndZ_MCT_SOAP_GET_PROCESS_ORDER(System.IAsyncResult asyncResult, out ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, out BAPIRET2[] PT_RETURN) {
            object[] results = this.EndInvoke(asyncResult);
            // Reading index 0 here instead of 1 would hit the string entry and throw
            // InvalidCastException.
            PT_PROCESS_ORDER = ((ZMCT_S_PROCESS_ORDER[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// PE_BBDAT is the response element read as the return value. It is why the tables shift up
        /// by one index below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sap.com/Z_MCT_SOAP_GET_PROCESS_ORDER", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, ResponseElementName="Z_MCT_SOAP_GET_PROCESS_ORDER.Response")]
        [return: System.Xml.Serialization.XmlElementAttribute("PE_BBDAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Z_MCT_SOAP_GET_PROCESS_ORDER([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_BUDAT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_FILLSTATION, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_LGORT, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_MATNR, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_PROCESS_ORDER, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string PI_SESSIONID, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref ZMCT_S_PROCESS_ORDER[] PT_PROCESS_ORDER, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] ref BAPIRET2[] PT_RETURN) {
            // The value order here must match the signature, because the six strings are all of
            // one type and a swap would still compile while sending values under the wrong element
            // names.
            object[] results = this.Invoke("Z_MCT_SOAP_GET_PROCESS_ORDER", new object[] {
                        PI_BUDAT,
                        PI_FILLSTATION,
                        PI_LGORT,
                        PI_MATNR,
                        PI_PROCESS_ORDER,
                        PI_SESSIONID,
                        PT_PROCESS_ORDER,
                        PT_RETURN});
            // Both tables replace the caller's variables with the arrays from the response. A null
            // entry leaves the matching variable null.
            PT_PROCESS_ORDER = ((ZMCT_S_PROCESS_ORDER[])(results[1]));
            PT_RETURN = ((BAPIRET2[])(results[2]));
            return ((string)(results[0]));
        }
    }
}
