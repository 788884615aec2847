/*
 * Renders a Delivery as a fixed-width text delivery note, one 66-character string per stored line.
 * FillWithContent clears old lines and writes a header chosen by delivery type. It then writes the
 * delivered, service, return and claim tables plus a signature legend, or only a calling card when
 * the delivery has a rejection, and finally paginates. Every line is assembled in the shared
 * strBuffer with Flush, InsertAtLineIndex, JumpToPos and AddTab, then committed through AddLine,
 * which also resets the buffer. Each section's exception is logged and the note continues without
 * that section.
 */
namespace Vallalor.Babel.Printing.Layout {
    using System;
    using System.Resources;
    using System.Globalization;
    using System.Collections;
    using System.Collections.Generic;
    using Vallalor.Babel.BO;
    using System.Text;

    using Vallalor.Babel;
    using Vallalor.Babel.BabelAppContext;
    using Vallalor.Babel.Util;

	public abstract class AEpsonU590PrintLayout : ADeliveryPrintLayout {

		/// <summary>
		/// Character columns for table cells; quantity and date columns are plain fields, not
		/// constants, so a subclass can move them.
		/// </summary>
		protected const int tableColGaz = 0;
		protected const int tableColCapacity = 6;
		protected const int tableColDescription = 15;
        protected int tableColQuantity = 61;
        protected int tableColDate = 54;
		/// <summary>
		/// Tab stop width used by AddTab: text is padded to the next multiple of 4.
		/// </summary>
		protected const int tabLength = 4;
        /// <summary>
        /// Last usable column index: InsertAtLineIndex only accepts text ending at or before 65 and
        /// cuts the buffer back to lineEnd + 1 = 66 characters, and separator lines are lineEnd - 1
        /// = 64 underscores.
        /// </summary>
        protected int lineEnd = 65;
        /// <summary>
        /// When true, page numbers, page-fill line feeds and mini headers are left out and only
        /// linefeedsAtEnd feeds are appended at the end.
        /// </summary>
        protected bool continuousPaper = false;

		public AEpsonU590PrintLayout() : base() {
            // Width of a blank line produced by Flush; 66 matches the lineEnd + 1 length
            // InsertAtLineIndex leaves behind.
            this.lineLength = 66;
		}

        public override void FillWithContent(IPrintableContent content) {
            // Clearing first keeps a second fill of the same layout from stacking onto lines of an
            // earlier delivery.
            this.RemoveContent();
            this.SetCountry();

            // Any content that is not a Delivery, or null, becomes null through the cast and is
            // rejected here.
            this.delivery = content as Delivery;
            if (this.delivery == null) {
                throw new System.ArgumentException("delivery cannot be null");
            }

            this.number = this.delivery.CreationNumber;
            try {
                // Cost center and production order deliveries get their own short headers; every
                // other type gets the full customer header.
                switch (delivery.DeliveryType) {
                    case Delivery.LfArtCostcenter:
                        this.AddHeaderCostCenter();
                        break;
                    case Delivery.LfArtProductionOrder:
                        this.AddHeaderProductionOrder();
                        break;
                    default:
                        this.AddHeader();
                        break;
                }
            } catch (Exception ex) {
                // Header failures are only logged at debug level; the note is still built, just
                // without those lines.
                APrintLayout.log.Debug("PrintLayout.AddHeader:", ex);
            }
            
            // A delivery with a rejection prints only the calling card, none of the item tables or
            // the legend.
            if ( this.delivery.Rejection == null ) {
                try {
                    this.AddDelivered();
                } catch (Exception ex) {
                    APrintLayout.log.Debug("PrintLayout.AddDelivered:", ex);
                }

                try {
                    this.AddServices();
                } catch (Exception ex) {
                    APrintLayout.log.Debug("PrintLayout.AddServices:", ex);
                }

                try {
                    this.AddReturns();
                } catch (Exception ex) {
                    APrintLayout.log.Debug("PrintLayout.AddEmpties:", ex);
                }

                try {
                    this.AddClaims();
                } catch (Exception ex) {
                    APrintLayout.log.Debug("PrintLayout.AddClaims:", ex);
                }

                try {
                    this.AddLegend(true);
                } catch (Exception ex) {
                    APrintLayout.log.Debug("PrintLayout.AddLegend:", ex);
                }
            } else {
                try {
                    this.AddCallingCard();
                } catch (Exception ex) {
                    APrintLayout.log.Debug("PrintLayout.AddCallingCard:", ex);
                }
            }
            // Runs last because pagination re-adds the complete list of lines built above.
            this.AddPageInformation(this.DeliveryDate);
        }



        /// <summary>
        /// Appends to whatever strBuffer holds, pads to tableColDate (54) and writes the date
        /// there; if the page label already reaches column 54, JumpToPos adds nothing and the date
        /// follows directly. On continuous paper only the padded date is written.
        /// </summary>
        protected void AddPagenumAndDate(int pageNum, string delDate) {
            // A null date becomes empty so the line still carries the page number.
            if (delDate == null) {
                delDate = string.Empty;
            }
            StringBuilder pagenum = new StringBuilder();
            if (!this.continuousPaper) {
                pagenum.Append(this.manager.GetString("DELIVERY_NOTE_LEGEND_PAGE", this.CultureInfo));
                pagenum.Append(" ");
                pagenum.Append(pageNum);
                this.strBuffer.Append(pagenum.ToString());
            }
            this.JumpToPos(this.tableColDate);
            this.strBuffer.Append(delDate);

            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
        }

        protected void AddPageInformation(string delDate) {
            if (!continuousPaper) {
                PrintItem[] buffer = this.ToArray();
                this.RemoveContent();
                int pageCount = 1;
                for (int i = 0; i < buffer.Length; i++) {
                    this.AddLine(buffer[i]);
                    if (this.Count % this.linesPerPage == 0 && (i + 1) < buffer.Length) {
                        pageCount++;
                        this.AddPagenumAndDate(pageCount, delDate);
                        this.AddMiniHeaderLine();
                    }
                }
            } else {
                // On continuous paper the note only gets linefeedsAtEnd trailing line feeds; a
                // value of 0 or less adds none.
                if(this.linefeedsAtEnd>0) {
                    for (int i=0; i<this.linefeedsAtEnd; i++) {
                        this.LineFeed();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the delivery number and, when a ship-to contact exists, its name, then a
        /// separator. The line is only committed inside the ship-to branch; without a contact the
        /// text stays in strBuffer until the next AddLine replaces it.
        /// </summary>
        protected void AddMiniHeaderLine() {
            this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo));
            this.AddTab();
            this.strBuffer.Append(StringUtil.CutLeadingZeros(this.delivery.CreationNumber));
            this.AddTabs(2);

            CustomerContact shipto = delivery.ShipToCustomerContact;
            if (shipto != null) {
                this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", CultureInfo));
                this.strBuffer.Append(":");
                this.AddTab();
                this.strBuffer.Append(shipto.Name1);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                this.AddSeparationLine();
            }
        }

        /// <summary>
        /// Adds tabs to the current content-printstring. Tabs fill up the string up to the next
        /// columnbreak. If the string is already at the current column, no tabs will be added.
        /// The next tab will be added to fit the next column instead. A StringBuilder is used. The cursor
        /// will always start at the end of the used StringBuilder length. So it cannot be moved backwards.
        /// </summary>
        protected void AddTab() {
            // Padding counts from the current buffer length. Example: length 6 gives 4 - 2 = 2
            // spaces, ending at 8; length 8 gives a full 4 spaces, ending at 12.
            int actualLength = this.strBuffer.ToString().Length;
            int tabsToAdd = tabLength - (actualLength % tabLength);
            for (int i = 0; i < tabsToAdd; i++) {
                this.strBuffer.Append(" ");
            }
        }

        protected void AddTabs(int amount) {
            for (int i = 0; i < amount; i++) {
                this.AddTab();
            }
        }

        protected void AddSeparationLine() {
            // Builds lineEnd - 1 = 64 underscores, one short of the 66-character line width.
            StringBuilder sb = new StringBuilder(lineEnd);
            for (int i = 0; i < lineEnd-1; i++) {
                sb.Append('_');
            }
            this.AddLine(new PrintItem(sb.ToString(), this.DefaultFontSize));
        }

        /// <summary>
        /// With replaceIllegal set, the text goes through ReplaceIllegalCharacters and keeps its
        /// font type; null or empty items pass straight to the plain overload, which ignores them.
        /// </summary>
        protected void AddLine(PrintItem item, bool replaceIllegal) {
            if (replaceIllegal && item != null && item.Text.Length > 0) {
                this.AddLine(new PrintItem(this.ReplaceIllegalCharacters(item.Text), item.FontType));
            } else {
                this.AddLine(item);
            }
        }

        #region IPrintLayout Members
        /// <summary>
        /// Items with empty text are not stored, but the buffer is reset in every case so callers
        /// can start the next line right away.
        /// </summary>
        public override void AddLine(PrintItem item) {
            if (item != null && item.Text.Length > 0) {
                base.Add(item);
            }
            this.strBuffer = new StringBuilder();
        }
        #endregion

        /// <summary>
        /// Prints the current date and time as formatted by StringUtil, not a date from the
        /// delivery; subclasses may override it.
        /// </summary>
        protected virtual string DeliveryDate {
            get {
                return StringUtil.GetDateString(DateTime.Now);
            }
        }

        #region "DeliveryItems (Delivered, Services, Returns, Claims)"
        /// <summary>
        /// Outbound items go into the table keyed by "BOTTLES".
        /// </summary>
        protected virtual void AddDelivered() {

            // add all outbounds
            List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Outbound);
            if (items.Count > 0) {
                this.SortAndBuildTable(items, "BOTTLES");
            }
        }

        /// <summary>
        /// Both return and claim tables pick their resource key snippet by IsGmDelivery, for
        /// example a GM delivery's returns use "RETURNS_EMPTY" instead of "RETURNS".
        /// </summary>
        protected virtual void AddReturns() {
            List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
            if (items.Count > 0) {
                this.SortAndBuildTable(items, this.delivery.IsGmDelivery ? "RETURNS_EMPTY" : "RETURNS");
            }
        }

        protected void AddClaims() {
            List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Claim);
            if (items.Count > 0) {
                this.SortAndBuildTable(items, this.delivery.IsGmDelivery ? "RETURNS_FULL" : "CLAIMS");
            }
        }

        protected void AddServices() {
            List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Service);
            if (items.Count > 0) this.SortAndBuildTable(items, "SERVICES");
        }
        #endregion
        #region "Headers and legend"
        /// <summary>
        /// Builds one legend line: after a line feed and a blank 66-character buffer, the client
        /// signature text goes at column 0 and the second text is right-aligned so it ends at
        /// lineEnd. Example: a 20-character text gets index 45, and 45 + 20 = 65 passes the fit
        /// check.
        /// </summary>
        protected virtual void AddLegend(bool printClientSignature) {
            this.LineFeed();
            // Flush is needed because InsertAtLineIndex works on a full-width buffer, not an empty
            // one.
            this.Flush();

            String clientSignatureMessage = this.manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_CLIENT", this.CultureInfo);
            String fenvovanSignatureMessage = this.manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_FENVOVAN", this.CultureInfo);
            if (clientSignatureMessage == null) {
                APrintLayout.log.Debug("[Be.PrintLayout.AddLegend] Client signature message is null");
            } else {
                // A missing resource string is only logged; the line is still committed with
                // whichever text was found.
                this.InsertAtLineIndex(0, clientSignatureMessage);
            }
            if (fenvovanSignatureMessage == null) {
                APrintLayout.log.Debug("[Be.PrintLayout.addLegend] Fenvovan signature message is null");
            } else {
                this.InsertAtLineIndex(this.lineEnd - fenvovanSignatureMessage.Length, fenvovanSignatureMessage);
            }

            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);

        }

        /// <summary>
        /// Builds the full header: page and date line, separator, then label and value lines where
        /// each value is padded to column 19 with JumpToPos.
        /// </summary>
        protected virtual void AddHeader() {
            this.AddPagenumAndDate(1, this.DeliveryDate);
            this.AddSeparationLine();
            String temp;
            APrintLayout.log.Debug(string.Format("[EpsonU590PrintLayout] {0} = {1}", this.manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.CultureInfo), this.delivery.Number));
            temp = StringUtil.CutLeadingZeros(delivery.SoldToParty);
            if(temp==null) temp = "";
            // The delivery number line is printed for an existing delivery, a blank voucher, or
            // any delivery that already has a creation number; only a new delivery without either
            // is left without it.
            if (!delivery.IsNew || delivery.IsBlankVoucher || !this.delivery.CreationNumber.Equals(string.Empty)) {
                this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.CultureInfo));
                this.JumpToPos(19);
                this.strBuffer.Append(StringUtil.CutLeadingZeros(this.delivery.CreationNumber));
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            }
            
            CustomerContact shipto = delivery.ShipToCustomerContact;
            if (shipto != null) {
                this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", CultureInfo));
                this.JumpToPos(19);
                this.strBuffer.Append(StringUtil.CutLeadingZeros(shipto.KunNr2));
                this.strBuffer.Append(' ');
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);

                this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", CultureInfo));
                this.JumpToPos(19);
                this.strBuffer.Append(shipto.Name1);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                // Name2, street and postcode with city carry no label and are padded to column 19
                // so they line up under the customer name.
                this.JumpToPos(19);
                this.strBuffer.Append(shipto.Name2);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                this.JumpToPos(19);
                this.strBuffer.Append(shipto.Stras);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                this.JumpToPos(19);
                this.strBuffer.Append(shipto.Pstlz + " " + shipto.Ort01);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            }
            if (!this.delivery.CustomerOrderNumber.Equals(string.Empty)) {
                this.strBuffer.Append(this.manager.GetString("CUSTOMER_ORDER_NUMBER", CultureInfo));
                this.JumpToPos(19);
                this.strBuffer.Append(this.delivery.CustomerOrderNumber);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            }

            // A date that StringUtil cannot convert is swallowed, so the order date label is
            // printed with no value.
            if (!delivery.CustomerOrderDate.Equals(string.Empty))
            {
                this.strBuffer.Append(this.manager.GetString("CUSTOMER_ORDER_DATE", CultureInfo));
                this.JumpToPos(19);
                try
                {
                    this.strBuffer.Append(StringUtil.ConvertDate(this.delivery.CustomerOrderDate));
                }
                catch
                {
                }
                this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            }
            this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", CultureInfo));
            this.JumpToPos(19);
            this.strBuffer.Append(this.session.Plant.Name1);
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            // The phone line appears only when the plant has a non-empty telephone number.
            if (!session.Plant.TelephoneNumber.Equals(string.Empty)) {
                this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_PHONE_NUMBER", CultureInfo));
                this.JumpToPos(19);
                this.strBuffer.Append(this.session.Plant.TelephoneNumber);
                this.AddLine(new PrintItem(this.strBuffer.ToString(), DefaultFontSize), true);
            }

            this.AddSeparationLine();
        }

        /// <summary>
        /// Cost center deliveries show id and name at column 19 instead of customer data.
        /// </summary>
        protected void AddHeaderCostCenter() {
            this.AddPagenumAndDate(1, this.DeliveryDate);
            this.AddSeparationLine();
            this.strBuffer.Append(this.manager.GetString("COSTCENTER_ID", CultureInfo));
            this.JumpToPos(19);
            this.strBuffer.Append(this.delivery.Costcenter.Id);
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);

            this.strBuffer.Append(this.manager.GetString("COSTCENTER", CultureInfo));
            this.JumpToPos(19);
            this.strBuffer.Append(this.delivery.Costcenter.Name);
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            this.AddSeparationLine();
        }

        /// <summary>
        /// Production order deliveries show only the order id at column 19.
        /// </summary>
        protected void AddHeaderProductionOrder() {
            this.AddPagenumAndDate(1, this.DeliveryDate);
            this.AddSeparationLine();
            this.strBuffer.Append(this.manager.GetString("PRODUCTION_ORDER", CultureInfo));
            this.JumpToPos(19);
            this.strBuffer.Append(this.delivery.ProductionOrder.Id);
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            this.AddSeparationLine();
        }
        #endregion
        #region "Table writing, buffer modification"
        protected void Flush() {
            // Resets the buffer to lineLength (66) spaces; InsertAtLineIndex expects at least this
            // many characters because it slices up to lineLength.
            this.strBuffer = new System.Text.StringBuilder(this.lineLength);
            for (int i = 0; i < this.lineLength; i++) {
                this.strBuffer.Append(" ");
            }
        }

        /// <summary>
        /// Text is spliced in, not overwritten. For idx &gt; 0 the first idx - 1 characters are
        /// kept, str follows, then the characters from idx on, so str starts at index idx - 1 and
        /// later text moves right by str.Length - 1. Example: "ABC" at 15 on a blank line fills
        /// indexes 14 to 16. Text that is null, empty, or would end past column 65 is not inserted,
        /// for example a 5-character quantity at column 61.
        /// </summary>
        protected void InsertAtLineIndex(int idx, string str) {
            String tempA = null;
            String tempB = null;
            String oldString = null;

            try {
                if (str != null && idx >= 0 && idx + str.Length <= this.lineEnd && str.Length > 0) {
                    oldString = this.strBuffer.ToString();

                    if (idx > 0) {
                        tempA = oldString.Substring(0, idx - 1);
                        tempB = oldString.Substring(idx, this.lineLength - idx);

                        this.strBuffer = new StringBuilder(tempA);
                        this.strBuffer.Append(str);
                        this.strBuffer.Append(tempB);
                    }
                    else {
                        // At index 0, str is followed by the old text starting at str.Length - 1,
                        // giving 65 characters before the length is reset.
                        tempB = oldString.Substring(str.Length - 1, this.lineLength - str.Length - 1);
                        this.strBuffer = new StringBuilder(str);
                        this.strBuffer.Append(tempB);
                    }
                }
                // Runs even when nothing was inserted: a longer buffer is cut to 66 characters,
                // and a shorter one is padded to 66 with null characters by StringBuilder.
                this.strBuffer.Length = this.lineEnd + 1;
            } catch (System.IndexOutOfRangeException ex) {
                log.Error(ex);
            }

        }

        /// <summary>
        /// Splits items into those for customer-owned containers and all others, and prints each
        /// group as its own table; the resource key is "DELIVERY_NOTE_DELIVERY_" + snippet + a
        /// suffix per group, and the non-customer table comes first.
        /// </summary>
        protected void SortAndBuildTable(List<DeliveryItem> items, string languageKeySnippet)
        {
            if (items == null) {
                return;
            }

            List<DeliveryItem> itemsWithShowNumber = new List<DeliveryItem>();
            List<DeliveryItem> itemsWithoutShowNumber = new List<DeliveryItem>();

            // skip outbound and return items with quantity 0
            foreach (DeliveryItem item in items) {
                // Only outbound and return items are dropped at zero quantity; zero-quantity
                // claims and services are still printed.
                if (item.QuantityDelivered == 0 && (item.IsOutbound || item.IsReturn)) {
                    continue;
                }

                if (item.IsForCustomerOwnedContainers) {
                    itemsWithShowNumber.Add(item);
                }
                else {
                    itemsWithoutShowNumber.Add(item);
                }
            }

            if (itemsWithoutShowNumber.Count > 0) {
                // Reserves room for the rows plus 4 before the header is written, so a short table
                // tends to start on a fresh page instead of being split.
                this.CheckAndFillSpace(itemsWithoutShowNumber.Count + 4);
                this.CreateTableHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_FENVOVAN", this.CultureInfo));
                // Leaves a blank full-width buffer so the first row can be placed with
                // InsertAtLineIndex.
                this.Flush();
                this.FillCategoryTable(itemsWithoutShowNumber);
            }

            if (itemsWithShowNumber.Count > 0) {
                this.CheckAndFillSpace(itemsWithShowNumber.Count + 4);
                this.CreateTableHeader(this.manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", this.CultureInfo));
                this.Flush();
                this.FillCategoryTable(itemsWithShowNumber);
            }

        }

        /// <summary>
        /// Prints one row per item: material or product number at column 0 and description at
        /// column 15. Batch-managed products get that row alone and then one row per batch with its
        /// quantity; other products get the quantity on the same row. Barcode or container number
        /// lines may follow, and a totals line closes the table.
        /// </summary>
        protected virtual void FillCategoryTable(List<DeliveryItem> items) {

			Product product = null;
            DeliveryItem item = null;
            int items_count = items.Count;

            if (items_count == 0) return;

			int totalCylinders = 0;
			int totalOthers = 0;

            foreach (DeliveryItem itm in items) {
                // A new table per item: for tracked items the values are container lists, for
                // untracked entries they are quantities. Hashtable.Add throws on a duplicate key,
                // so two untracked entries with one batch, or an untracked entry sharing a
                // container's batch, end the table with an exception caught in FillWithContent.
                Hashtable groupedItems = new Hashtable();

				product = itm.Product;

                #region "if is service"
                // Services print the product number and the description in the BabelContext
                // culture's two-letter language; other items use their own material number and
                // description.
                if (itm.IsService) {
                    this.InsertAtLineIndex(0, product.ProductNumber);
                    this.InsertAtLineIndex(tableColDescription, product.GetProductDescription(BabelContext.CultureInfo.TwoLetterISOLanguageName).Description);
                }
                else {
                    this.InsertAtLineIndex(0, itm.MatNr);
                    this.InsertAtLineIndex(tableColDescription, itm.ProductDescription);
                }
                #endregion 
                #region "if Product is not a service"
                // compare batch nummber if batch management in use or beakdown valuation
                if (product.IsBatchOrSplitValuation) {
                    this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                    this.Flush();

                    // add all tracked items with the same batch number in one hashtable
                    // key = batchnumber. value = items
                    foreach (IContainer container in itm.DeliveredContainer) {
                        IBatchable batchable = container as IBatchable;
                        if (batchable != null) {
                            if (!groupedItems.ContainsKey(batchable.BatchNumber)) {
                                groupedItems.Add(batchable.BatchNumber, new List<IContainer>());
                            }
                            (groupedItems[batchable.BatchNumber] as List<IContainer>).Add(container);
                        }
                    }

                    // add all untracked items with the same batchnumber in one hash table
                    foreach (IUntracked untracked in itm.Untracked) {
                        groupedItems.Add(untracked.BatchNumber, untracked.QuantityDelivered);
                    }

                    // loop over all items with the same product and batchnumber
                    foreach (object value in groupedItems.Keys) {
                        // container list for itm with the same batch and product
                        List<IContainer> containers = new List<IContainer>(); ;
                        decimal quantity = 0;
                        string batch = value as string;

                        // IsTracked picks how the value is read: the container count for tracked
                        // items, the stored quantity otherwise.
                        if (itm.IsTracked) {
                            containers = groupedItems[value] as List<IContainer>;
                            quantity = containers.Count;
                        }
                        else {
                            quantity = (decimal) groupedItems[value];
                        }

                        // A batch with zero quantity produces no row and no container lines.
                        if (quantity > 0) {
                            this.InsertAtLineIndex(tableColDescription, this.GetBatchTerm(product, "BATCH") + " " + batch);
                            this.InsertAtLineIndex(tableColQuantity, quantity.ToString());
                            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                            this.Flush();
                            // For untracked batches containers stays the empty list created above.
                            if (this.PrintBarcodes || this.PrintContainerNumbers) {
                                // Containers are split into accepted and reserved only for claims
                                // or returns and only when the user parameter is active.
                                this.AddBarcodes(containers, (itm.IsClaim || itm.IsAnyReturn) && this.session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"));
                            }

                        }
                    }


                }
                else {
                    this.InsertAtLineIndex(tableColQuantity, itm.QuantityDelivered.ToString());
                    this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                    this.Flush();
                    if (this.PrintBarcodes || this.PrintContainerNumbers) {
                        this.AddBarcodes(itm.DeliveredContainer, (itm.IsClaim || itm.IsAnyReturn) && this.session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"));
                    }
                }
                #endregion

                #region "Overall vol"
                // Services are left out of the totals; quantities are cast to int, so for example
                // 2.5 counts as 2.
                if (!itm.IsService) {
                    if (product != null && product.IsCylinder)
                        totalCylinders += (int) itm.QuantityDelivered;
                    else
                        totalOthers += (int)itm.QuantityDelivered;
                }
                item = itm;
                #endregion
            }

            // item holds the last processed entry, so the totals line is skipped whenever the list
            // ends with a service.
            if (item.IsService) return;
            //Overall vol
            this.LineFeed();
            // The totals line starts at the first tab stop, column 4, with two more tab stops
            // between the cylinder and other counts.
            this.AddTab();
            this.strBuffer.Append(totalCylinders + " ");
            this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", CultureInfo));
            this.AddTabs(2);
            this.strBuffer.Append(totalOthers + " ");
            this.strBuffer.Append(this.manager.GetString("DELIVERY_NOTE_OVERALL_OTHER", CultureInfo));
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            this.Flush();
        }

        /// <summary>
        /// Feeds out the rest of the page when the lines to add plus a 4-line margin would not fit.
        /// Example with 40 lines per page: at Count 30, adding 5 needs 30 + 4 + 5 = 39 and stays;
        /// adding 7 needs 41, so 10 line feeds move to the next page.
        /// </summary>
        protected void CheckAndFillSpace(int linesToAdd) {
            if (!this.continuousPaper) {
                int idxLineOnPage = this.Count % this.linesPerPage;
                if ((idxLineOnPage + 4 + linesToAdd) > this.linesPerPage) {
                    int linesToJump = this.linesPerPage - idxLineOnPage;
                    for (int i = 0; i < linesToJump; i++) {
                        this.LineFeed();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a line feed, a centred label, the column titles and a separator. The label index
        /// is (66 - length) / 2, for example 23 for a 20-character label.
        /// </summary>
        protected void CreateTableHeader(string label) {
            this.LineFeed();
            this.Flush();
            int labelIndex = (this.lineLength - label.Length)/2;
            this.InsertAtLineIndex(labelIndex, label);
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            this.Flush();
            this.InsertAtLineIndex(0, this.manager.GetString("DELIVERY_NOTE_TABLE_GAS", CultureInfo));
            this.InsertAtLineIndex(tableColDescription, this.manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", CultureInfo));
            this.InsertAtLineIndex(tableColQuantity, this.manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", CultureInfo));
            this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
            this.AddSeparationLine();
        }

        /// <summary>
        /// Pads with spaces up to the position; when the buffer is already there or past it,
        /// nothing changes and false is returned, so long labels are never cut.
        /// </summary>
        protected bool JumpToPos(int position) {
            int actualLength = this.strBuffer.ToString().Length;
            if (actualLength < position) {
                int spacesToAdd = position - actualLength;
                for (int i = 0; i < spacesToAdd; i++) {
                    this.strBuffer.Append(" ");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prints container identifiers under the description column, wrapped to 61 - 15 = 46
        /// characters. With reservation on, containers returned under reservation are printed in a
        /// second block headed by the reservation text; the others come first.
        /// </summary>
        protected void AddBarcodes(List<IContainer> containers, bool withReservation) {

            List<IContainer> preparedContainers = new List<IContainer>();
            List<IContainer> reservedContainers = new List<IContainer>();
            List<string> cutTextLi = new List<string>();

            if (!withReservation) {
                // Without reservation the caller's list is used directly and the reserved list
                // stays empty.
                preparedContainers = containers;
            }
            else {
                foreach (IContainer container in containers) {
                    if (this.ContainerReturnedUnderReservation(container)) {
                        reservedContainers.Add(container);
                    }
                    else {
                        preparedContainers.Add(container);
                    }
                }
            }

            // PrintBarcodes picks barcode text; otherwise container numbers are listed.
            string containerNumbers = this.PrintBarcodes ? StringUtil.CreateBarcodeList(preparedContainers, false) : StringUtil.CreateContainerNumberList(preparedContainers, false);
            if (!containerNumbers.Equals(string.Empty)) {
                cutTextLi = this.CutString2Length(containerNumbers, this.tableColQuantity-tableColDescription);
                foreach (string cutL in cutTextLi) {
                    this.InsertAtLineIndex(tableColDescription, cutL);
                    this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                    this.Flush();
                }
            }
            containerNumbers = this.PrintBarcodes ? StringUtil.CreateBarcodeList(reservedContainers, false) : StringUtil.CreateContainerNumberList(reservedContainers, false);
            if (!containerNumbers.Equals(string.Empty)) {
                containerNumbers = this.manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", CultureInfo) + " " + containerNumbers;
                cutTextLi = this.CutString2Length(containerNumbers, this.tableColQuantity- tableColDescription);
                foreach (string cutL in cutTextLi) {
                    this.InsertAtLineIndex(tableColDescription, cutL);
                    this.AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize), true);
                    this.Flush();
                }
            }
        }

        /// <summary>
        /// Word-wraps on spaces, each chunk starting with a space. Example with length 10 and "AB
        /// CD EFGHIJ": " AB CD" (6) is kept, adding " EFGHIJ" would make 13, so it starts a new
        /// chunk. A word longer than the limit stays whole in its own chunk; if that is the first
        /// word, an empty chunk is emitted before it.
        /// </summary>
        protected override List<string> CutString2Length(string text, int length) {
            List<string> outputList = new List<string>();
            string[] strArray = text.Split(new char[] { ' ' });
            string tempString = string.Empty;
            for (int i = 0; i < strArray.Length; i++) {
                string newString = tempString + " " + strArray[i];
                if (newString.Length <= length) {
                    tempString = newString;
                }
                else {
                    outputList.Add(tempString);
                    tempString = " " + strArray[i];
                }
            }
            if (!tempString.Equals(string.Empty)) {
                outputList.Add(tempString);
            }

            return outputList;
        }
	    #endregion

        /// <summary>
        /// Write-only; it must be set before FillWithContent because it controls paging, page
        /// labels and the end-of-note feeds.
        /// </summary>
        public bool ContinuousPaper {
            set { this.continuousPaper = value; }
        }
    }
}
