using System;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Validating.ErrorHandler;

namespace Vallalor.Babel.Validating
{
    /// <summary>
    /// Reads the Validation.xml file to transfer the contents to the appropriate data structure.
    /// 
    /// Validation.xml-Structure:
    ///  validation
    ///   handler / configuration
    ///    check
    ///     collects
    /// 
    /// On Init the ErrorHandlers are stored in a hashtable, whose key consists of reference#transaction
    /// and contains an instance of the specified IValidationErrorHandler.
    /// In case of not specified instances, the default handler will be taken instead.
    /// </summary>
    public class Configuration
    {
        private const String NodeValidation = "validation";
        private const String NodeConfiguration = "configuration";
        private const String NodeHandler = "handler";
        private const String NodeCheck = "check";
        private const String NodeCollects = "collects";
        private const String AttName = "name";
        private const String AttClass = "class";
        private const String AttReference = "reference";
        private const String AttTransaction = "transaction";
        private const String AttPosition = "position";

        /// <summary>
        /// Configurations keyed "reference#transaction"; an empty reference gives keys such as
        /// "#Picking" and "#" for the fallbacks.
        /// </summary>
        private static Hashtable instances = new Hashtable();
        /// <summary>
        /// Handler instances are shared by every caller with the same key.
        /// </summary>
        private static Hashtable handler = new Hashtable();

        private static Configuration currentConf;
        /// <summary>
        /// The collect list of the check being read; collects nodes are appended to the most recent
        /// check.
        /// </summary>
        private static List<ValidatingError> currentNode;

        private String name;
        private String transaction;
        private ValidatingError[] errors;
        private Hashtable collectedErrors;

        private static bool isInitialized = false;
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// The checks array is sized by the child node count, so every child of a configuration
        /// node should be a check.
        /// </summary>
        private Configuration(String name, String transaction, int checkCount)
        {
            this.name = name;
            this.transaction = transaction;
            errors = new ValidatingError[checkCount];
            collectedErrors = new Hashtable();
        }

        private String Key
        {
            get
            {
                return GenerateKey(name, transaction);
            }
        }

        /// <summary>
        /// The transaction name of the file is written as the enum writes it (GetKey uses
        /// ToString), since Transactions holds SAP authorisation keys as second names of the same
        /// values and ToString may give either name (StockTaking as "inventory").
        /// </summary>
        private static String GenerateKey(String name, String transaction)
        {
            return name + "#" + (transaction.Length > 0 ? Enum.Parse(typeof(Transactions), transaction).ToString() : transaction);
        }

        /// <summary>
        /// Initializes the Configuration.
        /// </summary>
        /// <param name="fileName">Filepath of the validation.xml.</param>
        public static void Init(String fileName)
        {
            // Loading happens only once, and later calls with another file are ignored.
            if (!isInitialized)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs in the file are not fetched.
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlNodeList list = doc.SelectNodes("/" + NodeValidation);
                if (list.Count == 0)
                {
                    throw new Exception("no root node " + NodeValidation);
                }
                ReadNodes(list);
                // A failure while loading leaves isInitialized false, so Init can be called again.
                isInitialized = true;
            }
        }

        /// <summary>
        /// Reads all nodes from xml-file.
        /// </summary>
        /// <param name="list">XmlNodeList</param>
        private static void ReadNodes(XmlNodeList list)
        {
            foreach (XmlNode node in list)
            {
                switch (node.Name)
                {
                    case NodeHandler:
                        try
                        {
                            // A handler whose class cannot be created or whose key is a duplicate
                            // is logged and skipped, which can leave no handler under that key.
                            handler.Add(GenerateKey(node.Attributes[AttReference].Value, node.Attributes[AttTransaction].Value), Activator.CreateInstance(Type.GetType(node.Attributes[AttClass].Value)));
                        }
                        catch (Exception ex)
                        {
                            log.Error("Configuration - ReadNodes", ex);
                        }
                        break;
                    case NodeConfiguration:
                        currentConf = new Configuration(node.Attributes[AttReference].Value, node.Attributes[AttTransaction].Value, node.ChildNodes.Count);
                        // A duplicate reference/transaction pair throws ArgumentException and
                        // stops the loading.
                        instances.Add(currentConf.Key, currentConf);
                        ReadNodes(node.ChildNodes);
                        break;
                    case NodeCheck:
                        currentConf.Add(node);
                        ReadNodes(node.ChildNodes);
                        break;
                    case NodeCollects:
                        // A collects node read before any check has run throws, because
                        // currentNode is still null.
                        currentNode.Add(GetValidatingError(node.Attributes[AttName].Value));
                        break;
                    default:
                        ReadNodes(node.ChildNodes);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the corresponding ValidatingError. If the input string is not part of the enum
        /// ValidatingError, you'll receive ValidatingError.UnexpectedError instead.
        /// </summary>
        /// <param name="name">String representation of error.</param>
        /// <returns>The specified error or UnexpectedError if the string is not contained in enum ValidatingError.</returns>
        private static ValidatingError GetValidatingError(String name)
        {
            FieldInfo info = null;
            try
            {
                info = typeof(ValidatingError).GetField(name);
            }
            catch (Exception ex)
            {
                log.Error("Configuration - GetValidatingError", ex);
            }
            // Unknown names become UnexpectedError instead of failing.
            return info != null ? (ValidatingError)info.GetValue(null) : ValidatingError.UnexpectedError;
        }

        /// <summary>
        /// Adds a children validation.
        /// </summary>
        /// <param name="node">Check node holding the name of the error and its position.</param>
        private void Add(XmlNode node)
        {
            // A new list is started for each check, so the collects that follow belong to this
            // check.
            currentNode = new List<ValidatingError>();
           
            // Positions start at 1; for example position 3 fills errors[2], and a position of 0 or
            // one beyond the count throws.
            errors[Convert.ToInt16(node.Attributes[AttPosition].Value) - 1] = GetValidatingError(node.Attributes[AttName].Value);
            if (node.ChildNodes.Count > 0)
            {
                // Only checks with child nodes are registered as collecting, and one error name
                // may be registered only once per configuration.
                collectedErrors.Add(GetValidatingError(node.Attributes[AttName].Value), currentNode);
            }
        }

        /// <summary>
        /// Retrieves the key to access the hashtable.
        /// </summary>
        /// <param name="reference">The rereference by which the validation is executed.</param>
        /// <param name="transaction">The associated transaction code.</param>
        /// <returns></returns>
        private static String GetKey(object reference, Transactions transaction)
        {
            // Must match the reference values in the file, which are full type names.
            return reference.GetType().ToString() + "#" + transaction.ToString();
        }

        /// <summary>
        /// Returns an instance of configuration with the corresponding configured validations.
        /// The lookup is done using reference and transaction.
        /// A lookup is done in the following way:
        ///  * First we search for an instance in the instances-Hashtable with reference and transaction
        ///  * Second we search for an instance with transaction only
        ///  * Third we take the default.
        /// </summary>
        /// <param name="reference">Reference for which the config should be read.</param>
        /// <param name="transaction">Transaction for which the config should be read.</param>
        /// <returns>An instance of Configuration corresponding to the specified reference and transaction-code or the default if no such defined.</returns>
        public static Configuration GetInstance(object reference, Transactions transaction)
        {
            if (instances.ContainsKey(GetKey(reference, transaction)))
            {
                return instances[GetKey(reference, transaction)] as Configuration;
            }
            else if (instances.ContainsKey("#" + transaction.ToString()))
            {
                return instances["#" + transaction.ToString()] as Configuration;
            }
            else
            {
                // Returns null when there is no default "#" configuration.
                return instances["#"] as Configuration;
            }
        }

        /// <summary>
        /// Returns an instance of IValidationErrorHandler corresponding to the reference and the transaction.
        /// The lookup is done in the following way:
        /// * First it is searched for an instance with the correct reference and transaction given
        /// * Second it is searched for an instance with the transaction only
        /// * Third it returns the default.
        /// </summary>
        /// <param name="reference">Reference for which the Handler should be obtained.</param>
        /// <param name="transaction">Transaction for which the Handler should be obtained.</param>
        /// <returns>An instance of IValidationErrorHandler corresponding to the specified reference and transaction-code or the default handler if no such defined.</returns>
        internal static IValidationErrorHandler GetHandler(object reference, Transactions transaction)
        {
            IValidationErrorHandler currentHandler;
            if (handler.ContainsKey(GetKey(reference, transaction)))
            {
                currentHandler = handler[GetKey(reference, transaction)] as IValidationErrorHandler;
            }
            else if (handler.ContainsKey("#" + transaction.ToString()))
            {
                currentHandler = handler["#" + transaction.ToString()] as IValidationErrorHandler;
            }
            else
            {
                currentHandler = handler["#"] as IValidationErrorHandler;
            }

            // Because handlers are shared, the configuration is reset on every lookup, and the
            // last caller's configuration wins.
            currentHandler.Configuration = Configuration.GetInstance(reference, transaction);

            return currentHandler;
        }

        /// <summary>
        /// Returns true, if the specified error is collected as error and have to be added to its mother error.
        /// </summary>
        /// <param name="error">A validation error as referenced in Validators.ValidatingError.</param>
        /// <returns>True if the validation error is collected and have to be added to its mother error.</returns>
        public Boolean Collects(ValidatingError error)
        {
            return collectedErrors.ContainsKey(error);
        }

        /// <summary>
        /// Gets all collected errors by the specified validation error.
        /// </summary>
        /// <param name="error">A validation error as referenced in Validating.ValidatingError.</param>
        /// <returns>An array of collected validation error or an empty array, if there are no collected errors..</returns>
        public ValidatingError[] GetCollected(ValidatingError error)
        {
            try
            {
                // An error with no collected list ends in the catch and returns an empty array.
                return (collectedErrors [error] as List<ValidatingError>).ToArray();   
            }
            catch (Exception ex)
            {
                log.Error("Configuration - GetCollected", ex);
                return new ValidatingError[0];
            }
        }

        public ValidatingError[] Errors
        {
            get
            {
                // Positions that no check filled keep the enum default value.
                return errors;
            }
        }
    }
}
