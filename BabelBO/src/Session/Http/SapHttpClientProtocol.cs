/*
 * Turns calls on RfcService methods into a line-based text message, posts it over HTTP and maps
 * the text reply back into return and by-ref values. Invoke reflects on the RfcService method to
 * get a name for each argument. AddFields and AddStructure serialize the arguments, and Read sends
 * the message and handles connection failures through dialogs and the SapProtocolOptions checker.
 * InitObjects then parses the reply into the object[] that Invoke returns. Sending and parsing
 * both skip bool properties and walk the remaining ones in PropertyInfoList order, so field
 * positions on the wire depend on that shared ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Session.http;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.SAP.Checkers;
using Vallalor.Babel.SAP.Exceptions;

namespace Vallalor.Babel.Session.Http
{
    public class SapHttpClientProtocol : SoapHttpClientProtocol
    {
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// Wire format: the function-name prefix opens a message, a component-prefix line names the
        /// parameter whose data lines follow, each field ends with the delimiter, every line ends
        /// with a carriage return, and the end suffix closes the request.
        /// </summary>
        private const string C_FB_NAME_PREFIX = "^!!^";
        private const string C_EOF_SUFFIX = "!^^!";
        private const string C_COMP_PREFIX = "^^^^";
        private const string C_DELIM = "°";
        private const string C_NEW_LINE = "\r";
        private const string C_GET_CONT_FUNC_NAME = "Z_MCT_SOAP_GET_CONTAINERS";
        /// <summary>
        /// Key under which InitObjects keeps the return value; data lines that are not under a
        /// known parameter name also end up here.
        /// </summary>
        private const string C_RETURN_PARAM = "RETURN";
        /// <summary>
        /// A bool argument whose parameter name ends with this suffix is left out of the request.
        /// </summary>
        private const string C_SPECIFIED = "Specified";

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        /// <summary>
        /// Per-call connection-failure settings read by Read, which calls Reset on them after a
        /// retry returns and before each WasConnectionErrorException.
        /// </summary>
        private SapProtocolOptions sapProtocolOptions = new SapProtocolOptions();
        public SapProtocolOptions SapProtocolOptions
        {
            get { return sapProtocolOptions; }
        }

        public SapHttpClientProtocol()
        {
        }

        protected IAsyncResult BeginInvoke(string methodName, object[] parameters, AsyncCallback callback, object asyncState)
        {
            return null;
        }

        protected object[] EndInvoke(IAsyncResult asyncResult)
        {
            return null;
        }

        /// <summary>
        /// Builds the request text, sends it with Read and parses the reply. methodName must name a
        /// public, non-overloaded method of RfcService, because GetMethod throws on overloads. That
        /// method's parameter names become the component names, so parameters may hold no more
        /// entries than it declares. Example: X(a, b) called with "abc" and 5 sends the lines
        /// ^!!^X, ^^^^a, abc°, ^^^^b, 5° and !^^!.
        /// </summary>
        protected object[] Invoke(string methodName, object[] parameters)
        {
            string send_object = C_FB_NAME_PREFIX + methodName + C_NEW_LINE;
            MethodInfo mi = typeof(RfcService).GetMethod(methodName);
            ParameterInfo[] pis = mi.GetParameters();

            for (int i = 0; i < parameters.Length; i++)
            {
                string parameter_name = pis[i].Name;
                AddFields(parameters[i], parameter_name, ref send_object);
            }

            send_object += C_EOF_SUFFIX + C_NEW_LINE;

            string text = Read(send_object);

            return InitObjects(text, pis, parameters, mi.ReturnType);
        }

        /// <summary>
        /// Parses the reply into the array Invoke returns: the return value first (unless void),
        /// then each by-ref parameter in declaration order, as in the SoapHttpClientProtocol result
        /// layout; plain input parameters get no slot. Values are seeded with empty defaults and
        /// then overwritten or extended line by line. If a table row's field count does not match
        /// its target type, ERROR_INTERFACE_CHANGE is shown, the application exits and null is
        /// returned.
        /// </summary>
        private object[] InitObjects(string text, ParameterInfo[] pis, object[] parameters, Type returnType)
        {
            ParameterInfo parameterInfo = null;

            // hash für rückgabewerte
            Hashtable return_values = new Hashtable();

            string parameterName;
            // de-DE uses ',' as the decimal separator and '.' for grouping, so "1.234,5" parses to
            // 1234.5.
            CultureInfo ci = CultureInfo.CreateSpecificCulture("de-DE");

            int return_values_count = 0;
            // String is checked first because it is also a class. Array element types must be
            // reference types for the object[] cast, and class types need a public parameterless
            // constructor. Void and any other value type get no RETURN entry.
            if (returnType == typeof(string))
            {
                return_values.Add(C_RETURN_PARAM, string.Empty);
            }
            else if (returnType.IsArray)
            {
                return_values.Add(C_RETURN_PARAM, (object[])Array.CreateInstance(returnType.GetElementType(), 0));
            }
            else if (returnType.IsClass)
            {
                return_values.Add(C_RETURN_PARAM, Activator.CreateInstance(returnType));
            }
            else if (returnType == typeof(sbyte))
            {
                return_values.Add(C_RETURN_PARAM, (sbyte)0);
            }
            else if (returnType == typeof(decimal))
            {
                return_values.Add(C_RETURN_PARAM, (decimal)0);
            }
            else if (returnType == typeof(int))
            {
                return_values.Add(C_RETURN_PARAM, 0);
            }

            foreach (ParameterInfo p in pis)
            {
                // By-ref arguments are the only ones read back. Their FullName ends with '&', so
                // "Ns.Row[]&" becomes "Ns.Row[]" before Type.GetType resolves it. Only array,
                // string and decimal by-ref types are seeded.
                if (p.ParameterType.IsByRef)
                {
                    Type type = Type.GetType(p.ParameterType.FullName.Substring(0, p.ParameterType.FullName.Length - 1));
                    if (type.IsArray)
                    {
                        return_values.Add(p.Name, (object[])Array.CreateInstance(type.GetElementType(), 0));
                    }
                    else if (type == typeof(string))
                    {
                        return_values.Add(p.Name, string.Empty);
                    }
                    else if (type == typeof(decimal))
                    {
                        return_values.Add(p.Name, (decimal)0);
                    }
                }
            }

            // Each piece is either a header or one data line for the current target.
            foreach (string td in text.Split(C_NEW_LINE.ToCharArray()))
            {
                // The echoed function-name line carries no data.
                if (td.StartsWith(C_FB_NAME_PREFIX))
                {
                    continue;
                }
                else if (td.StartsWith(C_COMP_PREFIX))
                {
                    // A component header switches the target to the parameter of that name. An
                    // unknown name leaves parameterInfo null, so the following data lines go to
                    // the return value, as do any lines before the first header.
                    parameterInfo = null;
                    parameterName = td.Replace(C_COMP_PREFIX, string.Empty);
                    foreach (ParameterInfo p in pis)
                    {
                        if (p.Name.Equals(parameterName))
                        {
                            parameterInfo = p;
                            break;
                        }
                    }
                }
                else
                {
                    try
                    {
                        Type parameterType;
                        string currentParamName;
                        // parametrinfo benutzt?
                        if (parameterInfo != null)
                        {
                            parameterType = parameterInfo.ParameterType;
                            currentParamName = parameterInfo.Name;
                        }
                        else
                        {
                            parameterType = returnType;
                            currentParamName = C_RETURN_PARAM;
                        }

                        // Data lines for plain input parameters are ignored; only by-ref and
                        // return targets are filled.
                        if (parameterType.IsByRef || currentParamName.Equals(C_RETURN_PARAM))
                        {
                            // Leere Punkte
                            if (td.Equals(C_NEW_LINE) || td.Equals(string.Empty))
                            {
                                continue;
                            }

                            // Table target: each data line becomes one new element appended to the
                            // array, so n rows cost n copies of an ever longer array.
                            if (return_values[currentParamName].GetType().IsArray)
                            {
                                object[] values = (object[])return_values[currentParamName];
                                return_values.Remove(currentParamName);

                                Type arrayType = values.GetType().GetElementType();
                                // Arrays cannot grow in place, so a copy one element longer
                                // replaces the Hashtable entry.
                                object[] newValues = (object[])Array.CreateInstance(arrayType, values.Length + 1);

                                for (int i = 0; i < values.Length; i++)
                                {
                                    newValues[i] = values[i];
                                }
                                return_values.Add(currentParamName, newValues);

                                // The element is stored before its fields are set, so it stays in
                                // the array even when some of its fields fail to parse.
                                object lastValues = Activator.CreateInstance(arrayType);
                                newValues[newValues.Length - 1] = lastValues;

                                PropertyInfo[] typeProperties = lastValues.GetType().GetProperties();
                                PropertyInfoList updatePropertyInfoList = new PropertyInfoList(pis.Length);

                                foreach (PropertyInfo pi in typeProperties)
                                {
                                    // nur nicht Boolean Properties
                                    if (pi.PropertyType != typeof(bool))
                                    {
                                        updatePropertyInfoList.Add(pi);
                                    }
                                }

                                // Every field is followed by the delimiter, so n fields split into
                                // n+1 pieces with an empty last one: "A°1,5°" gives ["A","1,5",""]
                                // for two properties. Field i goes to the i-th non-bool property.
                                string[] content = td.Split(C_DELIM.ToCharArray());
                                if (content.Length - 1 == updatePropertyInfoList.Infos.Count)
                                {
                                    for (int i = 0; i < updatePropertyInfoList.Infos.Count; i++)
                                    {
                                        PropertyInfo pi = updatePropertyInfoList.Infos.Values[i];
                                        MethodInfo mi = updatePropertyInfoList.Infos.Values[i].GetSetMethod();

                                        // For decimal and int, an empty field becomes 0. A value
                                        // that fails to parse is logged, the property keeps its
                                        // default, and the row continues.
                                        if (pi.PropertyType == typeof(decimal))
                                        {
                                            if (content[i].Equals(string.Empty))
                                            {
                                                content[i] = "0";
                                            }
                                            try
                                            {
                                                mi.Invoke(lastValues, new object[] { decimal.Parse(content[i], ci) });
                                                continue;
                                            }
                                            catch (Exception e)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(1)[" + updatePropertyInfoList.Infos.Values[i].Name + "/" + content[i] + "] : " + e.Message, e);
                                                continue;
                                            }
                                        }
                                        if (pi.PropertyType == typeof(int))
                                        {
                                            if (content[i].Equals(string.Empty))
                                            {
                                                content[i] = "0";
                                            }
                                            try
                                            {
                                                mi.Invoke(lastValues, new object[] { int.Parse(content[i], ci) });
                                                continue;
                                            }
                                            catch (Exception e)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(2)[" + updatePropertyInfoList.Infos.Values[i].Name + "/" + content[i] + "] : " + e.Message, e);
                                                continue;
                                            }
                                        }
                                        // sbyte is parsed with the current culture, not de-DE.
                                        if (pi.PropertyType == typeof(sbyte))
                                        {
                                            if (content[i].Equals(string.Empty))
                                            {
                                                content[i] = "0";
                                            }
                                            try
                                            {
                                                mi.Invoke(lastValues, new object[] { sbyte.Parse(content[i]) });
                                                continue;
                                            }
                                            catch (Exception e)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(2)[" + updatePropertyInfoList.Infos.Values[i].Name + "/" + content[i] + "] : " + e.Message, e);
                                                continue;
                                            }
                                        }
                                        // Any other property type receives the raw text, so it
                                        // must be a settable string. Otherwise Invoke throws, and
                                        // the outer catch drops the rest of the row.
                                        mi.Invoke(lastValues, new object[] { content[i] });
                                    }
                                }
                                else
                                {
                                    // A field-count mismatch means the reply no longer fits the
                                    // types, so the user is told and the application exits.
                                    BabelContext.Dialog.Show(manager.GetString("ERROR_INTERFACE_CHANGE"));

                                    BabelContext.ExitApplication();
                                    return null;
                                }
                            }
                            else if (return_values[currentParamName].GetType().IsClass && return_values[currentParamName].GetType() != typeof(string))
                            {
                                // Single-structure target: the seeded instance is filled in place,
                                // so when several rows arrive, each one overwrites the fields set
                                // by the previous row.
                                object classType = return_values[currentParamName];

                                PropertyInfo[] typeProperties = classType.GetType().GetProperties();
                                PropertyInfoList updatePropertyInfoList = new PropertyInfoList(pis.Length);

                                foreach (PropertyInfo pi in typeProperties)
                                {
                                    // nur nicht Boolean Properties
                                    if (pi.PropertyType != typeof(bool))
                                    {
                                        updatePropertyInfoList.Add(pi);
                                    }
                                }

                                string[] content = td.Split(C_DELIM.ToCharArray());

                                if (content.Length - 1 == updatePropertyInfoList.Infos.Count)
                                {
                                    for (int i = 0; i < updatePropertyInfoList.Infos.Count; i++)
                                    {
                                        PropertyInfo pi = updatePropertyInfoList.Infos.Values[i];
                                        MethodInfo mi = updatePropertyInfoList.Infos.Values[i].GetSetMethod();

                                        // Same empty-to-zero and log-and-skip rules as for table
                                        // rows, but this branch has no sbyte case.
                                        if (pi.PropertyType == typeof(decimal))
                                        {
                                            if (content[i].Equals(string.Empty))
                                            {
                                                content[i] = "0";
                                            }
                                            try
                                            {
                                                mi.Invoke(classType, new object[] { decimal.Parse(content[i], ci) });
                                                continue;
                                            }
                                            catch (Exception e)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(3)" + e.Message, e);
                                                continue;
                                            }
                                        }
                                        if (pi.PropertyType == typeof(int))
                                        {
                                            if (content[i].Equals(string.Empty))
                                            {
                                                content[i] = "0";
                                            }
                                            try
                                            {
                                                mi.Invoke(classType, new object[] { int.Parse(content[i], ci) });
                                                continue;
                                            }
                                            catch (Exception e)
                                            {
                                                log.Error("SapHttpClientProtocol - InitObjects(4)" + e.Message, e);
                                                continue;
                                            }
                                        }
                                        mi.Invoke(classType, new object[] { content[i] });
                                    }
                                }
                                else if (return_values[currentParamName].GetType() == typeof(string))
                                {
                                    BabelContext.Dialog.Show(manager.GetString("ERROR_INTERFACE_CHANGE"));
                                    BabelContext.ExitApplication();
                                }
                            }
                            else if (return_values[currentParamName].GetType() == typeof(sbyte))
                            {
                                // Scalar targets: delimiters are removed before parsing, so
                                // "12,5°" gives 12.5 for decimal. A later data line replaces an
                                // earlier one.
                                string value = td.Replace(C_DELIM, string.Empty);
                                return_values[currentParamName] = sbyte.Parse(value);
                            }
                            else if (return_values[currentParamName].GetType() == typeof(decimal))
                            {
                                string value = td.Replace(C_DELIM, string.Empty);
                                return_values[currentParamName] = decimal.Parse(value, ci);
                            }
                            else if (return_values[currentParamName].GetType() == typeof(int))
                            {
                                string value = td.Replace(C_DELIM, string.Empty);
                                return_values[currentParamName] = int.Parse(value, ci);
                            }
                            else
                            {
                                // String targets take the line without its delimiters, so "abc°"
                                // becomes "abc".
                                return_values[currentParamName] = td.Replace(C_DELIM, string.Empty);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one line is logged, and parsing continues with the next
                        // line.
                        log.Error("SapHttpClientProtocol - InitObjects(5): " + e.Message, e);
                    }
                } // if
            } // foreach
            // Sized by the number of seeded entries. Example: string F(string a, ref Row[] b)
            // yields [returned string, rows], and a gets no slot.
            object[] result = new object[return_values.Count];

            return_values_count = 0;
            if (returnType != typeof(void))
            {
                result[return_values_count++] = return_values[C_RETURN_PARAM];
            }
            foreach (ParameterInfo pi in pis)
            {
                foreach (DictionaryEntry de in return_values)
                {
                    if (de.Key.Equals(pi.Name))
                    {
                        result[return_values_count++] = de.Value;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Read installs an instance as the process-wide ServicePointManager certificate policy
        /// before each request.
        /// </summary>
        internal class AcceptAllCertificatePolicy : ICertificatePolicy
        {
            public AcceptAllCertificatePolicy()
            {
            }

            // Trust only certificates without validation problems.
            public bool CheckValidationResult(ServicePoint sPoint, X509Certificate cert, WebRequest wRequest, int certProb)
            {
                return certProb == 0;
            }
        }

        /// <summary>
        /// Orders properties by name, ignoring case, with '_' replaced by '!' so that underscores
        /// sort before digits and letters: "A_B" comes before "A1" and "AB".
        /// </summary>
        protected int CompareProperties(System.Reflection.PropertyInfo pi1, System.Reflection.PropertyInfo pi2)
        {
            return String.Compare(pi1.Name.Replace('_', '!'), pi2.Name.Replace('_', '!'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Appends one argument to the request text. Empty strings are left out entirely. An array
        /// gets one header and one line per element, and any other reference type gets one header
        /// and one structure line. Every argument must be non-null, because a null one falls
        /// through to GetType.
        /// </summary>
        private void AddFields(object obj, string parameter_name, ref string text)
        {
            if (obj is string)
            {
                if (!obj.Equals(string.Empty))
                {
                    text += C_COMP_PREFIX + parameter_name + C_NEW_LINE;
                    text += (obj as string);
                    text += C_DELIM;
                    text += C_NEW_LINE;
                }
            } // if
            else if (obj is Array)
            {
                // An empty array still writes its header, with no data lines after it.
                text += C_COMP_PREFIX + parameter_name + C_NEW_LINE;
                foreach (object o in (Array)obj)
                {
                    text += AddStructure(o);
                }
            }
            else if (obj.GetType().IsValueType == false)
            {
                text += C_COMP_PREFIX + parameter_name + C_NEW_LINE;
                text += AddStructure(obj);
            }
            else if (obj is bool && parameter_name.EndsWith(C_SPECIFIED))
            {
            }
            else
            {
                // Value types, including bools of parameters without the suffix, are written with
                // ToString plus a delimiter, so 5 becomes "5°".
                text += C_COMP_PREFIX + parameter_name + C_NEW_LINE;
                text += obj.ToString();
                text += C_DELIM;
                text += C_NEW_LINE;
            }
        }

        /// <summary>
        /// Writes one object as a single line: for each non-bool property in PropertyInfoList
        /// order, the value's ToString followed by the delimiter, with null written as empty.
        /// Properties Name="A" and Qty=3, listed in that order, give "A°3°" plus a carriage return,
        /// the same shape InitObjects expects back.
        /// </summary>
        private string AddStructure(object o)
        {
            string msg = string.Empty;
            Type t = o.GetType();

            PropertyInfo[] typeProperties = t.GetProperties();
            PropertyInfoList updatePropertyInfoList = new PropertyInfoList(typeProperties.Length);
            foreach (PropertyInfo pi in typeProperties)
            {
                // nur nicht Boolean Properties
                if (pi.PropertyType != typeof(bool))
                {
                    updatePropertyInfoList.Add(pi);
                }
            }

            foreach (PropertyInfo value in updatePropertyInfoList.Infos.Values)
            {
                MethodInfo mi_get = value.GetGetMethod();
                object _o = mi_get.Invoke(o, new object[] { });

                if (_o == null)
                {
                    _o = string.Empty;
                }
                msg += _o.ToString();
                msg += C_DELIM;
            }
            msg += C_NEW_LINE;
            return msg;
        }
               
        /// <summary>
        /// Posts the request text as UTF-8 text/plain to Url with the proxy's Credentials and
        /// returns the reply body. On failure it may call itself again with the same text,
        /// automatically when the checker reports NotOk or when the user chooses Yes. Otherwise it
        /// throws WasConnectionErrorException, or SoapCheckerException for other checker results.
        /// </summary>
        internal string Read(string text)
        {
            try
            {
                // The policy is static, so it applies to every later request in the process.
                ServicePointManager.CertificatePolicy = new AcceptAllCertificatePolicy();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.Url);
                request.PreAuthenticate = true;
                request.Credentials = this.Credentials;
                request.Method = "POST";
                request.ContentType = "text/plain";
                Byte[] bytes = Encoding.UTF8.GetBytes(text);
                // ContentLength must be the UTF-8 byte count. This differs from the character
                // count, because the delimiter takes two bytes.
                request.ContentLength = bytes.Length;
                request.AllowWriteStreamBuffering = true;
                // Timeout is in milliseconds, so 1000000 is about 16.7 minutes.
                request.Timeout = 1000000;

                using (Stream newStream = request.GetRequestStream())
                {
                    // Send the data.
                    newStream.Write(bytes, 0, bytes.Length);
                    newStream.Close();
                }

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    //Get response stream
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    // Read string from response stream
                    string data = reader.ReadToEnd();
                    reader.Close();

                    return data;
                }
            }
            catch (Exception e)
            {
                log.Error("SapHttpClientProtocol - Read: " + e.Message, e);
                log.ErrorFormat("Signal quality: {0} %", BabelContext.WirelessConnection.Percent);

                string message = manager.GetString("ERROR_CONNECTING_WAS");

                if (SapProtocolOptions.ExtendRetryMessage)
                {
                    message = message + "\n" + manager.GetString("ERROR_CONNECTING_WAS_EXTENSION");
                }

                // No is the default, so with IgnoreConnectionError set no dialog appears and the
                // call ends in WasConnectionErrorException.
                var dialogResult = BabelDialogResult.No;
                if (!SapProtocolOptions.IgnoreConnectionError)
                {
                    if (SapProtocolOptions.SoapProcessChecker.IsAvailable)
                    {
                        log.Error(string.Format("Soap checker {0} is available. A check is starting", 
                            SapProtocolOptions.SoapProcessChecker.SoapCheckerName));
                        var soapProcessCheckerResult = SapProtocolOptions.SoapProcessChecker.Check();
                        log.Error(string.Format("Soap checker result: {0}.", soapProcessCheckerResult));
                        switch (soapProcessCheckerResult)
                        {
                            case SoapProcessCheckerResult.NotOk:
                                log.Error("Retry is automtically started regarding to the soap checker result.");
                                // The automatic retry recurses, so repeated NotOk results nest
                                // calls until one Read succeeds or the checker reports something
                                // else.
                                var soapProcessCheckerNotOkResult = Read(text);
                                SapProtocolOptions.Reset();
                                return soapProcessCheckerNotOkResult;
                            case SoapProcessCheckerResult.RetryLimitReached:
                                SapProtocolOptions.SoapProcessChecker.ResetCountdownToDefault();
                                dialogResult = BabelContext.Dialog.Show(message, string.Empty,
                                    BabelMessageBoxButtons.YesNoExit);
                                break;
                            default:
                                // Any other checker result ends the call here without resetting
                                // the options.
                                throw new SoapCheckerException(soapProcessCheckerResult);
                        }
                    }
                    else
                    {
                        dialogResult = BabelContext.Dialog.Show(message, string.Empty, BabelMessageBoxButtons.YesNoExit);
                    }
                }
                // Yes retries with the same text. Every other choice resets the options and throws
                // WasConnectionErrorException, and Exit first exits the application.
                switch (dialogResult)
                {
                    case BabelDialogResult.Yes:
                        log.Error("Retry selected");
                        var retryResult = Read(text);
                        SapProtocolOptions.Reset();
                        return retryResult;

                    case BabelDialogResult.No:
                        log.Error("Continue without retry selected");
                        SapProtocolOptions.Reset();
                        throw new WasConnectionErrorException();

                    case BabelDialogResult.Exit:
                        log.Error("Exit application selected");
                        SapProtocolOptions.Reset();
                        BabelContext.ExitApplication();
                        throw new WasConnectionErrorException();
                    default:
                        log.Error("Do not exit application selected");
                        SapProtocolOptions.Reset();
                        throw new WasConnectionErrorException();
                }
            }
        }
    }
}
