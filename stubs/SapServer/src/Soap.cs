// Stand-in for the SAP backend: the plain SOAP endpoint /authorised_soap/ that takes
// Z_MCT_SOAP_COMPLETE_ESIGN from the SapWasOriginSOAP proxy (SOAP 1.1, document/literal wrapped,
// namespace urn:sap-com:document:sap:rfc:functions, unqualified children).
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        private static readonly XNamespace soapEnv = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace rfcNs = "urn:sap-com:document:sap:rfc:functions";

        private HttpResponse SoapRequest(HttpRequest request)
        {
            XDocument doc = XDocument.Parse(Encoding.UTF8.GetString(request.Body));
            XElement body = doc.Root.Element(soapEnv + "Body");
            XElement function = body == null ? null : body.Elements().FirstOrDefault();
            if (function == null || function.Name.LocalName != "Z_MCT_SOAP_COMPLETE_ESIGN")
            {
                return SoapFault("Function module " + (function == null ? string.Empty : function.Name.LocalName) + " is not available");
            }

            string deliveryNumber = (string)function.Element("PI_DELIVERY_NUMBER") ?? string.Empty;
            string sessionId = (string)function.Element("PI_SESSIONID") ?? string.Empty;
            string signature = (string)function.Element("PI_SIGNATURE") ?? string.Empty;

            var messages = new XElement("PT_RETURN");
            lock (data.Lock)
            {
                SapSession session;
                if (!sessions.TryGetValue(sessionId, out session))
                {
                    messages.Add(SoapMessage("E", "ZMCT_MESSAGE", "069", "Session " + sessionId + " does not exist", sessionId));
                }
                else
                {
                    Row delivery = FindDelivery(deliveryNumber);
                    byte[] bytes = Convert.FromBase64String(signature.Trim());
                    if (delivery == null)
                    {
                        messages.Add(SoapMessage("E", "ZMCT", "001", "Delivery " + deliveryNumber + " not found", deliveryNumber, "004"));
                    }
                    else if (bytes.Length == 0)
                    {
                        messages.Add(SoapMessage("E", "ZMCT", "010", "Signature of delivery " + deliveryNumber + " is empty", deliveryNumber));
                    }
                    else
                    {
                        data["ESIGN"].RemoveAll(r => SameNumber(r["DELIVERY_NUMBER"], deliveryNumber));
                        data["ESIGN"].Add(new Row("DELIVERY_NUMBER", delivery["DELIVERY_NUMBER"], "SIGNATURE", Convert.ToBase64String(bytes),
                            "SIZE", bytes.Length.ToString(), "USERID", session.UserId, "DATE", Today(), "TIME", Now()));
                    }
                }
            }

            var envelope = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(soapEnv + "Envelope", new XAttribute(XNamespace.Xmlns + "soap-env", soapEnv),
                    new XElement(soapEnv + "Body",
                        new XElement(rfcNs + "Z_MCT_SOAP_COMPLETE_ESIGN.Response", new XAttribute(XNamespace.Xmlns + "rfc", rfcNs), messages))));
            var response = new HttpResponse { ContentType = "text/xml; charset=utf-8" };
            response.Body = Encoding.UTF8.GetBytes(envelope.Declaration + envelope.ToString(SaveOptions.DisableFormatting));
            return response;
        }

        /// <summary>One BAPIRET2 item, elements in the proxy's declared order.</summary>
        private static XElement SoapMessage(string type, string id, string number, string message, string v1 = "", string v2 = "")
        {
            return new XElement("item",
                new XElement("TYPE", type), new XElement("ID", id), new XElement("NUMBER", number), new XElement("MESSAGE", message),
                new XElement("LOG_NO", string.Empty), new XElement("LOG_MSG_NO", "000000"), new XElement("MESSAGE_V1", v1),
                new XElement("MESSAGE_V2", v2), new XElement("MESSAGE_V3", string.Empty), new XElement("MESSAGE_V4", string.Empty),
                new XElement("PARAMETER", string.Empty), new XElement("ROW", "0"), new XElement("FIELD", string.Empty), new XElement("SYSTEM", "BABELSTUB"));
        }

        private static HttpResponse SoapFault(string text)
        {
            var envelope = new XElement(soapEnv + "Envelope", new XAttribute(XNamespace.Xmlns + "soap-env", soapEnv),
                new XElement(soapEnv + "Body", new XElement(soapEnv + "Fault",
                    new XElement("faultcode", "soap-env:Client"), new XElement("faultstring", text))));
            var response = new HttpResponse { Status = 500, Reason = "Internal Server Error", ContentType = "text/xml; charset=utf-8" };
            response.Body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
            return response;
        }
    }
}
