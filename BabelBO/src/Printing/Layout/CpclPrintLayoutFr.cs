using System;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.Util;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Delivery note for a CPCL label printer as one continuous label (the printer starts a new
    /// label when one grows too long): header with company, plant and customer, a table per item
    /// category with quantities (and units) in a right-hand column, summaries, free text and
    /// signatures. The language variants change the header, summary and signature parts through
    /// the flags and virtual members. A fill batch gets a batch label instead.
    /// </summary>
    public class CpclPrintLayoutFr : ACpclPrintLayout
    {
        private const int tabHeader = 20;
        private const int tabDescription = 11;
        private const int tabBatch = 13;
        private const int tabBarcode = 13;

        private const int linefeedSignature = 3;

        /// <summary>
        /// Start of the quantity column (its heading) and the column the quantities end at; the
        /// unit follows after one blank when printUnits is set, so tabQuantityEnd must leave room
        /// for it.
        /// </summary>
        protected int tabQuantity = 51;
        protected int tabQuantityEnd = 60;
        protected bool printUnits = false;
        /// <summary>
        /// Whether the summaries list the delivered and returned containers by kind (cylinders,
        /// bundles, pallets, others, content) below the totals per unit.
        /// </summary>
        protected bool printSummaryContent = true;

        public CpclPrintLayoutFr() : base()
        {
            lineLength = 60;
            hOffset = 50;
            linefeedsAtEnd = 4;

            Flush();
        }

        public override void FillWithContent(IPrintableContent content)
        {
            base.FillWithContent(content);

            // The layout is also the label printer's fallback (PrintLabelOperation), so a fill
            // batch gets its batch label.
            FillBatch fillBatch = content as FillBatch;
            if (fillBatch != null)
            {
                AddLine(new PrintItem(manager.GetString("PRINT_BATCH_NUMBER", CultureInfo), DefaultFontSize));
                AddLine(new PrintItem(fillBatch.BatchNumber, FontType.Large));
                LineFeed();
                AddLine(new PrintItem(manager.GetString("PRINT_BESTBEFOREDATE", CultureInfo), DefaultFontSize));
                AddLine(new PrintItem(string.Empty, FontType.Large));
                LineFeed();
                return;
            }

            delivery = content as Delivery;
            if (delivery == null)
            {
                throw new ArgumentException("delivery cannot be null");
            }

            number = delivery.CreationNumber;

            log.Debug(string.Format("[CpclPrintLayoutFr] {0} = {1}", manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo), number));

            // Each section is wrapped on its own, so a failure in one is logged and the note still
            // prints with the remaining sections.
            try
            {
                AddHeader(false, true);
            }
            catch (Exception exc)
            {
                log.Debug("PrintLayout.AddHeader:", exc);
            }

            // A rejected delivery prints a calling card instead of the item tables.
            if (delivery.Rejection == null)
            {
                try
                {
                    AddCategoryTable(delivery.GetDeliveryItems(DeliveryItemType.Outbound), manager.GetString("DELIVERY_NOTE_DELIVERED", CultureInfo));
                    AddCategoryTable(delivery.GetDeliveryItems(DeliveryItemType.AnyReturn), manager.GetString("DELIVERY_NOTE_RETURNED", CultureInfo));
                    AddCategoryTable(delivery.GetDeliveryItems(DeliveryItemType.Claim), delivery.IsGmDelivery ? manager.GetString("DELIVERY_NOTE_RETURNED_FULL", CultureInfo) : manager.GetString("DELIVERY_NOTE_CLAIMED", CultureInfo));
                    AddCategoryTable(delivery.GetDeliveryItems(DeliveryItemType.Service), manager.GetString("DELIVERY_NOTE_SERVICES", CultureInfo));
                }
                catch (Exception exc)
                {
                    log.Debug("PrintLayout.AddItems:", exc);
                }

                try
                {
                    AddSummaries(false);
                }
                catch (Exception exc)
                {
                    log.Debug("PrintLayout.AddSummaries:", exc);
                }
            }
            else
            {
                try
                {
                    AddCallingCard();
                }
                catch (Exception exc)
                {
                    log.Debug("PrintLayout.AddCallingCard:", exc);
                }
            }

            AddFreeText();

            try
            {
                AddESignatureImage(linefeedSignature, true);
            }
            catch (Exception exc)
            {
                log.Debug("PrintLayout.AddESignature:", exc);
            }

            try
            {
                // The customer signs only a delivery that was not rejected.
                AddSignature(delivery.Rejection == null, false, true, false);
            }
            catch (Exception exc)
            {
                log.Debug("PrintLayout.AddSignature:", exc);
            }

            for (int i = 0; i < linefeedsAtEnd; i++)
            {
                LineFeed();
            }
        }

        protected virtual string PrintedPlantName
        {
            get { return session.Plant.Name1; }
        }

        /// <summary>
        /// Plant number and name, e.g. "P100 - Plant name".
        /// </summary>
        protected virtual string PrintedPlantDescription
        {
            get { return session.Plant.Description; }
        }

        /// <summary>
        /// Title with the delivery number, the company lines, the plant (with its address if
        /// plantAddress), the user (if userInfo), the date, then what the delivery goes to: cost
        /// center ("05"), production order ("08") or the customer.
        /// </summary>
        protected virtual void AddHeader(bool plantAddress, bool userInfo)
        {
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_LABEL", CultureInfo) + " " + StringUtil.CutLeadingZeros(number));
            AddLine(new PrintItem(strBuffer.ToString(), FontType.Large));
            LineFeed();

            AddCompanyInfoLines(CompanyCodeSpecificTextUtil.Instance.GetText(TextId.CompanyName, true, CultureInfo.TwoLetterISOLanguageName));

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, PrintedPlantName, true);
            AddLine();
            InsertAtLineIndex(tabHeader, PrintedPlantDescription, true);
            AddLine();

            if (plantAddress)
            {
                InsertAtLineIndex(tabHeader, session.Plant.Stras, true);
                AddLine();
                InsertAtLineIndex(tabHeader, session.Plant.Pstlz + " " + session.Plant.Ort01, true);
                AddLine();

                if (!session.Plant.TelephoneNumber.Equals(string.Empty))
                {
                    InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_PHONE_NUMBER", CultureInfo) + ":");
                    InsertAtLineIndex(tabHeader, session.Plant.TelephoneNumber, true);
                    AddLine();
                }
            }

            if (userInfo)
            {
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_MESSER", CultureInfo) + ":");
                InsertAtLineIndex(tabHeader, PrintedUserName, true);
                AddLine();
            }

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DATE", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, StringUtil.GetDateString(DateTime.Now));
            AddLine();

            LineFeed();

            switch (delivery.DeliveryType)
            {
                case Delivery.LfArtCostcenter:
                    InsertAtLineIndex(manager.GetString("COSTCENTER_ID", CultureInfo) + ":");
                    InsertAtLineIndex(tabHeader, delivery.Costcenter.Id, true);
                    AddLine();

                    InsertAtLineIndex(manager.GetString("COSTCENTER", CultureInfo) + ":");
                    InsertAtLineIndex(tabHeader, delivery.Costcenter.Name, true);
                    AddLine();
                    break;
                case Delivery.LfArtProductionOrder:
                    InsertAtLineIndex(manager.GetString("PRODUCTION_ORDER", CultureInfo) + ":");
                    InsertAtLineIndex(tabHeader, delivery.ProductionOrder.Id, true);
                    AddLine();
                    break;
                default:
                    AddCustomer();
                    break;
            }
        }

        /// <summary>
        /// One line per line of the company text, from the column of the header values; long
        /// lines are wrapped. An empty text prints nothing.
        /// </summary>
        protected virtual void AddCompanyInfoLines(string companyText)
        {
            if (!string.IsNullOrEmpty(companyText))
            {
                foreach (string line in CutString2Length(companyText, lineLength - tabHeader))
                {
                    InsertAtLineIndex(tabHeader, line, true);
                    AddLine();
                }

                LineFeed();
            }
        }

        private void AddCustomer()
        {
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, StringUtil.CutLeadingZeros(delivery.OrderNumber), true);
            AddLine();

            if (!delivery.CustomerOrderNumber.Equals(string.Empty))
            {
                InsertAtLineIndex(manager.GetString("CUSTOMER_ORDER_NUMBER", CultureInfo) + ":");
                InsertAtLineIndex(tabHeader, delivery.CustomerOrderNumber, true);
                AddLine();
            }

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, StringUtil.CutLeadingZeros(delivery.ShipToParty), true);
            AddLine();

            CustomerContact contact = delivery.ShipToCustomerContact;

            if (contact != null)
            {
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", CultureInfo) + ":");
                InsertAtLineIndex(tabHeader, contact.Name1, true);
                AddLine();

                if (!contact.Name2.Equals(string.Empty))
                {
                    InsertAtLineIndex(tabHeader, contact.Name2, true);
                    AddLine();
                }

                InsertAtLineIndex(tabHeader, contact.Stras, true);
                AddLine();

                InsertAtLineIndex(tabHeader, contact.Pstlz + " " + contact.Ort01, true);
                AddLine();
            }
        }

        /// <summary>
        /// Writes the quantity so that it ends at tabQuantityEnd, followed by the unit when
        /// printUnits is set.
        /// </summary>
        private void InsertQuantity(decimal quantity, string unit)
        {
            string strQuantity = QuantityToString(quantity);

            InsertAtLineIndex(tabQuantityEnd - strQuantity.Length, strQuantity);

            if (printUnits)
            {
                InsertAtLineIndex(tabQuantityEnd + 1, unit, true);
            }
        }

        /// <summary>
        /// Heading, then per item its material, description and delivered quantity; batch managed
        /// products get a line per batch instead, tracked items their container list. Items with
        /// nothing delivered are left out, and so is the whole table when none is left.
        /// </summary>
        private void AddCategoryTable(List<DeliveryItem> items, string label)
        {
            List<DeliveryItem> printedItems = new List<DeliveryItem>();

            foreach (DeliveryItem item in items)
            {
                if (item.QuantityDelivered != 0 || item.IsService)
                {
                    printedItems.Add(item);
                }
            }

            if (printedItems.Count == 0)
            {
                return;
            }

            LineFeed();

            InsertAtLineIndex(label + ":");
            AddLine(new PrintItem(strBuffer.ToString(), FontType.Large));

            InsertAtLineIndex(manager.GetString("MATERIAL", CultureInfo));
            InsertAtLineIndex(tabDescription, manager.GetString("DELIVERY_NOTE_DESCRIPTION", CultureInfo), true);
            InsertAtLineIndex(tabQuantity, manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", CultureInfo), true);
            AddLine(new PrintItem(strBuffer.ToString(), FontType.NormalUnderlinedCompletely));

            foreach (DeliveryItem item in printedItems)
            {
                Product product = item.Product;

                InsertAtLineIndex(item.MatNr);
                InsertAtLineIndex(tabDescription, product.GetProductDescription(CultureInfo.TwoLetterISOLanguageName).Description, true);

                if (!product.IsBatchOrSplitValuation)
                {
                    InsertQuantity(item.QuantityDelivered, item.Unit);
                    AddLine();

                    if (item.IsTracked)
                    {
                        AddContainers(item, item.DeliveredContainer);
                    }
                    continue;
                }

                AddLine();

                // Batch number -> containers (tracked) or delivered quantity (untracked).
                Hashtable batches = new Hashtable();

                foreach (IContainer container in item.DeliveredContainer)
                {
                    IBatchable batchable = container as IBatchable;
                    if (batchable != null)
                    {
                        if (!batches.ContainsKey(batchable.BatchNumber))
                        {
                            batches.Add(batchable.BatchNumber, new List<IContainer>());
                        }

                        (batches[batchable.BatchNumber] as List<IContainer>).Add(container);
                    }
                }

                foreach (IUntracked untracked in item.Untracked)
                {
                    batches[untracked.BatchNumber] = untracked.QuantityDelivered;
                }

                foreach (object batchNumber in batches.Keys)
                {
                    List<IContainer> containers = batches[batchNumber] as List<IContainer>;
                    decimal batchQuantity = containers != null ? containers.Count : (decimal)batches[batchNumber];

                    if (batchQuantity > 0)
                    {
                        InsertAtLineIndex(tabBatch, GetBatchTerm(product, "DELIVERY_NOTE_CHB") + " " + batchNumber, true);
                        InsertQuantity(batchQuantity, item.Unit);
                        AddLine();

                        if (containers != null)
                        {
                            AddContainers(item, containers);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Barcodes or container numbers, as the user's PICK_SD_UPDATE_R3 parameter says; for
        /// returns and claims with DELIVER_NOTE_WITH_RESERV, those returned under reservation
        /// follow separately.
        /// </summary>
        private void AddContainers(DeliveryItem item, List<IContainer> containers)
        {
            if (!PrintBarcodes && !PrintContainerNumbers)
            {
                return;
            }

            List<IContainer> containersNormal = new List<IContainer>();
            List<IContainer> containersReserv = new List<IContainer>();
            bool withReservation = (item.IsClaim || item.IsAnyReturn) && session.User.ParameterActive(Parameter.DeliveryNoteWithReservation);

            foreach (IContainer container in containers)
            {
                if (withReservation && ContainerReturnedUnderReservation(container))
                {
                    containersReserv.Add(container);
                }
                else
                {
                    containersNormal.Add(container);
                }
            }

            AddContainerList(PrintBarcodes ? StringUtil.CreateBarcodeList(containersNormal, false, item.IsClaim && delivery.RequiresClaimLabel(session.User)) : StringUtil.CreateContainerNumberList(containersNormal, false));

            string reserved = PrintBarcodes ? StringUtil.CreateBarcodeList(containersReserv, false) : StringUtil.CreateContainerNumberList(containersReserv, false);
            if (!reserved.Equals(string.Empty))
            {
                AddContainerList(manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", CultureInfo) + " " + reserved);
            }
        }

        private void AddContainerList(string list)
        {
            if (!list.Equals(string.Empty))
            {
                foreach (string part in CutString2Length(list, lineLength - tabBarcode))
                {
                    InsertAtLineIndex(tabBarcode, part, true);
                    AddLine();
                }
            }
        }

        /// <summary>
        /// Totals of the delivered and of the returned items per unit; with printSummaryContent
        /// also the containers by kind, and with adrInfo4Empties the ADR note for the returned
        /// empty containers.
        /// </summary>
        protected virtual void AddSummaries(bool adrInfo4Empties)
        {
            AddSummary(delivery.GetDeliveryItems(DeliveryItemType.Outbound), manager.GetString("DELIVERY_NOTE_DELIVERED", CultureInfo), false);
            AddSummary(delivery.GetDeliveryItems(DeliveryItemType.AnyReturn), manager.GetString("DELIVERY_NOTE_RETURNED", CultureInfo), adrInfo4Empties);
        }

        private void AddSummary(List<DeliveryItem> items, string label, bool adrInfo)
        {
            Hashtable quantityUnit = GetQuantityUnit4Items(items);

            if (quantityUnit.Count == 0)
            {
                return;
            }

            LineFeed();

            InsertAtLineIndex(label + " " + manager.GetString("DELIVERY_NOTE_SUMMARY", CultureInfo) + ":");
            AddLine();

            foreach (string unit in quantityUnit.Keys)
            {
                InsertRightAlignedText(QuantityToString((decimal)quantityUnit[unit]) + " " + ReplaceIllegalCharacters(unit));
                AddLine();
            }

            if (printSummaryContent)
            {
                int cylinders = 0;
                int bundles = 0;
                int pallets = 0;
                int others = 0;
                decimal content = 0;

                foreach (DeliveryItem item in items)
                {
                    if (item.IsService || item.Product == null)
                    {
                        continue;
                    }

                    if (item.Product.IsCylinder)
                    {
                        cylinders += (int)item.QuantityDelivered;
                    }
                    else if (item.Product.IsBundle)
                    {
                        bundles += (int)item.QuantityDelivered;
                    }
                    else if (item.Product.IsPallet)
                    {
                        pallets += (int)item.QuantityDelivered;
                    }
                    else if (item.Product.IsIceBin || item.Product.IsGeneric)
                    {
                        others += (int)item.QuantityDelivered;
                    }
                    else
                    {
                        content += item.QuantityDelivered;
                    }
                }

                AddSummaryContent(cylinders, "DELIVERY_NOTE_OVERALL_CYLINDERS");
                AddSummaryContent(bundles, "DELIVERY_NOTE_OVERALL_BUNDLES");
                AddSummaryContent(pallets, "DELIVERY_NOTE_OVERALL_PALLETS");
                AddSummaryContent(others, "DELIVERY_NOTE_OVERALL_OTHERS");
                AddSummaryContent(content, "DELIVERY_NOTE_OVERALL_CONTENT");
            }

            if (adrInfo)
            {
                AddMultiLineText(manager.GetString("DELIVERY_NOTE_ADR_EMPTIES", CultureInfo), lineLength);
            }
        }

        private void AddSummaryContent(decimal quantity, string resource)
        {
            if (quantity > 0)
            {
                InsertAtLineIndex(tabDescription, QuantityToString(quantity) + " " + manager.GetString(resource, CultureInfo), true);
                AddLine();
            }
        }

        /// <summary>
        /// Signature lines: the company's on the left, labelled with the user id when
        /// userSignature is set, the customer's on the right. footer prints the company's print
        /// footer text, after the signatures when footerLast is set, else before them.
        /// </summary>
        protected virtual void AddSignature(bool customer, bool footer, bool footerLast, bool userSignature)
        {
            if (footer && !footerLast)
            {
                AddFooter();
            }

            InsertAtLineIndex(0, signatureLine, false);
            if (customer)
            {
                InsertRightAlignedText(signatureLine);
            }
            AddLine();

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_SIGNATURE_MESSER", CultureInfo) + (userSignature ? " " + session.User.UserId : string.Empty));
            if (customer)
            {
                InsertRightAlignedText(ReplaceIllegalCharacters(manager.GetString("DELIVERY_NOTE_SIGNATURE_CLIENT", CultureInfo)));
            }
            AddLine();

            if (footer && footerLast)
            {
                AddFooter();
            }
        }

        private void AddFooter()
        {
            string footerText = CompanyCodeSpecificTextUtil.Instance.GetText(TextId.PrintFooter, true, CultureInfo.TwoLetterISOLanguageName);

            if (!footerText.Equals(string.Empty))
            {
                LineFeed();
                AddMultiLineText(footerText, lineLength);
            }
        }
    }
}
