/*
 * Lays out a delivery note as fixed 44-character text lines for the printer layout.
 * FillWithContent clears earlier content, then writes a header chosen by delivery type, followed
 * by the delivered, service, empties, claims and legend sections, or only a calling card when the
 * delivery has a rejection. Every line is built in the shared strBuffer: InsertAtLineIndex places
 * text at a column, and AddLine hands the line to the base layout. AddLine and LineFeed both
 * refill the buffer with spaces, so all parts of a line must be inserted before AddLine is called.
 * Labels start at column 0, values are right-aligned at lineEnd minus their length, and body
 * fields use the BodyRow columns.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Printing.Layout
{
    public class ZebraCameo3PrintLayout : ADeliveryPrintLayout
    {
        /// <summary>
        /// lineEnd 43 is the last column text may reach before it is trimmed; the buffer itself is
        /// lineLength 44 wide.
        /// </summary>
        private const int lineStart = 0;
        private const int lineEnd = 43;
        /// <summary>
        /// Body columns: material and description at 8, item quantity at 20, batch label at 22,
        /// batch quantity at 36; position numbers use column 0.
        /// </summary>
        private const int BodyRow2 = 8;
        private const int BodyRow3 = 20;
        private const int BodyRow4 = 22;
        private const int BodyRow5 = 36;

        private const int LegendSpacerLength = 5;

        /// <summary>
        /// Suffix that marks text cut short at the right edge.
        /// </summary>
        private const string TrimmingString = "..";

        public ZebraCameo3PrintLayout()
        {
            // The width must be set before Flush, which fills the buffer with this many spaces.
            lineLength = 44; 
            Flush();
        }

        public override void FillWithContent(IPrintableContent content)
        {
            // Drops content from a previous fill so the same layout object can be filled again.
            RemoveContent();

            // Content that is not a Delivery casts to null and is rejected here, the same as null
            // content.
            delivery = content as Delivery;
            if (delivery == null)
            {
                throw new ArgumentException("delivery cannot be null");
            }

            number = delivery.CreationNumber;

            // A failing header is only logged, so the body sections still print without it.
            try
            {
                // Cost center and production order deliveries get their own header instead of the
                // standard one.
                switch (delivery.DeliveryType)
                {
                    case Delivery.LfArtCostcenter: AddHeaderCostcenter(); 
                        break;
                    case Delivery.LfArtProductionOrder: AddHeaderProductionOrder(); 
                        break; 
                    default: 
                        AddHeader();
                        break;
                }
            }
            catch (Exception exhead)
            {
                APrintLayout.log.Error("[PrintLayout.FillWithDelivery]AddHeader", exhead);
            }

            // Each body section runs in its own try block, so an exception in one section is
            // logged and the following sections still print.
            if (delivery.Rejection == null)
            {
                 try
                 {
                     AddDelivered();
                 }
                 catch (Exception exdel)
                 {
                     APrintLayout.log.Error("[PrintLayout.FillWithDelivery]AddDelivered", exdel);
                 }

                 try
                 {
                     AddServices();
                 }
                 catch (Exception exserv)
                 {
                     APrintLayout.log.Error("[PrintLayout.FillWithDelivery]AddServices", exserv);
                 }

                 try
                 {
                     AddEmpties();
                 }
                 catch (Exception exempt)
                 {
                     APrintLayout.log.Error("[PrintLayout.FillWithDelivery]AddEmpties", exempt);
                 }
                 
                 try
                 {
                     AddClaims();
                 }
                 catch (Exception extkt)
                 {
                     APrintLayout.log.Error("[PrintLayout.FillWithDelivery]AddClaims", extkt);
                 }

                 try
                 {
                     AddLegend();
                 }
                 catch (Exception exlegend)
                 {
                     APrintLayout.log.Error("[PrintLayout.FillWithDelivery]AddLegend", exlegend);
                 }
             }
             else
             {
                // A delivery with a rejection prints only the calling card and none of the item
                // sections.
                AddCallingCard();
             }
         }

        /// <summary>
        /// Inserts str at column idx and pushes the existing content to the right; the buffer is
        /// then cut back to 44 characters, so overflow at the right is dropped. Null or empty text,
        /// or idx outside 0 to 42, inserts nothing.
        /// </summary>
        protected void InsertAtLineIndex(int idx, string str)
        {
            string start = null;
            string end = null;
            string buffer = null;

            try
            {               
                if ((str != null) && (idx >= lineStart) && (idx < lineEnd) && (str.Length > 0))
                {
                    // Text ending past lineEnd is shortened. For idx 8 and a 40-character string,
                    // 8 + 40 = 48 > 43, so the first 43 - 8 - 2 = 33 characters are kept and ".."
                    // is added, giving 35 characters that end at 43. If ".." itself does not fit
                    // after idx, or str has two characters or fewer, nothing is inserted.
                    if ((idx + str.Length) > lineEnd)
                    {
                        if (((idx + TrimmingString.Length) > lineEnd) || (str.Length <= TrimmingString.Length))
                        {
                            strBuffer.Length = 44;
                            return;
                        }
                        else
                        {
                            str = str.Substring(lineStart, (lineEnd - idx - TrimmingString.Length)) + TrimmingString;
                        }
                    }

                    buffer = strBuffer.ToString();
                    // For idx above 0, the kept prefix is idx - 1 characters, then str, then the
                    // old buffer from idx on. An 8-character value at idx 35 gives 34 + 8 + 9 = 51
                    // characters, cut to 44, so the value sits in columns 34 to 41.
                    if (idx > 0)
                    {      
                        start = buffer.Substring(lineStart, idx-1);
                        end = buffer.Substring(idx, (lineLength - idx));    
                        strBuffer = new System.Text.StringBuilder(start);
                        strBuffer.Append(str);
                        strBuffer.Append(end);
                    }
                    else
                    {      
                        // At column 0, str replaces the start and the old buffer from index
                        // str.Length - 1 is appended. A 16-character label takes 28 old
                        // characters, giving exactly 44.
                        end = buffer.Substring(str.Length-1, (lineLength - str.Length));   
                        strBuffer = new System.Text.StringBuilder(str);
                        strBuffer.Append(end);
                    }
                }

                // Restores the fixed width after every call, whether or not anything was inserted.
                strBuffer.Length = 44;
            }
            catch (IndexOutOfRangeException ie)
            {
                APrintLayout.log.Error("index out of range", ie);
            }
        }

        protected void InsertAtLineIndex(string str)
        {
            InsertAtLineIndex(lineStart, str);
        }

        /// <summary>
        /// Standard header: a title line, then label and value rows for delivery number,
        /// department, customer, order number and shipment point, then customer name, address and
        /// date. Blank lines separate the groups. Each row puts the label at column 0 and
        /// right-aligns the value in the same buffer before the row is added.
        /// </summary>
        protected void AddHeader()
        {
            // delivery number 2
            APrintLayout.log.Debug(string.Format("[ZebraCameo3PrintLayout] {0} = {1}", 
                manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.CultureInfo),
                this.delivery.Number));

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_LABEL", this.CultureInfo));
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
            
            LineFeed();
        
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", this.CultureInfo) + ":");
            InsertAtLineIndex(lineEnd - delivery.CreationNumber.Length, delivery.CreationNumber);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize)); 
            

            // department number 3
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DEPARTMENTNUMBER", this.CultureInfo) + ":");
            CustomerContact ctc = delivery.ShipToCustomerContact;
            // A null second customer number prints as a single space, so the length calculation
            // and leading-zero stripping still get a string.
            string sDepartment = ctc.KunNr2 != null ? ctc.KunNr2 : " ";
            InsertAtLineIndex(lineEnd - StringUtil.CutLeadingZeros(sDepartment).Length, 
                StringUtil.CutLeadingZeros(sDepartment));
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            // customer number 4
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", this.CultureInfo) + ":");
            // Uses the sold-to party when it is set and non-empty, otherwise the ship-to party.
            string sSoldToParty = (delivery.SoldToParty != null && delivery.SoldToParty != string.Empty) ? delivery.SoldToParty : delivery.ShipToParty;
            InsertAtLineIndex(lineEnd - StringUtil.CutLeadingZeros(sSoldToParty).Length, 
                StringUtil.CutLeadingZeros(sSoldToParty));
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            // order number no 5
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", this.CultureInfo) + ":");
            InsertAtLineIndex(lineEnd - StringUtil.CutLeadingZeros(delivery.OrderNumber).Length, StringUtil.CutLeadingZeros(delivery.OrderNumber));
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            // shipment point 6
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_SHIPMENTPOINT", this.CultureInfo) + ":");
            // The shipment point is the session plant's first name line, not a field of the
            // delivery.
            InsertAtLineIndex(lineEnd - session.Plant.Name1.Length, session.Plant.Name1);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            LineFeed();

            // name of the customer
            InsertAtLineIndex(manager.GetString("CUSTOMERDETAILS_LABEL_NAME", this.CultureInfo) + ":");
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            // Name lines start at column 0; a name too long for the line ends in "..".
            InsertAtLineIndex(ctc.Name1);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            InsertAtLineIndex(ctc.Name2);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            LineFeed();

            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERCITY", this.CultureInfo) + ":");
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            InsertAtLineIndex(ctc.Stras);
            // Address lines pass through StringUtil.HandleQuotationMarks, unlike the other header
            // lines.
            AddLine(new PrintItem(StringUtil.HandleQuotationMarks(strBuffer.ToString()), this.DefaultFontSize));

            InsertAtLineIndex(ctc.Pstlz + " " + ctc.Ort01);
            AddLine(new PrintItem(StringUtil.HandleQuotationMarks(strBuffer.ToString()), this.DefaultFontSize));

            LineFeed();

            // date of a delivery / date of a rejection
            InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_HEADER_DATE", this.CultureInfo) + ":");
            // The printed date is the current time when the layout is filled, not a date taken
            // from the delivery.
            string dateString = StringUtil.GetDateString(DateTime.Now);
            InsertAtLineIndex(lineEnd - (dateString.Length), dateString);
            AddLine(new PrintItem(this.strBuffer.ToString(), this.DefaultFontSize));
        }

        /// <summary>
        /// Cost center header: the id and the name, each right-aligned on its own line.
        /// </summary>
        protected void AddHeaderCostcenter()
        {
            InsertAtLineIndex(manager.GetString("COSTCENTER_ID", this.CultureInfo) + ":");
            InsertAtLineIndex(lineEnd - delivery.Costcenter.Id.Length, delivery.Costcenter.Id);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

            InsertAtLineIndex(manager.GetString("COSTCENTER", this.CultureInfo) + ":");
            InsertAtLineIndex(lineEnd - delivery.Costcenter.Name.Length, delivery.Costcenter.Name);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
        }

        /// <summary>
        /// Production order header: only the order id, right-aligned.
        /// </summary>
        protected void AddHeaderProductionOrder()
        {
            InsertAtLineIndex(manager.GetString("PRODUCTION_ORDER", this.CultureInfo) + ":");
            InsertAtLineIndex(lineEnd - delivery.ProductionOrder.Id.Length, delivery.ProductionOrder.Id);
            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
        }

        /// <summary>
        /// Prints one item section. It starts with a summary line for each quantity unit, followed
        /// by each item's position, material, quantity and description. Untracked items print only
        /// with a positive delivered quantity, and tracked items list their delivered containers,
        /// split into accepted and reserved. Items whose number is 0 or not an integer are skipped,
        /// and an item with the same number as the one printed before it is not printed again.
        /// </summary>
        private void AddCategory(List<DeliveryItem> items, string label, Hashtable quantityUnit)
        {
            // Number of the last printed item, compared against each item to skip repeated
            // numbers.
            int itemNumberPrev = 0;
            string strContainerNumber = manager.GetString("PRINT_CN");
            string strQuantity;

            if (items != null)
            {
                LineFeed();

                foreach (string unit in quantityUnit.Keys)
                {
                    // Whole quantities print without decimals: a unit total of 5.000 prints as 5,
                    // while 2.5 stays 2.5.
                    strQuantity = (System.Math.Truncate((decimal)quantityUnit[unit]) != (decimal)quantityUnit[unit]) ?
                        ((decimal)quantityUnit[unit]).ToString() : System.Math.Truncate((decimal)quantityUnit[unit]).ToString();

                    InsertAtLineIndex(strQuantity + " " + unit + " " + label);
                    AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
                }

                LineFeed();
            }

            foreach (DeliveryItem item in items)
            {
                int itemNumber = 0;
                try 
                { 
                    // A failed parse leaves itemNumber at 0, which excludes the item below.
                    itemNumber = int.Parse(item.ItemNumber); 
                }
                catch 
                { 
                    APrintLayout.log.Error(string.Format("[PrintLayout.AddCategory]item.PosNo {0} not an integer", item.ItemNumber));
                }
                
                if (itemNumber != 0)
                {
                    if (!item.IsTracked)
                    {
                        if (itemNumber != itemNumberPrev && item.QuantityDelivered > 0)
                        {
                            itemNumberPrev = itemNumber;

                            // pos number 1
                            InsertAtLineIndex(StringUtil.FillLeadingZeros(item.ItemNumber, 6));

                            // material number
                            string matnr = item.MatNr;
                            if (matnr != null && !matnr.Equals(""))
                            {
                                InsertAtLineIndex(BodyRow2, matnr);
                            }
                            else
                            {
                                InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_UNKNOWN", this.CultureInfo));
                            }

                            // quantity delivered 2
                            InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered + ")");
                            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                            // product description
                            InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(BabelContext.CultureInfo.TwoLetterISOLanguageName).Description);
                            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                            // Batch or split-valuated products get one extra line per untracked
                            // entry, with its batch number at column 22 and its quantity at column
                            // 36.
                            if (item.Product.IsBatchOrSplitValuation)
                            {
                                foreach (IUntracked untracked in item.Untracked)
                                {
                                    InsertAtLineIndex(BodyRow4, strContainerNumber + " " + untracked.BatchNumber);
                                    InsertAtLineIndex(BodyRow5, "(" + untracked.QuantityDelivered + ")");
                                    AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
                                }
                            }
                        }
                    }
                    else
                    {
                        // list collects containers printed normally; reserved collects those
                        // printed under the accept-with-reservation heading.
                        List<IContainer> list = new List<IContainer>();
                        List<IContainer> reserved = new List<IContainer>();

                        for (int k = 0; k < item.DeliveredContainerCount; k++)
                        {
                            IContainer container = item.GetDeliveredContainer(k);

                            // Containers go into reserved only for returns or claims, and only
                            // when the user has DELIVER_NOTE_WITH_RESERV active; otherwise every
                            // container goes into list.
                            if (item.IsAnyReturn || item.IsClaim)
                            {
                                if (session.User.ParameterActive("DELIVER_NOTE_WITH_RESERV"))
                                {
                                    // Print only containers of session mode and Stockdelivernote
                                    if (((!session.BabelIsOnline && session.GetOfflineContainer(container.Barcode) != null) ||  session.BabelIsOnline) && 
                                        (delivery.IsStock || delivery.IsStockCC || 
                                        (container.LockNumber.Equals(string.Empty) 
                                        || (container.LockType.Equals("01") && container.LockNumber.Equals(delivery.ShipToParty)))))
                                    {
                                        // A container counts as accepted in two cases. The session
                                        // must be online or the container known in the offline
                                        // store. Also, either the delivery is a stock or stock
                                        // cost center delivery, the container has no lock number,
                                        // or its lock type is "01" with a lock number equal to the
                                        // ship-to party.
                                        list.Add(container);
                                    }
                                    else  // reservierte container bei normolim-delivery in die liste für do nicht annehmen liste eintragen
                                    {
                                        reserved.Add(container);
                                    }
                                }
                                else
                                {
                                    list.Add(container);
                                }
                            }
                            else
                            {
                                list.Add(container);
                            }
                        }

                        // The item header prints only for a new item number with at least one
                        // container in either list.
                        if (int.Parse(item.ItemNumber) != itemNumberPrev && list != null)
                        {
                            if (list.Count > 0 || reserved.Count > 0)
                            {
                                itemNumberPrev = int.Parse(item.ItemNumber);
                                InsertAtLineIndex(StringUtil.FillLeadingZeros(itemNumberPrev.ToString(), 6));
                                string matnr;
                                // Claims and returns take the material number from the item, other
                                // items from the product. A null or empty product number falls
                                // back to the item's material number.
                                if (item.IsClaim || item.IsReturn)
                                {
                                    matnr = item.MatNr;
                                }
                                else
                                {
                                    matnr = item.Product.ProductNumber;
                                }
                                if(string.IsNullOrEmpty(matnr))
                                {
                                    matnr = item.MatNr;
                                }
                                if (matnr != null && !matnr.Equals(string.Empty))
                                {
                                    InsertAtLineIndex(BodyRow2, matnr);
                                }
                                else
                                {
                                    InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_UNKNOWN", this.CultureInfo));
                                }
                                InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered.ToString() + ")");
                                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                                InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(BabelContext.CultureInfo.TwoLetterISOLanguageName).Description);
                                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                                for (int k = 0; k < list.Count; k++)
                                {
                                    // Each container is one line built by PrintUtil.GetPrintLine,
                                    // starting at column 8.
                                    InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(list[k]));
                                    AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                                    if (list[k] is IBatchable)
                                    {
                                        IBatchable batchable = (IBatchable)list[k];

                                        // A batch line follows only for batchable containers that
                                        // are full and carry a non-empty batch number.
                                        if (!batchable.BatchNumber.Equals(String.Empty) && list[k].IsFull)
                                        {
                                            InsertAtLineIndex(BodyRow4, strContainerNumber + " " + batchable.BatchNumber);
                                            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
                                        }
                                    }
                                }

                                // Reserved containers follow under their own heading, with the
                                // same line and batch format as the accepted ones.
                                if (reserved.Count > 0)
                                {
                                    InsertAtLineIndex(BodyRow2, manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", this.CultureInfo));
                                    AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                                    for (int j = 0; j < reserved.Count; j++)
                                    {
                                        InsertAtLineIndex(BodyRow2, PrintUtil.GetPrintLine(reserved[j]));
                                        AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                                        if (reserved[j] is IBatchable)
                                        {
                                            IBatchable batchable = (IBatchable)reserved[j];

                                            if (!batchable.BatchNumber.Equals(String.Empty) && reserved[j].IsFull)
                                            {
                                                InsertAtLineIndex(BodyRow4, strContainerNumber + " " + batchable.BatchNumber);
                                                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
                                            }
                                        }
                                    }
                                }                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delivered section for outbound items, skipped when GetQuantityUnit4Items finds no units.
        /// An exception from AddCategory is logged at debug level and ends the section.
        /// </summary>
        protected void AddDelivered()
        {
            List<DeliveryItem> list = delivery.GetDeliveryItems(Vallalor.Babel.BO.DeliveryItemType.Outbound);
            Hashtable units = GetQuantityUnit4Items(list);

            if (list != null && units.Count > 0)
            {
                try
                {
                    AddCategory(list, manager.GetString("DELIVERY_NOTE_DELIVERED_LABEL", this.CultureInfo), units);
                }
                catch (Exception ie)
                {
                    APrintLayout.log.Debug("ignored exception", ie);
                }
            }
        }

        /// <summary>
        /// Services section: a heading, then for each item a blank line, a position, material and
        /// quantity line, and a description line. Items numbered "0" are skipped. An exception
        /// stops the remaining items and is logged.
        /// </summary>
        protected void AddServices()
        {
            List<DeliveryItem> list = delivery.GetDeliveryItems(DeliveryItemType.Service);
            Hashtable units = GetQuantityUnit4Items(list);

            if (list != null && units.Count > 0)
            {
                LineFeed();
                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_SERVICES_LABEL", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                try
                {
                    foreach (DeliveryItem item in list)
                    {
                        LineFeed();

                        if (!item.ItemNumber.Equals("0"))
                        {
                            InsertAtLineIndex(lineStart, StringUtil.FillLeadingZeros(item.ItemNumber, 6));
                            InsertAtLineIndex(BodyRow2, item.MatNr);
                            InsertAtLineIndex(BodyRow3, "(" + item.QuantityDelivered.ToString() + ")");
                            
                            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                            // Service items take their description from the product in the current
                            // language; other items use their stored ProductDescription.
                            if (item.IsService)
                            {
                                InsertAtLineIndex(BodyRow2, item.Product.GetProductDescription(BabelContext.CultureInfo.TwoLetterISOLanguageName).Description);
                            }
                            else
                            {
                                InsertAtLineIndex(BodyRow2, item.ProductDescription);
                            }

                            AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
                        }
                    }
                }
                catch (Exception iex)
                {
                    APrintLayout.log.Info("ZebraCameo3PrintLayout - AddServices", iex);
                }
            }
        }
      
        /// <summary>
        /// Empties section from AnyReturn items, with its own label when IsGmDelivery is set. Only
        /// NullReferenceException is caught here; other exceptions reach the try block in
        /// FillWithContent.
        /// </summary>
        protected void AddEmpties()
        {
            List<DeliveryItem> list = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
            Hashtable units = GetQuantityUnit4Items(list);

            if (list != null && units.Count > 0)
            {
                try
                {
                    AddCategory(list, manager.GetString(delivery.IsGmDelivery ? "DELIVERY_NOTE_EMPTIES_LABEL_GM" : "DELIVERY_NOTE_EMPTIES_LABEL", CultureInfo), units);
                }
                catch (NullReferenceException ie)
                {
                    APrintLayout.log.Info("ZebraCameo3PrintLayout - AddEmpties", ie);
                }
            }
        }

        /// <summary>
        /// Claims section, built like the empties section but from Claim items.
        /// </summary>
        protected void AddClaims()
        {
            List<DeliveryItem> list = delivery.GetDeliveryItems(DeliveryItemType.Claim);
            Hashtable units = GetQuantityUnit4Items(list);

            if (list != null && units.Count > 0)
            {
                try
                {
                    AddCategory(list, manager.GetString(delivery.IsGmDelivery ? "DELIVERY_NOTE_CLAIMS_LABEL_GM" : "DELIVERY_NOTE_CLAIMS_LABEL", CultureInfo), units);
                }
                catch (NullReferenceException ie)
                {
                    APrintLayout.log.Info("ZebraCameo3PrintLayout - AddClaims", ie);
                }
             }
        }

        /// <summary>
        /// Legend: five blank lines, an underline and the signature caption centred near column 21,
        /// then the explanation lines.
        /// </summary>
        protected void AddLegend()
        {
            try
            {
                int i;
                for (i = 0; i < LegendSpacerLength; i++)
                {
                    LineFeed();
                }

                string strCustomerSignature = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE", this.CultureInfo);
                string strLine = string.Empty;
                for (i = 0; i < 33; i++)
                {
                    strLine += "_";
                }

                // Centring uses integer division: 21 - 33 / 2 = 5, so the underline is inserted at
                // column 5. A caption of 44 or more characters gives a negative column and is not
                // printed.
                InsertAtLineIndex(21 - (strLine.Length/2), strLine);
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                InsertAtLineIndex(21 - (strCustomerSignature.Length/2), strCustomerSignature);
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                LineFeed();

                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODE", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_BARCODEDESC", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CYLNUMBER", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CHARGENUMBER", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_CUSTOMER", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));

                InsertAtLineIndex(manager.GetString("DELIVERY_NOTE_LEGEND_MESSER", this.CultureInfo));
                AddLine(new PrintItem(strBuffer.ToString(), this.DefaultFontSize));
            }
            catch (NullReferenceException ie)
            {
                APrintLayout.log.Info("ZebraCameo3PrintLayout - AddLegend", ie);
            }
        }

        /// <summary>
        /// Replaces the buffer with lineLength spaces, the blank line that every insertion works
        /// on.
        /// </summary>
        private void Flush()
        {
            strBuffer = new System.Text.StringBuilder(lineLength);
            for (int i = 0; i < lineLength; i++)
            {
                strBuffer.Append(" ");
            }
        }

        /// <summary>
        /// Passes the line on only when its text is non-empty, and resets the buffer in every case
        /// so the next line starts blank.
        /// </summary>
        public override void AddLine(PrintItem item)
        {
            if (item != null && item.Text.Length > 0)
            {
                base.AddLine(item);
            }
            Flush();
        }

        /// <summary>
        /// Emits the base line feed and discards any buffer text that was not added with AddLine.
        /// </summary>
        protected override void LineFeed()
        {
            base.LineFeed();
            Flush();
        }
    }
}
