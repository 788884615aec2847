/*
 * Builds a printed delivery note on the buffer of ACpclPrintLayout, one line at a time. Each line
 * is composed in strBuffer with InsertAtLineIndex or InsertRightAlignedText and then handed to
 * AddLine. FillWithContent sets the order: a header chosen by delivery type, then either the item
 * sections and signature legend or a calling card, then free text and trailing blank lines. Item
 * sections go through AddCategory, which totals each unit of measure and splits tracked containers
 * into free and reserved groups.
 */
using System;
using System.Globalization;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Printing.Layout
{
	public class CpclPrinterLayout001 : ACpclPrintLayout
	{
        /// <summary>
        /// Column offset for the material number and description.
        /// </summary>
        private const int BodyRow2 = 7;

        /// <summary>
        /// Column offsets for the bracketed item quantity (BodyRow3), the batch term (BodyRow4) and
        /// the per-batch quantity (BodyRow5).
        /// </summary>
        private const int BodyRow3 = 19;
        private const int BodyRow4 = 21;
        private const int BodyRow5 = 35;

        /// <summary>
        /// Number of blank lines printed before the signature rule in AddLegend.
        /// </summary>
        private const int LegendSpacerLength = 5;

        public CpclPrinterLayout001()
		{
			// lineLength also drives the signature rule length and the centring in AddLegend.
			lineLength = 42;
			linefeedsAtEnd = 4;
			Flush();
		}

		#region APrintLayout implementation

        /// <summary>
        /// Fill the Layout with actual information
        /// </summary>
        /// <param name="content">IPrintableContent to be print</param>
        public override void FillWithContent(IPrintableContent content)
        {
            // Content that is not a Delivery throws ArgumentException after the base call.
            base.FillWithContent(content);
            this.delivery = content as Delivery;
            if (this.delivery == null)
            {
                throw new ArgumentException("delivery cannot be null");
            }

            this.number = delivery.CreationNumber;

            int linefeeds;

            try
            {
                // Cost-center and production-order deliveries get a short header in place of the
                // customer header. A header failure is logged, and printing continues.
                switch (delivery.DeliveryType)
                {
                    case Delivery.LfArtCostcenter:
                        AddHeaderCostcenter();
                        break;
                    case Delivery.LfArtProductionOrder:
                        AddHeaderProductionOrder();
                        break;
                    default:
                        AddHeader();
                        break;
                }
            }
            catch (Exception e)
            {
                log.Error("[PrintLayout.FillWithDelivery]AddHeader", e);
            }

            // A delivery without a Rejection prints its item sections and legend, each guarded so
            // one failure does not stop the rest. A rejected delivery prints only the calling
            // card. AddCallingCard and AddFreeText have no guard, so their exceptions reach the
            // caller.
            if (this.delivery.Rejection == null)
            {
                try
                {
                    AddDelivered();
                }
                catch (Exception e)
                {
                    log.Error("[PrintLayout.FillWithDelivery]AddDelivered", e);
                }

                try
                {
                    AddServices();
                }
                catch (Exception e)
                {
                    log.Error("[PrintLayout.FillWithDelivery]AddServices", e);
                }
                try
                {
                    AddEmpties();
                }
                catch (Exception e)
                {
                    log.Error("[PrintLayout.FillWithDelivery]AddEmpties", e);
                }

                try
                {
                    AddClaims();
                }
                catch (Exception e)
                {
                    log.Error("[PrintLayout.FillWithDelivery]AddClaims", e);
                }

                try
                {
                    AddLegend();
                }
                catch (Exception e)
                {
                    log.Error("[PrintLayout.FillWithDelivery]AddLegend", e);
                }
            }
            else
            {
                AddCallingCard();
            }

            AddFreeText();

            // Pads the end with linefeedsAtEnd blank lines, which the constructor sets to 4.
            for (linefeeds = 0; linefeeds < linefeedsAtEnd; linefeeds++)
            {
                LineFeed();
            }
        }

        /// <summary>
        /// Customer header: each label is written at the start of a line, and its value is
        /// right-aligned on the same line.
        /// </summary>
        protected void AddHeader()
        {
            log.Debug(string.Format("[CpclPrinterLayout001] {0} = {1}", manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo), delivery.Number));

            // Delivery Note
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_LABEL", CultureInfo));
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));


            LineFeed();

            // Delivery Number
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo) + ":");
            string delNr = base.ReplaceIllegalCharacters(delivery.CreationNumber);
            this.InsertRightAlignedText(delNr);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            // Department Number
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DEPARTMENTNUMBER", CultureInfo) + ":");
            CustomerContact custContact = delivery.ShipToCustomerContact;

            string kunNr;
            // A null KunNr2 prints a single space; otherwise the value goes through
            // StringUtil.CutLeadingZeros.
            if (custContact.KunNr2 != null)
                kunNr = StringUtil.CutLeadingZeros(custContact.KunNr2);
            else
                kunNr = " ";

            this.InsertRightAlignedText(kunNr);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            // Customer Number
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", CultureInfo) + ":");
            // Uses SoldToParty when it is non-empty and falls back to ShipToParty otherwise.
            string payerNr = (delivery.SoldToParty != null && delivery.SoldToParty != string.Empty ?
                StringUtil.CutLeadingZeros(delivery.SoldToParty) : StringUtil.CutLeadingZeros(delivery.ShipToParty));
            this.InsertRightAlignedText(payerNr);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            // Order Number
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", CultureInfo) + ":");
            string orderNr = StringUtil.CutLeadingZeros(delivery.OrderNumber);
            this.InsertRightAlignedText(orderNr);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            // Shipment Point
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_SHIPMENTPOINT", CultureInfo) + ":");

            // The shipment point comes from the session plant, not from the delivery.
            string shipPoint = ReplaceIllegalCharacters(session.Plant.Name1);

            InsertRightAlignedText(shipPoint);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            LineFeed();

            // Customer Name
            this.InsertAtLineIndex(manager.GetString("CUSTOMERDETAILS_LABEL_NAME", CultureInfo) + ":");
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
            this.InsertAtLineIndex(custContact.Name1);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
            this.InsertAtLineIndex(custContact.Name2);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            LineFeed();

            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERCITY", CultureInfo) + ":");
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
            this.InsertAtLineIndex(custContact.Stras);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
            this.InsertAtLineIndex(custContact.Pstlz + " " + custContact.Ort01);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            LineFeed();

            // Date
            this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DATE", CultureInfo) + ":");
            // Prints the time of printing, not a date stored on the delivery.
            string dateIssued = StringUtil.GetDateString(System.DateTime.Now);
            this.InsertRightAlignedText(dateIssued);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
        }

        /// <summary>
        /// Needs delivery.Costcenter to be set; a null value throws inside FillWithContent's header
        /// guard and is logged there.
        /// </summary>
        protected void AddHeaderCostcenter()
        {
            // Cost Center Id
            this.InsertAtLineIndex(manager.GetString("COSTCENTER_ID", CultureInfo) + ":");
            this.InsertRightAlignedText(delivery.Costcenter.Id);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

            // Cost Center Name
            this.InsertAtLineIndex(manager.GetString("COSTCENTER", CultureInfo) + ":");

            string costcenterName = ReplaceIllegalCharacters(delivery.Costcenter.Name);
            this.InsertRightAlignedText(costcenterName);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
        }

        protected void AddHeaderProductionOrder()
        {
            // Production Order
            this.InsertAtLineIndex(manager.GetString("PRODUCTION_ORDER", CultureInfo) + ":");
            // Needs delivery.ProductionOrder to be set, for the same reason as the cost-center
            // header.
            string productionOrderNumber = ReplaceIllegalCharacters(delivery.ProductionOrder.Id);
            this.InsertRightAlignedText(productionOrderNumber);
            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
        }

        /// <summary>
        /// Prints one section. A summary line is printed for each unit of measure, then the items.
        /// Items that share a position number print only once, but only if they are adjacent in the
        /// list. lastPos holds the last printed position number.
        /// </summary>
        private void AddCategory(System.Collections.Generic.List<DeliveryItem> items, string label, System.Collections.Hashtable quantityUnit)
        {
            // Position 0 is never printed, so starting lastPos at 0 never suppresses a real
            // position.
            int lastPos = 0;

            System.Collections.IEnumerator uoms = quantityUnit.Keys.GetEnumerator();

            string qu;

            // Callers only pass a non-null list, because the foreach below enumerates items
            // without a check.
            if (items != null)
            {
                LineFeed();
                while (uoms.MoveNext())
                {
                    // Whole totals print without decimals, so 5.00 becomes "5", while 2.5 keeps
                    // its fraction under the current culture's formatting.
                    if (decimal.Truncate((decimal)quantityUnit[uoms.Current.ToString()]) != (decimal)quantityUnit[uoms.Current.ToString()])
                        qu = ((decimal)quantityUnit[uoms.Current.ToString()]).ToString();
                    else
                        qu = decimal.Truncate((decimal)quantityUnit[uoms.Current.ToString()]).ToString();

                    // One summary line for each unit: total, unit key, then the section label.
                    this.InsertAtLineIndex(qu + " " + uoms.Current + " " + label);
                    this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
                }
                LineFeed();
            }

            foreach (DeliveryItem item in items)
            {
                int pos = 0;
                try
                {
                    // A non-numeric item number is logged and leaves pos at 0, so the item is
                    // skipped.
                    pos = Int32.Parse(item.ItemNumber);
                }
                catch
                {
                    log.Error(string.Format("[PrintLayout.AddCategory]item.PosNo {0} not an integer", item.ItemNumber));
                }

                if (pos != 0)
                {
                    if (!item.IsTracked)
                    {
                        // Untracked items print only with a positive delivered quantity, which
                        // lets zero-quantity lines drop out.
                        if (pos != lastPos && item.QuantityDelivered > 0)
                        {
                            lastPos = pos;

                            // The zero-padded position goes at column 0. The material number, or
                            // the translated unknown label, goes at BodyRow2, and the bracketed
                            // quantity at BodyRow3.
                            this.InsertAtLineIndex(StringUtil.FillLeadingZeros(item.ItemNumber, 6));

                            string matnr = item.MatNr;
                            if ((matnr != null) && (!matnr.Equals("")))
                                this.InsertAtLineIndex(BodyRow2, matnr);
                            else
                                this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(manager.GetString("DELIVERY_NOTE_UNKNOWN", CultureInfo)));

                            this.InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered + ")");
                            this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                            // The product description goes on its own line, in this layout's
                            // CultureInfo language.
                            this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(item.Product.GetProductDescription(this.CultureInfo.TwoLetterISOLanguageName).Description));
                            this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                            // For batch or split-valuation products, each untracked entry adds a
                            // line with the batch term and number plus its own bracketed quantity.
                            if (item.Product.IsBatchOrSplitValuation)
                            {
                                foreach (Vallalor.Babel.BO.IUntracked utrc in item.Untracked)
                                {
                                    this.InsertAtLineIndex(BodyRow4, GetBatchTerm(item.Product, "PRINT_CN") + " " + utrc.BatchNumber);

                                    this.InsertAtLineIndex(BodyRow5, "(" + utrc.QuantityDelivered + ")");

                                    this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
                                }
                            }
                        }
                    }
                    else
                    {
                        // get all deliveredcontainer
                        System.Collections.Generic.List<Vallalor.Babel.BO.IContainer> containerFree = new System.Collections.Generic.List<IContainer>();
                        System.Collections.Generic.List<Vallalor.Babel.BO.IContainer> containerReserved = new System.Collections.Generic.List<IContainer>();

                        // Tracked items: each delivered container is sorted into a free or a
                        // reserved list. Only returns and claims can be reserved, and only when
                        // the user has the DELIVER_NOTE_WITH_RESERV parameter active.
                        for (int i = 0; i < item.DeliveredContainerCount; i++)
                        {
                            Vallalor.Babel.BO.IContainer container = item.GetDeliveredContainer(i);

                            if (item.IsAnyReturn || item.IsClaim)
                            {
                                if (session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"))
                                {
                                    // Offline, a container missing from the offline store is
                                    // reserved outright. Otherwise it is reserved when the
                                    // delivery is neither IsStock nor IsStockCC and its lock
                                    // number is non-empty, unless the lock type is "01" with a
                                    // lock number equal to ShipToParty.
                                    if ((!session.BabelIsOnline && session.GetOfflineContainer(container.Barcode) != null) || session.BabelIsOnline)
                                    {
                                        if ((!delivery.IsStock) && (!delivery.IsStockCC) && !(container.LockNumber.Equals(string.Empty) || (container.LockType.Equals("01") && container.LockNumber.Equals(delivery.ShipToParty))))
                                        {
                                            containerReserved.Add(container);
                                        }
                                        else
                                        {
                                            containerFree.Add(container);
                                        }
                                    }
                                    else
                                    {
                                        containerReserved.Add(container);
                                    }
                                }
                                else
                                {
                                    containerFree.Add(container);
                                }
                            }
                            else
                            {
                                containerFree.Add(container);
                            }
                        }

                        // The item prints only when its position differs from the last printed one
                        // and at least one container exists in either list. ItemNumber already
                        // parsed to a non-zero pos, so these Parse calls succeed.
                        if (Int32.Parse(item.ItemNumber) != lastPos && containerFree != null)
                        {
                            // print containers which are free or for which the customer has permission
                            if (containerFree.Count > 0 || containerReserved.Count > 0)
                            {
                                lastPos = Int32.Parse(item.ItemNumber);
                                
                                this.InsertAtLineIndex(StringUtil.FillLeadingZeros(lastPos.ToString(), 6));

                                string matnr;
                                // Claims and returns use the item's MatNr, and other items use the
                                // product number. An empty result falls back to MatNr, and an
                                // empty MatNr prints the unknown label.
                                if (item.IsClaim || item.IsReturn)
                                {
                                    matnr = item.MatNr;
                                }
                                else
                                {
                                    matnr = item.Product.ProductNumber;
                                }

                                if (string.IsNullOrEmpty(matnr))
                                {
                                    matnr = item.MatNr;
                                }

                                if ((matnr != null) && !(matnr.Equals("")))
                                {
                                    this.InsertAtLineIndex(BodyRow2, matnr);
                                }
                                else
                                {
                                    this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(manager.GetString("DELIVERY_NOTE_UNKNOWN", CultureInfo)));
                                }

                                this.InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered.ToString() + ")");
                                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                                // Unlike the untracked branch, this description uses the
                                // application context's UI language, not the layout's CultureInfo.
                                this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(item.Product.GetProductDescription(Vallalor.Babel.BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName).Description));
                                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                                // Each free container gets a line from PrintUtil.GetPrintLine. A
                                // batch line at BodyRow4 follows when the container is batchable,
                                // full and has a non-empty batch number.
                                for (int i = 0; i < containerFree.Count; i++)
                                {
                                    this.InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(containerFree[i]));
                                    this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                                    Vallalor.Babel.BO.IBatchable bat = containerFree[i] as Vallalor.Babel.BO.IBatchable;

                                    if (bat != null && !bat.BatchNumber.Equals(string.Empty) && containerFree[i].IsFull)
                                    {
                                        this.InsertAtLineIndex(BodyRow4, GetBatchTerm(containerFree[i].FullProduct, "PRINT_CN") + " " + bat.BatchNumber);
                                        this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
                                    }
                                }

                                // Reserved containers follow under a heading line and use the same
                                // container and batch lines as free ones.
                                if (containerReserved.Count > 0)
                                {
                                    this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", CultureInfo)));
                                    this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                                    foreach (Vallalor.Babel.BO.IContainer cont in containerReserved)
                                    {
                                        this.InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(cont));
                                        this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                                        Vallalor.Babel.BO.IBatchable bat = cont as Vallalor.Babel.BO.IBatchable;

                                        if (bat != null && !bat.BatchNumber.Equals(string.Empty) && cont.IsFull)
                                        {
                                            this.InsertAtLineIndex(BodyRow4, GetBatchTerm(cont.FullProduct, "PRINT_CN") + " " + bat.BatchNumber);
                                            this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
                                        }
                                    }
                                }
                            }
                        }
                    }   // typ tracked
                }
            }   // for 
        }

        protected void AddDelivered()
        {
            // Outbound items form the delivered section. The section is skipped when there are no
            // items or no quantity units. Any exception from AddCategory is logged at debug level
            // and swallowed here, so FillWithContent's handler never sees it.
            System.Collections.Generic.List<DeliveryItem> items = this.delivery.GetDeliveryItems(Vallalor.Babel.BO.DeliveryItemType.Outbound);

            System.Collections.Hashtable quantityUnit = GetQuantityUnit4Items(items);

            if (items != null && quantityUnit.Count > 0)
            {
                string summary_label = manager.GetString("DELIVERY_NOTE_DELIVERED_LABEL", CultureInfo);

                try
                {
                    AddCategory(items, summary_label, quantityUnit);
                }
                catch (Exception e)
                {
                    log.Debug("ignored exception", e);
                }
            }
        }

        protected void AddServices()
        {
            // Services print one heading and no unit totals. Any exception stops the remaining
            // service lines and is logged at info level.
            System.Collections.Generic.List<DeliveryItem> items = this.delivery.GetDeliveryItems(Vallalor.Babel.BO.DeliveryItemType.Service);

            System.Collections.Hashtable quantityUnit = GetQuantityUnit4Items(items);

            if (items != null && quantityUnit.Count > 0)
            {
                string summary_label = manager.GetString("DELIVERY_NOTE_SERVICES_LABEL", CultureInfo);

                LineFeed();

                this.InsertAtLineIndex(summary_label);
                AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                try
                {
                    foreach (DeliveryItem item in items)
                    {
                        // The blank line comes before the number check, so an item numbered "0"
                        // still adds an empty line but no content.
                        LineFeed();
                        if (!item.ItemNumber.Equals("0"))
                        {
                            this.InsertAtLineIndex(StringUtil.FillLeadingZeros(item.ItemNumber, 6));
                            
                            this.InsertAtLineIndex(BodyRow2, item.MatNr);

                            this.InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered.ToString() + ")");

                            this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                            // Service items take their description from the product in the UI
                            // language; other items use their own ProductDescription text.
                            if (item.IsService)
                                this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(item.Product.GetProductDescription(Vallalor.Babel.BabelAppContext.BabelContext.CultureInfo.TwoLetterISOLanguageName).Description));
                            else
                                this.InsertAtLineIndex(BodyRow2, base.ReplaceIllegalCharacters(item.ProductDescription));

                            this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Info("ZebraCameo3PrintLayout - AddServices", e);
                }
            }
        }

        protected void AddEmpties()
        {
            // Empties are the AnyReturn items, and IsGmDelivery picks which label is used.
            System.Collections.Generic.List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);

            System.Collections.Hashtable quantityUnit = GetQuantityUnit4Items(items);

            if (items != null && quantityUnit.Count > 0)
            {
                string summary_label = (delivery.IsGmDelivery ? manager.GetString("DELIVERY_NOTE_EMPTIES_LABEL_GM", CultureInfo) : manager.GetString("DELIVERY_NOTE_EMPTIES_LABEL", CultureInfo));

                // Only NullReferenceException is caught here; other exceptions reach the
                // AddEmpties guard in FillWithContent.
                try
                {
                    AddCategory(items, summary_label, quantityUnit);
                }
                catch (NullReferenceException e)
                {
                    log.Info("ZebraCameo3PrintLayout - AddEmpties", e);
                }
            }
        }

        protected void AddClaims()
        {
            // Claims follow the same pattern as empties: the label depends on IsGmDelivery, and
            // only NullReferenceException is caught locally.
            System.Collections.Generic.List<DeliveryItem> items = this.delivery.GetDeliveryItems(DeliveryItemType.Claim);

            System.Collections.Hashtable quantityUnit = GetQuantityUnit4Items(items);

            if (items != null && quantityUnit.Count > 0)
            {
                string summary_label = (delivery.IsGmDelivery ? manager.GetString("DELIVERY_NOTE_CLAIMS_LABEL_GM", CultureInfo) : manager.GetString("DELIVERY_NOTE_CLAIMS_LABEL", CultureInfo));

                try
                {
                    AddCategory(items, summary_label, quantityUnit);
                }
                catch (NullReferenceException e)
                {
                    log.Info("ZebraCameo3PrintLayout - AddClaims", e);
                }
            }
        }

        protected void AddLegend()
        {
            try
            {
                for (int i = 0; i < LegendSpacerLength; i++)
                {
                    LineFeed();
                }

                string legendSignature = ReplaceIllegalCharacters(manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE", CultureInfo));
                string lineSignature = string.Empty;

                // The rule is lineLength minus 9 underscores, which is 33 on the 42-column line.
                for (int i = 0; i < lineLength - 9; i++)
                {
                    lineSignature += "_";
                }

                // Centred by start column lineLength / 2 - length / 2 with integer division, so
                // the 33-character rule starts at 21 - 16 = 5.
                this.InsertAtLineIndex(lineLength / 2 - lineSignature.Length / 2, lineSignature);
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                // The signature label is centred the same way, after illegal characters are
                // replaced.
                this.InsertAtLineIndex(lineLength / 2 - legendSignature.Length / 2, legendSignature);
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                LineFeed();

                // The legend lines print exactly as the resource manager returns them, without
                // ReplaceIllegalCharacters.
                this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODE", CultureInfo));
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODEDESC", CultureInfo));
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CYLNUMBER", CultureInfo));
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CHARGENUMBER", CultureInfo));
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CUSTOMER", CultureInfo));
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));

                this.InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_MESSER", CultureInfo));
                this.AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize));
            }
            catch (NullReferenceException e)
            {
                log.Info("ZebraCameo3PrintLayout - AddLegend", e);
            }
        }
		#endregion
	}
}
