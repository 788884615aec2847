/*
 * Lays out a delivery note for a CPCL printer. FillWithContent resets the page state, prints the
 * logo and delivery-number barcode, and picks a header by delivery type. It then prints either the
 * item tables for delivered goods, returns, claims and services, or a calling card for a
 * rejection, followed by free text, the electronic signature and the signature lines. Every
 * AddLine adds the line's printed height to lineCount, and CheckLineCount starts a new page block
 * once linesPerPage is reached. Page numbers stay as placeholders until the end, when
 * CompletePageNumbering writes "page i/n" into them and CompletePage pads the last page.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Vallalor.Babel.Util;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Printing.Printer.Type;


namespace Vallalor.Babel.Printing.Layout
{
    class CpclPrintLayoutDe : ACpclPrintLayout
    {
        private const int linefeedCustomer = 3;

        /// <summary>
        /// These heights and offsets use the same units as lineCount: barcode_vOffset is charged on
        /// the first page and barcode_vOffsetContinued on each later page that prints a barcode.
        /// </summary>
        private const int barcodeHeight = 80;
        private const int barcode_vOffset = 168;
        private const int barcode_vOffsetContinued = 113;
        /// <summary>
        /// Length at which barcode and container-number lists are cut into printed pieces.
        /// </summary>
        private const int barcodeLineLength = 42;

        /// <summary>
        /// Column indexes passed to InsertAtLineIndex for header values, item descriptions, batch
        /// lines and barcode pieces.
        /// </summary>
        private const int tabHeader = 24;
        private const int tabDescription = 11;
        private const int tabBatch = 11;
        private const int tabBarcode = 13;
        private const int tabSummary = 12;

        /// <summary>
        /// Printed at both the left and the right edge of the line that separates two pages.
        /// </summary>
        private const string CutMark = "____";

        private string deliveryDate;
        private string deliveryTime;

        /// <summary>
        /// lineCount is the height used on the current page and pageCount the number of pages
        /// started so far; pageCompletionOngoing stops CheckLineCount from starting a page while
        /// CompletePage pads the last one.
        /// </summary>
        private int lineCount;
        private int pageCount;
        private bool pageCompletionOngoing;


        public CpclPrintLayoutDe() : base()
        {
            // 60 characters per line; lineLength also limits the company name in
            // CompletePageNumbering, and linesPerPage is the page length in lineCount units.
            lineLength = 60;
            hOffset = 50;
            linefeedsAtEnd = 2;
            linesPerPage = 2283;

            Flush();
        }

        public override void FillWithContent(IPrintableContent content)
        {
            base.FillWithContent(content);

            // The counters are reset on each call, so filling the same layout again starts a fresh
            // page sequence.
            lineCount = 0;
            pageCount = 0;
            pageCompletionOngoing = false;

            // Date and time are read once here and printed on every page line, so all pages show
            // the same time.
            deliveryDate = Vallalor.Babel.Util.StringUtil.GetDateString(DateTime.Now);
            deliveryTime = Vallalor.Babel.Util.StringUtil.GetTimeString(DateTime.Now);
            
            // add items & misc.
            delivery = content as Delivery;
            // Only Delivery content is accepted; any other content, or null, ends in
            // ArgumentException before this method adds anything.
            if (delivery == null)
            {
                throw new ArgumentException("delivery cannot be null");
            }
            

            number = delivery.CreationNumber;

            log.Debug(string.Format("[CpclPrinterLayoutDe] {0} = {1}", manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo), number));

            // With no creation number, no barcode follows and the logo gets barcode_vOffset
            // instead of 0.
            Add(new PrintItem(messerLogo, messerLogoSize, messerLogo_hOffset, number.Equals(string.Empty) ? barcode_vOffset : 0));
            if(!number.Equals(string.Empty))
            {
                Add(new PrintItem(number, barcodeHeight, hOffset, barcode_vOffset));
            }

            // The top block is charged to the first page even when no barcode is printed.
            lineCount += barcode_vOffset;

            // The first page's heading; its page-number line becomes page 1.
            AddPageNumbering(true);

            // Each section runs in its own try block, so an exception is logged at debug level and
            // the later sections still print; a section that fails partway keeps the lines it has
            // already added.
            try
            {
                // Cost-center and production-order deliveries get their own headers; every other
                // type gets the standard shipping header with address.
                switch(delivery.DeliveryType)
                {
                    case(Delivery.LfArtCostcenter): //Profirma: Kostenstellenumbuchung
                        AddHeaderCostCenter();
                        break;
                    case (Delivery.LfArtProductionOrder) : // Profirma Produktionszugang
                        AddHeaderProductionOrder();
                        break;
                    default: 
                        AddHeader();
                        break;
                }
                LineFeed();
            }
            catch (Exception exc)
            {
                log.Debug("PrintLayout.AddHeader:", exc);
            }
            
            // Without a rejection the four item tables are printed; a rejected delivery prints
            // only the calling card.
            if (delivery.Rejection == null)
            {               
                try
                {
                    AddDelivered();
                }
                catch (Exception exc)
                {
                    log.Debug("PrintLayout.AddDelivered:", exc);
                }
            

                try
                {
                    AddReturns();
                }
                catch (Exception exc)
                {
                log.Debug("PrintLayout.AddEmpties:", exc);
                }
            

                try
                {
                    AddClaims();
                }
                catch (Exception exc)
                {
                    log.Debug("PrintLayout.AddClaims:", exc);
                }

                try
                {
                    AddServices();
                }
                catch (Exception exc)
                {
                    log.Debug("PrintLayout.AddServices:", exc);
                }
            }
            else // rejection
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

            // AddFreeText is the only section outside a try block, so its exceptions leave
            // FillWithContent.
            AddFreeText();

            try
            {
                AddESignatureImage(linefeedCustomer, false);
            }
            catch (Exception exc)
            {
                log.Debug("PrintLayout.AddESignature :", exc);
            }


            try
            {
                // The client's signature line is printed only when there is no rejection.
                AddSignature(delivery.Rejection == null);
            }
            catch (Exception exc)
            {
                log.Debug("PrintLayout.AddSignature:", exc);
            }

            // Page numbers are filled in before the padding; CompletePage cannot start a page, so
            // pageCount is already final here.
            CompletePageNumbering();
            CompletePage();
        }

        public override void AddLine(PrintItem item)
        {            
            // Normal and underlined normal fonts count LineFeedNormal and every other font
            // LineFeedHuge; the height is added before the line is passed on, so the check below
            // sees the page including this line.
            lineCount += item.FontType.Equals(FontType.Normal) || item.FontType.Equals(FontType.NormalUnderlined) ? CpclPrinter.LineFeedNormal : CpclPrinter.LineFeedHuge;
            base.AddLine(item);
            
            CheckLineCount();
        }

        private void CheckLineCount()
        {
            // When the page is full the counter restarts at 0 and the overflow is dropped: if
            // lineCount is 2280 and a line adds 30, it becomes 2310 and then 0, not 27.
            if(lineCount >= linesPerPage)
            {
                lineCount = 0;

                // While CompletePage pads the last page, reaching the end only resets the counter,
                // and that reset ends its loop.
                if(!pageCompletionOngoing)
                {
                    AddPageNumbering(false);
                }
            }
                
        }

        /// <summary>
        /// Starts a page block and increments pageCount. It is reached from CheckLineCount only
        /// after lineCount was reset to 0, so the nested AddLine calls here do not trigger another
        /// page unless the block itself fills one.
        /// </summary>
        private void AddPageNumbering(bool firstPage)
        {
            pageCount++;

            if (!firstPage)
            {
                // Continuation pages first get two feeds, a line with CutMark at both edges, two
                // more feeds and, when there is a number, the continued barcode, whose offset is
                // charged to lineCount.
                LineFeed();
                LineFeed();

                InsertAtLineIndex(0, CutMark, false);
                InsertRightAlignedText(CutMark);
                AddLine();

                LineFeed();
                LineFeed();

                if (!number.Equals(string.Empty))
                {
                    Add(new PrintItem(number, barcodeHeight, hOffset, barcode_vOffsetContinued));
                    lineCount += barcode_vOffsetContinued;
                }                
            }

            // One such line is added per page; CompletePageNumbering counts the items whose
            // IsPageNumber is set as pages 1 to pageCount and rewrites their text.
            AddLine(new PrintItem(string.Empty, FontType.Normal, true));

            LineFeed();

            // Heading with the localized delivery-note label and the number, in large font.
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_LABEL", CultureInfo) + " " + number);
            AddLine(new PrintItem(strBuffer.ToString(), FontType.Large));
            LineFeed();            

            if (!firstPage)
            {
                LineFeed();
                LineFeed();
            }

        }

        /// <summary>
        /// Runs after all content, when pageCount is known: with pageCount 3 the page lines read
        /// "date, time, page 1/3", "2/3" and "3/3" in list order. The company name is placed at the
        /// line start only when it is non-empty and at most lineLength (60) characters long.
        /// </summary>
        private void CompletePageNumbering()
        {
            int pageIndex = 0;

            string companyName = PrintedCompanyName;

            if (!companyName.Equals(string.Empty) && companyName.Length <= lineLength)
            {
                InsertAtLineIndex(companyName); // 2. line
            }

            foreach (PrintItem item in Items)
            {
                if (item.IsPageNumber)
                {
                    pageIndex++;

                    InsertRightAlignedText(deliveryDate + ", " + deliveryTime + ", " + 
                        manager.GetString("DELIVERY_NOTE_LEGEND_PAGE", CultureInfo) + " " + pageIndex + "/" + pageCount);

                    item.Text = strBuffer.ToString();
                }
            }

            Flush();
        }

        /// <summary>
        /// Line feeds continue until CheckLineCount resets lineCount to zero, so the loop depends
        /// on each LineFeed going through AddLine; then 2 more feeds follow for a one-page note, or
        /// 6 otherwise.
        /// </summary>
        private void CompletePage()
        {
            pageCompletionOngoing = true;

            while (lineCount != 0)
            {
                LineFeed();
            }

            for (int i = (pageCount == 1 ? 2 : 6); i > 0; i--)
            {
                LineFeed();
            }
        }

        /// <summary>
        /// Cost-center header: plant number and name, cost-center id and cost-center name, each
        /// label with its value at tabHeader.
        /// </summary>
        private void AddHeaderCostCenter()
        {
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", CultureInfo));
            InsertAtLineIndex(tabHeader, session.Plant.Werks + " " + session.Plant.Name1, true);
            AddLine();

            InsertAtLineIndex(manager.GetString("COSTCENTER_ID", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, delivery.Costcenter.Id, true);
            AddLine();

            InsertAtLineIndex(manager.GetString("COSTCENTER", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, delivery.Costcenter.Name, true);
            AddLine();
        }

        /// <summary>
        /// Production-order header: plant number and name, then the production order id.
        /// </summary>
        private void AddHeaderProductionOrder()
        {
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", CultureInfo));
            InsertAtLineIndex(tabHeader, session.Plant.Werks + " " + session.Plant.Name1, true);
            AddLine();

            InsertAtLineIndex(manager.GetString("PRODUCTION_ORDER", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, delivery.ProductionOrder.Id, true);
            AddLine();
        }
 
        /// <summary>
        /// Standard header: shipping point, then order number and ship-to party with leading zeros
        /// removed, a blank line and the ship-to address when a contact exists; Name2 gets a line
        /// only when it is non-empty.
        /// </summary>
        private void AddHeader()
        {
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_SHIPMENTPOINT", CultureInfo) + ":");            
            InsertAtLineIndex(tabHeader, session.Plant.Werks + " " + session.Plant.Name1, true);
            AddLine();

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, Vallalor.Babel.Util.StringUtil.CutLeadingZeros(delivery.OrderNumber), true);
            AddLine();

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_SHIPTO_PARTY", CultureInfo) + ":");
            InsertAtLineIndex(tabHeader, Vallalor.Babel.Util.StringUtil.CutLeadingZeros(delivery.ShipToParty), true);
            AddLine();

            LineFeed();

            CustomerContact contact = delivery.ShipToCustomerContact;

            if(contact != null)
            {
                InsertAtLineIndex(tabHeader, contact.Name1, true);
                AddLine();

                if(!contact.Name2.Equals(string.Empty))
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

        private void AddDelivered()
        {
            
            // Each category table, heading included, is printed only when its item list is
            // non-empty.
            List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.Outbound);

            if(items.Count > 0)
            {
                AddCategoryTable(items, manager.GetString("DELIVERY_NOTE_DELIVERED", CultureInfo));
            }
        }

        private void AddReturns()
        {
            List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);

            if (items.Count > 0)
            {
                AddCategoryTable(items, manager.GetString("DELIVERY_NOTE_RETURNED", CultureInfo));
            }
        }

        private void AddClaims()
        {
            List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.Claim);

            if (items.Count > 0)
            {
                // Claims are headed as returned full goods when IsGmDelivery is set, and as claims
                // otherwise.
                AddCategoryTable(items, delivery.IsGmDelivery ? manager.GetString("DELIVERY_NOTE_RETURNED_FULL", CultureInfo) : manager.GetString("DELIVERY_NOTE_CLAIMED", CultureInfo));
            }
        }

        private void AddServices()
        {
            List<DeliveryItem> items = delivery.GetDeliveryItems(DeliveryItemType.Service);

            if (items.Count > 0)
            {
                AddCategoryTable(items, manager.GetString("DELIVERY_NOTE_SERVICES", CultureInfo));
            }
        }

        /// <summary>
        /// Prints the label in large font, the column header, one block per item and a summary.
        /// totalQuantity sums the per-batch quantities for batch items and QuantityDelivered for
        /// the others.
        /// </summary>
        private void AddCategoryTable(List<DeliveryItem> items, string label)
        {
            decimal totalQuantity = 0;
            
            LineFeed();
            LineFeed();

            InsertAtLineIndex(label + ":");
            AddLine(new PrintItem(strBuffer.ToString(), FontType.Large));
            
            LineFeed();

            AddTableHeader();

            

            foreach (DeliveryItem item in items)
            {
                // An item is left out only when actual, ordered and delivered quantities are all
                // zero; an item with only an ordered quantity still prints.
                if (item.QuantityActual == 0 && item.QuantityOrdered == 0 && item.QuantityDelivered == 0)
                {
                    continue; // ignore empty delivery items
                }

                Hashtable delivered = new Hashtable(); // contains batch or cylinder numbers and their quantities
                Product product = item.Product;

                string strQuantity = string.Empty;                

                InsertAtLineIndex(product.ProductNumber);
                InsertAtLineIndex(tabDescription, product.GetProductDescription(CultureInfo.TwoLetterISOLanguageName).Description, true);

                // Batch or split-valuated products put number and description on a line of their
                // own and list each batch below it; other products print their quantity on that
                // same line.
                if (product.IsBatchOrSplitValuation)
                {
                    AddLine();

                    // Containers that implement IBatchable are grouped in one list per batch
                    // number; any other container is not listed.
                    foreach (IContainer container in item.DeliveredContainer)
                    {
                        IBatchable batchable = container as IBatchable;
                        if (batchable != null)
                        {
                            if (!delivered.ContainsKey(batchable.BatchNumber))
                            {
                                delivered.Add(batchable.BatchNumber, new List<IContainer>());
                            }

                            (delivered[batchable.BatchNumber] as List<IContainer>).Add(container);
                        }
                    }

                    foreach (IUntracked untracked in item.Untracked)
                    {
                        // Untracked entries store a decimal quantity under their batch number;
                        // Hashtable.Add throws ArgumentException if that batch number is already a
                        // key.
                        delivered.Add(untracked.BatchNumber, untracked.QuantityDelivered);
                    }

                    foreach (object key in delivered.Keys)
                    {
                        List<IContainer> containers = new List<IContainer>();
                        decimal batchQuantity = 0;
                        string batchNumber = key as string;

                        // The item's IsTracked decides how each value is read: as a container list
                        // whose count is the quantity, or as a decimal. Example: containers in
                        // batches A, B, A give A = 2 and B = 1 and add 3 to totalQuantity.
                        if (item.IsTracked)
                        {
                            containers = delivered[key] as List<IContainer>;
                            batchQuantity = (decimal)containers.Count;
                        }
                        else
                        {
                            batchQuantity = (decimal)delivered[key];
                        }

                        // A batch with zero quantity prints nothing and adds nothing to the total.
                        if (batchQuantity > 0)
                        {
                            totalQuantity += batchQuantity;

                            // Food and pharma products use the lot term, all others the batch
                            // term, followed by the batch number.
                            InsertAtLineIndex(tabBatch, GetBatchTerm(product, product.IsFood || product.IsPharma ? "DELIVERY_NOTE_LOT" : "DELIVERY_NOTE_CHB") + " " + batchNumber, true);

                            strQuantity = QuantityToString(batchQuantity);

                            InsertRightAlignedText(strQuantity);
                            AddLine();

                            if (item.IsTracked)
                            {
                                if (PrintBarcodes || PrintContainerNumbers)
                                {
                                    // Reserved containers are split out only for claims or returns
                                    // while the user parameter DELIVER_NOTE_WITH_RESERV is active;
                                    // the claim label flag needs a claim and RequiresClaimLabel.
                                    AddBarcodes(containers, (item.IsClaim || item.IsAnyReturn) && session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"), item.IsClaim && delivery.RequiresClaimLabel(session.User));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Non-batch items add their QuantityDelivered, which is right-aligned onto the
                    // line holding number and description.
                    totalQuantity += item.QuantityDelivered;

                    InsertRightAlignedText(QuantityToString(item.QuantityDelivered));                    
                    AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                    if (item.IsTracked)
                    {
                        if (PrintBarcodes || PrintContainerNumbers)
                        {
                            AddBarcodes(item.DeliveredContainer, (item.IsClaim || item.IsAnyReturn) && session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"), item.IsClaim && delivery.RequiresClaimLabel(session.User));
                        }
                    }
                }

                LineFeed();
            }

            // The summary prints even when every item was left out, showing a total of 0.
            AddSummary(label, totalQuantity);            
        }

        /// <summary>
        /// Column titles for material, description and quantity, printed in the completely
        /// underlined font.
        /// </summary>
        private void AddTableHeader()
        {            
            InsertAtLineIndex(manager.GetString("MATERIAL", CultureInfo));
            InsertAtLineIndex(tabDescription, manager.GetString("DELIVERY_NOTE_DESCRIPTION", CultureInfo), true);
            
            InsertRightAlignedText(manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", CultureInfo));            

            AddLine(new PrintItem(strBuffer.ToString(), FontType.NormalUnderlinedCompletely));            
            LineFeed();
        }

        private void AddSummary(string label, decimal quantity)
        {
            LineFeed();

            InsertAtLineIndex(tabDescription, label + " " + manager.GetString("DELIVERY_NOTE_SUMMARY", CultureInfo) + ":", true);

            InsertRightAlignedText(QuantityToString(quantity));
            AddLine();
        }

        // special method for reserved containers        
        private void AddBarcodes(List<IContainer> containers, bool withReservation, bool claimLabel)
        {
            // Containers returned under reservation are printed in a separate block after the
            // normal ones.
            List<IContainer> containersNormal = new List<IContainer>();
            List<IContainer> containersReserv = new List<IContainer>();
            List<string> stringParts = new List<string>();

            // Without reservation handling all containers go to the normal list and the reserved
            // list stays empty.
            if (withReservation)
            {
                // divide into normal and reserved
                foreach (IContainer container in containers)
                {
                    if (ContainerReturnedUnderReservation(container))
                    {
                        containersReserv.Add(container);
                    }
                    else
                    {
                        containersNormal.Add(container);
                    }
                }
            }
            else
            {
                containersNormal = containers;
            }

            {             
                // PrintBarcodes chooses barcode text over plain container numbers; the claim label
                // flag is passed only for normal containers.
                string strBarcodes = PrintBarcodes ? Vallalor.Babel.Util.StringUtil.CreateBarcodeList(containersNormal, false, claimLabel) : Vallalor.Babel.Util.StringUtil.CreateContainerNumberList(containersNormal, false);

                if (!strBarcodes.Equals(string.Empty))
                {
                    // CutString2Length splits the list at barcodeLineLength (42), and each piece
                    // is printed on its own line at tabBarcode.
                    stringParts = CutString2Length(strBarcodes, barcodeLineLength);

                    foreach (string part in stringParts)
                    {
                        InsertAtLineIndex(tabBarcode, part, true);
                        AddLine();
                    }
                }

                strBarcodes = PrintBarcodes ? Vallalor.Babel.Util.StringUtil.CreateBarcodeList(containersReserv, false) : Vallalor.Babel.Util.StringUtil.CreateContainerNumberList(containersReserv, false);

                if (!strBarcodes.Equals(string.Empty))
                {
                    // The localized acceptance-with-reservation text is put in front before
                    // cutting, so it shares the first piece with the first reserved containers.
                    strBarcodes = manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", CultureInfo) + " " + strBarcodes;
                    stringParts = CutString2Length(strBarcodes, barcodeLineLength);

                    foreach (string part in stringParts)
                    {
                        InsertAtLineIndex(tabBarcode, part, true);
                        AddLine();
                    }
                }

            }
        }

        /// <summary>
        /// Signature
        /// </summary>
        /// <param name="customer">true for outbounddelivery; false for inbounddelivery</param>
        private void AddSignature(bool customer)
        {
            // The left signature line always prints; the right one and its client caption print
            // only for the customer case.
            InsertAtLineIndex(0, signatureLine, false);
            if (customer)
            {
                InsertRightAlignedText(signatureLine);
            }
            AddLine();

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_SIGNATURE_MESSER", CultureInfo));
            
            if (customer)
            {
                InsertRightAlignedText(manager.GetString("DELIVERY_NOTE_SIGNATURE_CLIENT", CultureInfo));
            }
            AddLine();
        }
    }
}
