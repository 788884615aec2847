/*
 * An exception that gathers the containers rejected for a customer and builds one message naming
 * the earliest production date, that date's customer number and the list of barcodes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation.Exceptions
{
    class ContainerNotAllowedForCustomerException: System.Exception
    {
        public ContainerNotAllowedForCustomerException(IContainer container, DateTime productionDate, string customerNumber)
        {
            this.productionDate = productionDate;
            this.customerNumber = customerNumber;
            containers.Add(container);
        }

        public DateTime ProductionDate
        {
            get
            {
                return productionDate;
            }
        }

        public string CustomerNumber
        {
            get
            {
                return customerNumber;
            }
        }

        /// <summary>
        /// A container already in the list is ignored and does not affect the date. An earlier date
        /// replaces both date and customer: built with a container produced on day 10 for customer
        /// A, adding one from day 5 for customer B makes the message report day 5 and B, while
        /// adding one from day 12 only extends the barcode list.
        /// </summary>
        public void AddContainer(IContainer container, DateTime productionDate, string customerNumber)
        {
            if (!containers.Contains(container))
            {
                containers.Add(container);
                if (productionDate < this.productionDate)
                {
                    this.productionDate = productionDate;
                    this.customerNumber = customerNumber;
                }
            }
        }

        private DateTime productionDate;
        private string customerNumber;
        private List<IContainer> containers = new List<IContainer>();

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        /// <summary>
        /// The date uses the current culture's short format, leading zeros are cut from the
        /// customer number, and the barcode list follows after a blank line.
        /// </summary>
        public override string Message
        {
            get
            {
                if (containers.Count > 0)
                {
                    return string.Format(
                        manager.GetString("ERROR_CONTAINERS_TOO_NEW"),
                        productionDate.ToShortDateString(),
                        StringUtil.CutLeadingZeros(customerNumber)
                        ) +
                        "\n\n" + StringUtil.CreateBarcodeList(containers, true);
                }
                return base.Message;
            }
        }
    }
}
