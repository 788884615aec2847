using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.BO
{
	/// <summary>
    /// 	<para>Class creation date: May 13, 2009</para>
	/// 	<para>Class used to store information about the logged in customer.</para>
	/// </summary>
	public class Customer
	{
		#region Private fields
		/// <summary>
		/// Block codes are compared with the raw field values in the description properties. An
		/// unknown code yields an empty description but still blocks in BlockCheck.
		/// </summary>
		private const string AufSdOverallBlock = "01";
		private const string AufSdAllFreeOfCharge = "02";
		private const string AufSdOnlyCashSale = "03";
        private const string AufSdSalsaDefaultCust = "DF";

		private const string FakSdCalculationMissing = "01";
		private const string FakSdComplConfirmMissing = "02";
		private const string FakSdPricesIncomplete = "03";
		private const string FakSdCheckTermsOfPaymt = "04";
		private const string FakSdChecktermsOfDlv = "05";
		private const string FakSdCheckCreditMemo = "08";
		private const string FakSdCheckDebitMemo = "09";

		private const string LifSdCreditLimit = "01";
		private const string LifSdPoliticalReasons = "02";
		private const string LifSdBottleneckMaterial = "03";
		private const string LifSdExportPapersMissing = "04";
		private const string LifSdCheckFreeOfChDlv = "05";
		private const string LifSdNoPrinting = "06";
		private const string LifSdChangeInQuantity = "07";
		private const string LifSdKanbanDelivery = "08";
		private const string LifSdJitDelivery = "09";
		/// <summary>
		/// "90" and "01" produce the same credit-limit text.
		/// </summary>
		private const string LifSdCreditLimit2 = "90";
		private const string LifSdOverallBlockPort = "91";
		private const string LifSdCustomerMasterAdj = "92";

		/// <summary>
		/// Account group compared exactly, case-sensitively, in IsFenvovanPlantCustomer.
		/// </summary>
		private const string CustomerAccountGroupFenvovanPlant = "PLDE";

		private ZMCT_S_CUSTOMERDATA customer;

		/// <summary>
		/// Contacts are keyed by CustomerContact.GetDictionaryId(party function, customer number).
		/// For each key, the first contact added is kept.
		/// </summary>
		private Dictionary<string, CustomerContact> contacts = new Dictionary<string, CustomerContact>();

		/// <summary>
		/// 	<para>Container which will be updated to offline-DB when a delivery is booked</para>
		/// </summary>
		private List<OfflineContainer> offlineContainer = new List<OfflineContainer>();


		/// <summary>
		/// Captured once when the customer is created, so a later change to the context's resource
		/// manager is not picked up by this instance.
		/// </summary>
		private IBabelResourceManager manager = BabelContext.BabelResourceManager;
		#endregion Private fields

		#region Constructor
		/// <summary>
		/// 	Initializes a new instance of the <see cref="Customer"/> class.
		/// </summary>
		/// <param name="customer">Internal customer representation.</param>
		public Customer(ZMCT_S_CUSTOMERDATA customer)
		{
			this.customer = customer;
		}

		/// <summary>
		/// 	Initializes a new instance of the <see cref="Customer"/> class.
		/// </summary>
		public Customer()
		{
			customer = new ZMCT_S_CUSTOMERDATA();
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// 	Gets the customer sales order block.
		/// </summary>
		/// <value>The customer sales order block.</value>
		public string AufSd
		{
			get
			{
				return customer.AUFSD;
			}
			set
			{
				customer.AUFSD = value;
			}
		}

		/// <summary>
		/// 	Gets the customer casual sales flag.
		/// </summary>
		/// <value>The customer casual sales flag.</value>
		public string CasSd
		{
			get
			{
				return customer.CASSD;
			}
			set
			{
				customer.CASSD = value;
			}
		}

		/// <summary>
		/// 	Gets the customer sales block.
		/// </summary>
		/// <value>The customer sales block.</value>
		public string FakSd
		{
			get
			{
				return customer.FAKSD;
			}
			set
			{
				customer.FAKSD = value;
			}
		}

		/// <summary>
		/// 	Gets the customer number.
		/// </summary>
		/// <value>The customer number.</value>
		public string KunNr
		{
			get
			{
				return customer.KUNNR;
			}
			set
			{
				customer.KUNNR = value;
			}
		}

		/// <summary>
		/// 	Gets the customer delivery block.
		/// </summary>
		/// <value>The customer delivery block.</value>
		public string LiefSd
		{
			get
			{
				return customer.LIFSD;
			}
			set
			{
				customer.LIFSD = value;
			}
		}

		/// <summary>
		/// 	Gets the customer central sales block.
		/// </summary>
		/// <value>The customer central sales block.</value>
		public string Sperr
		{
			get
			{
				return customer.SPERR;
			}
			set
			{
				customer.SPERR = value;
			}
		}

		/// <summary>
		/// 	Gets the customer sales office.
		/// </summary>
		/// <value>The customer sales office.</value>
		public string Vkbur
		{
			get
			{
				return customer.VKBUR;
			}
		}
		/// <summary>
		/// Gets the customer Account group.
		/// </summary>
		/// <value>The customer account group.</value>
		public string KtoKd
		{
			get
			{
				return customer.KTOKD;
			}
			set
			{
				customer.KTOKD = value;
			}
		}

        /// <summary>
        /// Gets contacts
        /// </summary>
        /// <value>Combination of Sold-to and Ship-To</value>
        public ICollection<CustomerContact> Contacts
        {
            get
            {
                // This is a live view of the dictionary values, so later AddContact calls show up
                // in it. Dictionary order is not defined.
                return contacts.Values;
            }
        }

		/// <summary>
		/// 	Gets the offline containers.
		/// </summary>
		/// <value>The offline containers.</value>
		public List<OfflineContainer> OfflineContainer
		{
			get
			{
				return offlineContainer;
			}
		}
		#endregion Public properties

		#region Public readonly-properties
		/// <summary>
		/// <para>Returns a readable string for the Sales Order Block AUFSD</para>
		/// </summary>
		public string AufSdTypeDescription
		{
			get
			{
				// A null or unlisted code falls to the default case and returns an empty string.
				string Description = string.Empty;
				switch (AufSd)
				{
					case AufSdOverallBlock:
						Description = manager.GetString("CUST_BLOCK_AUFSD_OVERALL");
						break;
					case AufSdAllFreeOfCharge:
						Description = manager.GetString("CUST_BLOCK_AUFSD_FREE_OF_CHARGE");
						break;
					case AufSdOnlyCashSale:
						Description = manager.GetString("CUST_BLOCK_AUFSD_ONLY_CASH_SALE");
						break;
					case AufSdSalsaDefaultCust:
						Description = manager.GetString("CUST_BLOCK_AUFSD_SALSA_DEFAULT");
						break;
					default:
						{
							break;
						}
				}

				return Description;
			}
		}

		/// <summary>
		/// <para>Returns a readable string for the Sales Block FAKSD</para>
		/// </summary>
		public string FakSdDescription
		{
			get
			{
				string Description = string.Empty;
				switch (FakSd)
				{
					case FakSdCalculationMissing:
						Description = manager.GetString("CUST_BLOCK_FAKSD_CALC_MISSING");
						break;
					case FakSdComplConfirmMissing:
						Description = manager.GetString("CUST_BLOCK_FAKSD_COMPL_CONFIRM_MISSING");
						break;
					case FakSdPricesIncomplete:
						Description = manager.GetString("CUST_BLOCK_FAKSD_PRICES_INCOMPLETE");
						break;
					case FakSdCheckTermsOfPaymt:
						Description = manager.GetString("CUST_BLOCK_FAKSD_CHECK_TERMS_PAY");
						break;
					case FakSdChecktermsOfDlv:
						Description = manager.GetString("CUST_BLOCK_FAKSD_CHECK_TERMS_DLV");
						break;
					case FakSdCheckCreditMemo:
						Description = manager.GetString("CUST_BLOCK_FAKSD_CREDIT_MEMO");
						break;
					case FakSdCheckDebitMemo:
						Description = manager.GetString("CUST_BLOCK_FAKSD_DEBIT_MEMO");
						break;
					default:
						{
							break;
						}
				}

				return Description;
			}
		}

		/// <summary>
		/// <para>Returns a readable string for the Delivery Block LIFSD</para>
		/// </summary>
		public string LifSdDescription
		{
			get
			{
				string Description = string.Empty;
				switch (LiefSd)
				{
					case LifSdCreditLimit:
					case LifSdCreditLimit2:
						Description = manager.GetString("CUST_BLOCK_LIFSD_CREDIT_LIMIT");
						break;
					case LifSdPoliticalReasons:
						Description = manager.GetString("CUST_BLOCK_LIFSD_POLITICAL");
						break;
					case LifSdBottleneckMaterial:
						Description = manager.GetString("CUST_BLOCK_LIFSD_BOTTLENECK");
						break;
					case LifSdExportPapersMissing:
						Description = manager.GetString("CUST_BLOCK_LIFSD_EXPORT_PAPERS");
						break;
					case LifSdCheckFreeOfChDlv:
						Description = manager.GetString("CUST_BLOCK_LIFSD_FREE_OF_CH");
						break;
					case LifSdNoPrinting:
						Description = manager.GetString("CUST_BLOCK_LIFSD_NO_PRINTING");
						break;
					case LifSdChangeInQuantity:
						Description = manager.GetString("CUST_BLOCK_LIFSD_CHANGE_QUANTITY");
						break;
					case LifSdKanbanDelivery:
						Description = manager.GetString("CUST_BLOCK_LIFSD_KANBAN");
						break;
					case LifSdJitDelivery:
						Description = manager.GetString("CUST_BLOCK_LIFSD_JIT");
						break;
					case LifSdOverallBlockPort:
						Description = manager.GetString("CUST_BLOCK_LIFSD_OVERALL");
						break;
					case LifSdCustomerMasterAdj:
						Description = manager.GetString("CUST_BLOCK_LIFSD_CUSTOMER_MASTER");
						break;
					default:
						{
							break;
						}
				}

				return Description;
			}
		}

		/// <summary>
		/// <para>Returns whether this customer is a "Plant" customer.</para>
		/// </summary>
		public bool IsFenvovanPlantCustomer
		{
			get
			{
				return this.customer.KTOKD.Equals(CustomerAccountGroupFenvovanPlant);
			}
		}

		/// <summary>
		/// <para>Same as IsFenvovanPlantCustomer: the customer is one of the company's own plants.</para>
		/// </summary>
		public bool IsMesserPlantCustomer
		{
			get
			{
				return this.IsFenvovanPlantCustomer;
			}
		}

        private CustomerText defaultCustomerText = null;
		public CustomerText DefaultCustomerText
		{ 
			get	{ return this.defaultCustomerText; }
			set
			{
				this.defaultCustomerText = value;
			}
		}


		#endregion Public readonly-properties

		/// <summary>
		/// Shows one dialog per set block, AufSd first and then LiefSd, so both can appear. It then
		/// throws InvalidCustomerNumberException with an empty message. FakSd and Sperr are not
		/// checked here.
		/// </summary>
		public void BlockCheck()
		{
			bool Block = false;
			// Any non-empty code blocks, including codes with no known description.
			if (AufSd.Equals(string.Empty) == false)
			{
				BabelContext.Dialog.Show(string.Format(manager.GetString("CUST_BLOCK_AUFSD"), KunNr, AufSdTypeDescription));
				Block = true;
			}

			if (LiefSd.Equals(string.Empty) == false)
			{
				BabelContext.Dialog.Show(string.Format(manager.GetString("CUST_BLOCK_LIFSD"), KunNr, LifSdDescription));
				Block = true;
			}

			if (Block)
			{
				throw new InvalidCustomerNumberException(string.Empty);
			}
		}

        /// <summary>
        /// Checks, whether the customer has the given Ship-To
        /// </summary>
        /// <param name="shipTo">Ship-To</param>
        /// <returns>True, if the customer has the given Ship-To</returns>
		public bool HasShipToParty(string shipTo)
		{
            // Ship-to contacts are stored under party function "WE".
            string id = Vallalor.Babel.BO.CustomerContact.GetDictionaryId("WE", shipTo);
			return contacts.ContainsKey(id);
		}

		public bool AllowsExtraload(string shipTo, bool isSoldTo)
		{
			// Sold-to lookups use party function "AG" and all others use "WE". The shipTo argument
			// is the customer number in both cases.
			string id = Vallalor.Babel.BO.CustomerContact.GetDictionaryId(isSoldTo ? "AG" : "WE", shipTo);
			if (contacts.ContainsKey(id))
			{
				return contacts[id].AllowsExtraload;
			}
			else
			{
				// An unknown contact never allows extra load.
				return false;
			}
		}

        public void AllowsContainerDelivery(IContainer container, string shipTo)
        {
            // Without a matching ship-to contact, the container check is skipped entirely.
            string id = Vallalor.Babel.BO.CustomerContact.GetDictionaryId("WE", shipTo);
            if (contacts.ContainsKey(id))
            {
                contacts[id].AllowsContainerDelivery(container);
            }
        }

        /// <summary>
        /// Adds Ship-To or Sold-To to the contact list
        /// </summary>
        /// <param name="cc">The customer contact to add</param>
        public void AddContact(CustomerContact cc)
        {
            string id = cc.DictionaryId;
            // A duplicate key is ignored silently and the existing contact stays.
            if (!contacts.ContainsKey(id))
            {
                contacts.Add(id, cc);
            }
        }

        /// <summary>
        /// Gets a specific customer contact by Party-Func and Custom-Number
        /// </summary>
        /// <param name="ParVw">Party function</param>
        /// <param name="KunNr2">Custom number</param>
        /// <returns>The correct contact</returns>
        public CustomerContact GetContact(string ParVw, string KunNr2)
        {
            string id = CustomerContact.GetDictionaryId(ParVw, KunNr2);
            if (contacts.ContainsKey(id))
            {
                return contacts[id];
            }

            // Returns null when there is no contact with this function and number; callers must
            // check for it.
            return null;
        }
	}
}
