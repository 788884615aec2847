/*
 * Builds a delivery note as fixed-width text lines for one delivery. FillWithContent clears
 * earlier content and writes a header chosen by delivery type. It then writes either the item
 * tables, services, claims and signature legend, or, for a rejected delivery, a calling card and
 * legend, and finishes with page information. Each line is assembled at character columns in the
 * inherited strBuffer and passed to AddLine, with Flush calls between rows. Delivered and returned
 * items share one table: SortAndBuildCombinedTable splits them into own and customer-owned
 * containers, and FillCombinedCategoryTable pairs each delivered row with its returned row and
 * totals them through UpdateCompleteQuantitites.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Collections;
using Vallalor.Babel.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Printing.Layout
{
  /// <summary>
  /// Print layout of a delivery note with combined delivered and returned quantities.
  /// </summary>
  public class EpsonU590FrPrintLayout : AEpsonU590PrintLayout
  {
    /// <summary>
    /// Column of the delivered quantity in the combined table, ten characters left of
    /// tableColQuantity (57), where the returned quantity is printed.
    /// </summary>
    private const int tableColQuantityCombined = 47;
    /// <summary>
    /// Product descriptions are cut to this many characters by CutProductDescription so that they
    /// end before the quantity columns.
    /// </summary>
    private const int maxMaterialTextLength = 31;
    #region Constructors

    /// <summary>
    /// Fixes the page length and the column positions that the inherited layout code and the tables
    /// below use to place text.
    /// </summary>
    public EpsonU590FrPrintLayout()
    {
      linesPerPage = 55;
      tableColQuantity = 57;
      tableColDate = 48;
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Any content that is not a Delivery, including null, makes the "as" cast yield null, and the
    /// method throws before printing anything.
    /// </summary>
    public override void FillWithContent(IPrintableContent content)
    {
      //clear any preceeding content
      RemoveContent();

      // The country is set after the old content is removed and before any text is produced, so
      // the header and tables below are built after it.
      SetCountry();
      // Do some casting
      delivery = content as Delivery;
      // Check for a valid delivery object
      if (delivery == null)
      {
        throw new ArgumentException("delivery cannot be null");
      }
      // Get the number for the invoice
      number = delivery.CreationNumber;

      // Each section runs in its own try/catch and only logs at debug level, so a failure in one
      // section leaves the earlier lines in place and the later sections still run.
      try  // Generate the header of the invoice document
      {
        // Cost-center and production-order deliveries get their own header methods; every other
        // type uses the AddHeader override below.
        switch (delivery.DeliveryType)
        {
          case Delivery.LfArtCostcenter:
            AddHeaderCostCenter();
            break;

          case Delivery.LfArtProductionOrder:
            AddHeaderProductionOrder();
            break;

          default:
            AddHeader();
            break;
        }
      }
      catch (Exception exc)  // Log Exception
      {
        log.Debug("PrintLayout.AddHeader:", exc);
      }
      // A delivery with a Rejection prints no item, service or claim tables, only the calling card
      // and a legend without the client signature.
      if (delivery.Rejection == null)
      {
        try  // Generate the list where we store the delivered goods
        {
          AddDelivered();
        }
        catch (Exception exc)  // Log Exception
        {
          log.Debug("PrintLayout.AddDelivered:", exc);
        }

        try  // Generate the list where we store any services we have to invoice to the customer
        {
          AddServices();
        }
        catch (Exception exc)  // Log Exception
        {
          log.Debug("PrintLayout.AddServices:", exc);
        }

        try  // Generate the list where we put any claims to pay
        {
          AddClaims();
        }
        catch (Exception exc) // Log Exception
        {
          log.Debug("PrintLayout.AddClaims:", exc);
        }

        try // Write contractual text.
        {
          // Passing true prints the client signature label on the left of the signature line.
          AddLegend(true);
        }
        catch (Exception exc)
        {
          log.Debug("PrintLayout.AddLegend:", exc);
        }
      }
      else
      {
        try // Add rejection text field.
        {
          // AddCallingCard and AddLegend share one try block, so when the calling card throws, the
          // legend is skipped and the log names only AddCallingCard.
          AddCallingCard();
          AddLegend(false);
        }
        catch (Exception exc)
        {
          log.Debug("PrintLayout.AddCallingCard:", exc);
        }
      }

      // add page information
      AddPageInformation(DeliveryDate);
    }

    /// <summary>
    /// Outbound items form the delivered column and items of any return type form the returned
    /// column of a single combined table.
    /// </summary>
    protected override void AddDelivered()
    {
      List<DeliveryItem> deliveryDelivered = delivery.GetDeliveryItems(DeliveryItemType.Outbound);
      List<DeliveryItem> deliveryReturned = delivery.GetDeliveryItems(DeliveryItemType.AnyReturn);
      // The combined table is built only when at least one side has items, so a delivery with
      // neither prints no table.
      if (deliveryDelivered.Count > 0 || deliveryReturned.Count > 0)
      {
        // The "BOTTLES" snippet becomes part of the resource keys for the table titles, for
        // example DELIVERY_NOTE_DELIVERY_BOTTLES_FENVOVAN.
        SortAndBuildCombinedTable(deliveryDelivered, deliveryReturned, "BOTTLES");
      }
    }

    /// <summary>
    /// Writes the header block: the page number and date, then label/value rows with every value
    /// aligned at character column 19, and a separation line at each end.
    /// </summary>
    protected override void AddHeader()
    {
      AddPagenumAndDate(1, DeliveryDate);
      AddSeparationLine();
      log.Debug(string.Format("[EpsonU590FRPrintLayout] {0} = {1}", manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo), delivery.Number));

      string soldTo = delivery.SoldToParty.CutLeadingZeros();
      if (soldTo == null)
        soldTo = string.Empty;

      // The delivery number row is printed when the delivery has been saved, is a blank voucher,
      // or already has a creation number. Only a new, non-blank delivery with an empty creation
      // number omits it, and then the plant label starts the line.
      if (!delivery.IsNew || delivery.IsBlankVoucher ||
        !delivery.CreationNumber.Equals(string.Empty))  // Create the UI text
      {
        strBuffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", CultureInfo));
        JumpToPos(19);
        strBuffer.Append(delivery.CreationNumber.CutLeadingZeros());
        strBuffer.Append(" ");
      }
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", CultureInfo));

      // When JumpToPos(19) returns false, a single space separates the plant label from the plant
      // name instead of the alignment.
      if (!JumpToPos(19))
      {
        strBuffer.Append(" ");
      }
      strBuffer.Append(this.session.Plant.Name1);
      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

      // order number
      if (!delivery.IsNew && !delivery.IsBlankVoucher)
      {
        // Only deliveries that are neither new nor blank vouchers have an order number row.
        strBuffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_ORDERNUMBER", CultureInfo));
        JumpToPos(19);
        strBuffer.Append(delivery.OrderNumber.CutLeadingZeros());
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }

      CustomerContact shipTo = delivery.ShipToCustomerContact;

      // Without a ship-to contact the four name and address lines are left out, but the customer
      // number row below is still printed with an empty value.
      if (shipTo != null)
      {
        strBuffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", CultureInfo));
        JumpToPos(19);
        strBuffer.Append(shipTo.Name1);
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

        JumpToPos(19);
        strBuffer.Append(shipTo.Name2);
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

        JumpToPos(19);
        strBuffer.Append(shipTo.Stras);
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

        JumpToPos(19);
        // Postal code and town share one line, separated by a space.
        strBuffer.Append(shipTo.Pstlz + " " + shipTo.Ort01);
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }

      strBuffer.Append(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", CultureInfo));
      JumpToPos(19);
      if (shipTo != null)
      {
        strBuffer.Append(shipTo.KunNr2.CutLeadingZeros());
      }
      strBuffer.Append(" ");
      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

      // The customer order number and order date rows appear only when those fields are not empty
      // strings.
      if (!delivery.CustomerOrderNumber.Equals(string.Empty))
      {
        strBuffer.Append(manager.GetString("CUSTOMER_ORDER_NUMBER", CultureInfo));
        JumpToPos(19);
        strBuffer.Append(delivery.CustomerOrderNumber);
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }

      if (!delivery.CustomerOrderDate.Equals(string.Empty))
      {
        strBuffer.Append(manager.GetString("CUSTOMER_ORDER_DATE", CultureInfo));
        JumpToPos(19);
        try
        {
          // When ConvertDate throws, the exception is swallowed and the row is printed with its
          // label but no date.
          strBuffer.Append(delivery.CustomerOrderDate.ConvertDate());
        }
        catch { }
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }
      // Claim deliveries also show the order reason, resolved to a text in the current culture by
      // the session.
      if (delivery.IsClaim)
      {
        strBuffer.Append(manager.GetString("ORDER_REASON", CultureInfo));
        JumpToPos(19);
        strBuffer.Append(session.GetOrderReasonText(delivery.OrderReason, CultureInfo));
        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }
      AddSeparationLine();
    }

    /// <summary>
    /// Writes the signature block after five blank lines. The first line holds the client signature
    /// label at column 0 (when requested) and the other signature label right-aligned so that it
    /// ends at lineEnd. The next line holds the printed user name, right-aligned the same way.
    /// </summary>
    protected override void AddLegend(bool printClientSignature)
    {
      LineFeed();
      LineFeed();
      LineFeed();
      LineFeed();
      LineFeed();

      // Flush comes after the line feeds so that the signature labels start on a fresh line.
      Flush();
      string legendClient = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_CLIENT", CultureInfo);
      string legendFenvovan = manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_FENVOVAN", CultureInfo);

      // Client Signature
      if (printClientSignature)
      {
        // A missing resource string is logged and that label is left out, while the rest of the
        // signature line is still printed.
        if (legendClient == null)
          log.Debug("[Be.PrintLayout.AddLegend] Client signature message is null");
        else
          InsertAtLineIndex(0, legendClient);
      }

      // Fenvovan Signature
      if (legendFenvovan == null)
        log.Debug("[Be.PrintLayout.addLegend] Fenvovan signature message is null");
      else
        InsertAtLineIndex(this.lineEnd - legendFenvovan.Length, legendFenvovan);

      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      Flush();

      string userName = PrintedUserName;

      // Right-aligned by starting at lineEnd minus the name length: with a lineEnd of 60 and a
      // 12-character name, the name starts at index 48.
      InsertAtLineIndex(this.lineEnd - userName.Length, userName);
      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
    }

    /// <summary>
    /// Sorts delivered and returned items into own and customer-owned containers and prints up to
    /// two combined tables, own containers first. A table is printed only when one of its two lists
    /// has items. When either input list is null, nothing is printed.
    /// </summary>
    private void SortAndBuildCombinedTable(List<DeliveryItem> delivered, List<DeliveryItem> returned, string languageKeySnippet)
    {
      if (delivered == null || returned == null)
      {
        return;
      }

      // Four buckets: delivered and returned items, each split by IsForCustomerOwnedContainers.
      List<DeliveryItem> ownContainersDelivered = new List<DeliveryItem>();
      List<DeliveryItem> ownContainersReturned = new List<DeliveryItem>();
      List<DeliveryItem> customerContainersDelivered = new List<DeliveryItem>();
      List<DeliveryItem> customerContainersReturned = new List<DeliveryItem>();

      foreach (DeliveryItem item in delivered)
      {
        // A delivered item whose quantity is exactly 0 is dropped when it is outbound or a return.
        // A zero-quantity item with neither flag is still printed.
        if (item.QuantityDelivered.Equals(0m) && (item.IsOutbound || item.IsReturn)) // skip delivery items without quantity
        {
          continue;
        }

        if (item.IsForCustomerOwnedContainers)
        {
          customerContainersDelivered.Add(item);
        }
        else
        {
          ownContainersDelivered.Add(item);
        }
      }

      foreach (DeliveryItem item in returned)
      {
        // The same zero-quantity filter for returned items, using IsAnyDeliver or IsReturn as the
        // condition.
        if (item.QuantityDelivered.Equals(0m) && (item.IsAnyDeliver || item.IsReturn)) // skip delivery items without quantity
        {
          continue;
        }

        if (item.IsForCustomerOwnedContainers)
        {
          customerContainersReturned.Add(item);
        }
        else
        {
          ownContainersReturned.Add(item);
        }
      }

      if (ownContainersDelivered.Count > 0 || ownContainersReturned.Count > 0)
      {
        // Reserves space for the delivered rows plus four lines. The four lines match those
        // written by CreateCombinedTableHeader: the line feed, the centred title, the column
        // titles and the separator.
        this.CheckAndFillSpace(ownContainersDelivered.Count + 4);
        // The title key ends in _FENVOVAN for own containers and in _CLIENT for customer-owned
        // containers, below.
        this.CreateCombinedTableHeader(manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_FENVOVAN", CultureInfo));
        this.Flush();
        FillCombinedCategoryTable(ownContainersDelivered, ownContainersReturned);
      }

      if (customerContainersDelivered.Count > 0 || customerContainersReturned.Count > 0)
      {
        this.CheckAndFillSpace(customerContainersDelivered.Count + 4);
        this.CreateCombinedTableHeader(manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", CultureInfo));
        this.Flush();
        FillCombinedCategoryTable(customerContainersDelivered, customerContainersReturned);
      }
    }

    /// <summary>
    /// Writes a blank line, the centred title and a row of column titles, with the two quantity
    /// titles at columns 47 and 57, followed by a separation line.
    /// </summary>
    private void CreateCombinedTableHeader(string label)
    {
      LineFeed();
      this.Flush();
      // Centres the title with integer division: if lineLength were 80 and the label 21 characters
      // long, it would start at column (80 - 21) / 2 = 29.
      int column = (lineLength - label.Length) / 2;
      InsertAtLineIndex(column, label);
      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      this.Flush();
      // The first column title sits at index 0, above the material numbers printed in the rows.
      InsertAtLineIndex(0, manager.GetString("DELIVERY_NOTE_TABLE_GAS", CultureInfo));
      InsertAtLineIndex(tableColDescription, manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", CultureInfo));
      InsertAtLineIndex(tableColQuantityCombined, manager.GetString("DELIVERY_NOTE_QTY_DELIVERED", CultureInfo));
      InsertAtLineIndex(tableColQuantity, manager.GetString("DELIVERY_NOTE_QTY_RETURNED", CultureInfo));
      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      AddSeparationLine();
    }

    /// <summary>
    /// Prints one row per item with its delivered quantity at tableColQuantity, and batch rows for
    /// batch-managed products. Claim labels go on wrapped lines. A container summary follows unless
    /// the last item is a service. An empty list prints nothing.
    /// </summary>
    protected override void FillCategoryTable(List<DeliveryItem> items)
    {
      // Check if anything in the list
      Product product = null;
      DeliveryItem lastDeliveryItem = null;
      int num = items.Count;

      if (num == 0)
      {
        return;
      }

      // Items are ordered with the user's product-list configuration for delivery; without one the
      // list stays in its given order.
      items = SortItemList(items, ProductListTransaction.DeliveryDeliver);

      // Count the different type of containers
      int numCylinder = 0;
      int numBundle = 0;
      int numPallet = 0;
      int numOther = 0;
      decimal numContent = 0;

      foreach (DeliveryItem item in items)
      {
        // A new table is created for each item, so batch counts never carry over from one item to
        // the next.
        Hashtable productDic = new Hashtable();

        product = item.Product;

        // row number
        if (item.IsService)
        {
          // Services show the product number and the product's own description in the two-letter
          // language of the application culture. Other items show their material number and the
          // description stored on the delivery item.
          InsertAtLineIndex(0, product.ProductNumber);
          InsertAtLineIndex(tableColDescription, CutProductDescription(product.GetProductDescription(BabelContext.CultureInfo.TwoLetterISOLanguageName).Description));
        }
        else
        {
          InsertAtLineIndex(0, item.MatNr);
          InsertAtLineIndex(tableColDescription, CutProductDescription(item.ProductDescription));
        }

        // If the product list contains batches, then
        // count them first and then print them on different
        // lines.
        if (product.IsBatchOrSplitValuation)
        {
          // For batch-managed products the item line is printed without a quantity. Each batch
          // then gets its own line below.
          AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
          Flush();

          // Each tracked container adds 1 to its batch number's count, so three containers from
          // one batch give that batch a count of 3.
          foreach (IContainer container in item.DeliveredContainer)
          {
            IBatchable batch = container as IBatchable;
            if (batch != null)
            {
              if (productDic.ContainsKey(batch.BatchNumber))
              {
                productDic[batch.BatchNumber] = (int)productDic[batch.BatchNumber] + 1;
              }
              else
              {
                productDic.Add(batch.BatchNumber, 1);
              }
            }
          }

          // Untracked quantities are stored under their batch number next to the counted
          // containers.
          foreach (IUntracked untracked in item.Untracked)
          {
            productDic.Add(untracked.BatchNumber, untracked.QuantityDelivered);
          }

          // Batch lines come out in Hashtable key order, which need not match the order in which
          // the batches were added.
          foreach (object batchNr in productDic.Keys)
          {
            // quantity
            InsertAtLineIndex(tableColDescription, GetBatchTerm(product, "BATCH") + " " + batchNr);

            InsertAtLineIndex(tableColQuantity, Quantity2String(productDic[batchNr].ToString()));

            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
            Flush();
          }
        }
        else // otherwise add the quantity delivered.
        {
          // quantity
          InsertAtLineIndex(tableColQuantity, Quantity2String(item.QuantityDelivered));
          AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

          Flush();
        }

        // Claim label lines are printed only for claim items and only when the user's credentials
        // allow the ClaimLabel transaction.
        if (item.IsClaim && session.User.Credentials.IsValidTransaction(Transaction.Transactions.ClaimLabel))
        {
          List<IBatchable> deliveredContainers = new List<IBatchable>();
          foreach (IContainer container in item.DeliveredContainer)
          {
            IBatchable batchable = container as IBatchable;
            if (batchable != null)
            {
              deliveredContainers.Add(batchable);
            }
          }

          string claimLableList = deliveredContainers.CreateClaimLabelList(false);

          if (!claimLableList.Equals(string.Empty))
          {
            // The label list is wrapped to the width between the description and quantity columns,
            // less 2 characters, and each piece is printed starting at column 16.
            List<string> claims = CutString2Length(claimLableList, tableColQuantity - tableColDescription - 2);
            foreach (string claim in claims)
            {
              InsertAtLineIndex(16, claim);
              AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
              Flush();
            }
          }
        }
        // Remember what kind of containers the different items are
        if (!item.IsService)
        {
          // Container totals skip services and items without a product. The first matching product
          // flag decides the bucket, and ice bins and generic products count as "other".
          if (product != null)
          {
            if (product.IsCylinder)
            {
              // The cast to int truncates fractions, so 2.7 adds 2 to the count. Only the content
              // total keeps decimals.
              numCylinder += (int)item.QuantityDelivered;
            }
            else if (product.IsBundle)
            {
              numBundle += (int)item.QuantityDelivered;
            }
            else if (product.IsPallet)
            {
              numPallet += (int)item.QuantityDelivered;
            }
            else if (product.IsIceBin || product.IsGeneric)
            {
              numOther += (int)item.QuantityDelivered;
            }
            else
            {
              numContent += item.QuantityDelivered;
            }
          }
        }
        // The summary check below looks only at the last item in sorted order.
        lastDeliveryItem = item;
      }

      // If this was a query on services, then
      // don't print the summary of container sum
      if (lastDeliveryItem.IsService)
      {
        return;
      }

      // Summary line: cylinders, bundles and pallets are always written, even when they are zero.
      // A second, indented line follows only when the other or content totals are positive.
      LineFeed();

      // Write the claims label
      AddTab();
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_CLAIMS_LABEL", CultureInfo) + ": ");

      // Write the cylinder quantity
      strBuffer.Append(numCylinder + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", CultureInfo) + "  ");

      // Write the bundle quantity
      strBuffer.Append(numBundle + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES", CultureInfo) + "  ");

      // Write the pallet quantity
      strBuffer.Append(numPallet + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS", CultureInfo));

      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

      // If there is other stuff to show just do that as well
      if (numOther > 0 || numContent > 0)
      {
        AddTab();
        AddTab();
        AddTab();

        // Write the other quantity
        if (numOther > 0)
        {
          strBuffer.Append(numOther + " ");
          strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS", CultureInfo) + "  ");
        }

        // show the content quantity and unit if available

        if (numContent > 0)
        {
          strBuffer.Append(Quantity2String(numContent) + " ");
          strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT", CultureInfo) + "  ");
        }

        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }

      Flush();
    }

    /// <summary>
    /// Prints the combined rows. Each delivered item is matched with its returned item, which is
    /// then removed from the returned list. Returned items left without a match get rows of their
    /// own with a delivered quantity of 0. Delivered and returned totals are printed as two summary
    /// lines.
    /// </summary>
    private void FillCombinedCategoryTable(List<DeliveryItem> delivered, List<DeliveryItem> returned)
    {
      Product product = null;
      DeliveryItem lastDeliveryItem = null;
      DeliveryItem correspondingItem = null;
      // Check if anything in the list

      if (delivered.Count == 0 && returned.Count == 0)
      {
        // Nothing is printed when both lists are empty. This check also means lastDeliveryItem is
        // set before its use below.
        return;
      }

      // The two sides are sorted with different product-list configurations, for delivering and
      // for returning.
      delivered = SortItemList(delivered, ProductListTransaction.DeliveryDeliver);
      returned = SortItemList(returned, ProductListTransaction.DeliveryReturn);

      // Count the different type of containers
      int numCompleteCylinder = 0;
      int numCompleteBundle = 0;
      int numCompletePallet = 0;
      int numCompleteOther = 0;
      decimal numCompleteContent = 0;

      int numCompleteCylinderRet = 0;
      int numCompleteBundleRet = 0;
      int numCompletePalletRet = 0;
      int numCompleteOtherRet = 0;
      decimal numCompleteContentRet = 0;

      // delivered items
      foreach (DeliveryItem deliveredItem in delivered)
      {
        // A new table per delivered item, holding the counts per batch for that item only.
        Hashtable strPrint = new Hashtable();

        product = deliveredItem.Product;

        // The matched returned item is removed so that the second loop does not print it again.
        // Its quantity goes into the returned column of this row. When no item matches, the
        // returned column shows 0.
        correspondingItem = GetCorrespondingItem(deliveredItem, returned);
        decimal returnedQty = 0;
        if (correspondingItem != null)
        {
          returned.Remove(correspondingItem);
          returnedQty = correspondingItem.QuantityDelivered;
        }

        // row number
        InsertAtLineIndex(0, deliveredItem.MatNr);
        InsertAtLineIndex(tableColDescription, CutProductDescription(deliveredItem.ProductDescription));

        // If the product list contains batches, then
        // count them first and then print them on different
        // lines.
        if (product.IsBatchOrSplitValuation)
        {
          // For batch-managed products the item line carries only the returned quantity. The
          // delivered quantities follow per batch on the lines below.
          InsertAtLineIndex(tableColQuantity, returnedQty.ToString());
          //empty quantity for empties list
          AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
          Flush();

          // Each tracked container adds 1 to its batch count, and untracked quantities are stored
          // under their own batch numbers.
          foreach (IContainer container in deliveredItem.DeliveredContainer)
          {
            IBatchable batch = container as IBatchable;
            if (batch != null)
            {
              if (strPrint.ContainsKey(batch.BatchNumber))
              {
                strPrint[batch.BatchNumber] = (int)strPrint[batch.BatchNumber] + 1;
              }
              else
              {
                strPrint.Add(batch.BatchNumber, 1);
              }
            }
          }

          foreach (IUntracked untracked in deliveredItem.Untracked)
          {
            strPrint.Add(untracked.BatchNumber, untracked.QuantityDelivered);
          }

          foreach (object batchNr in strPrint.Keys)
          {
            // quantity
            InsertAtLineIndex(tableColDescription, GetBatchTerm(product, "BATCH") + " " + batchNr);

            // Batch counts go into the delivered column (47), and the returned column stays empty
            // on batch lines.
            InsertAtLineIndex(tableColQuantityCombined, Quantity2String(strPrint[batchNr].ToString()));

            AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
            Flush();
          }
        }
        else // otherwise add the quantity delivered.
        {
          // quantity

          InsertAtLineIndex(tableColQuantityCombined, Quantity2String(deliveredItem.QuantityDelivered));
          // Both quantities are passed through Quantity2String, so a decimal value of 3.00 prints
          // as 3.
          InsertAtLineIndex(tableColQuantity, Quantity2String(returnedQty));

          AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

          Flush();
        }

        // The delivered item counts toward the delivered totals when it is outbound. The matched
        // returned item always counts toward the returned totals.
        UpdateCompleteQuantitites(deliveredItem, correspondingItem,
          ref numCompleteCylinder, ref numCompleteBundle, ref numCompletePallet, ref numCompleteOther, ref numCompleteContent,
          ref numCompleteCylinderRet, ref numCompleteBundleRet, ref numCompletePalletRet, ref numCompleteOtherRet, ref numCompleteContentRet);

        // After the first loop this holds the last delivered item, or null when there were no
        // delivered items.
        lastDeliveryItem = deliveredItem;
      }

      // returned items (which could not be found in deliveries)
      foreach (DeliveryItem returnedItem in returned)
      {
        // Returned items without a delivered partner are printed with 0 in the delivered column
        // and their own quantity in the returned column.
        product = returnedItem.Product;
        decimal returnedQty = 0;

        // row number
        InsertAtLineIndex(0, returnedItem.MatNr);
        InsertAtLineIndex(tableColDescription, CutProductDescription(returnedItem.ProductDescription));

        // quantity
        InsertAtLineIndex(tableColQuantityCombined, Quantity2String(returnedQty));
        InsertAtLineIndex(tableColQuantity, Quantity2String(returnedItem.QuantityDelivered));

        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

        Flush();

        // Passing null as the partner means only the item's own flags decide which totals it adds
        // to.
        UpdateCompleteQuantitites(returnedItem, null,
          ref numCompleteCylinder, ref numCompleteBundle, ref numCompletePallet, ref numCompleteOther, ref numCompleteContent,
          ref numCompleteCylinderRet, ref numCompleteBundleRet, ref numCompletePalletRet, ref numCompleteOtherRet, ref numCompleteContentRet);

        // When nothing was delivered, the first leftover returned item decides whether the summary
        // is skipped for services.
        if (lastDeliveryItem == null)
        {
          lastDeliveryItem = returnedItem;
        }
      }

      // If this was a query on services, then
      // don't print the summary of container sum
      if (lastDeliveryItem.IsService)
      {
        return;
      }

      // The delivered summary follows the same pattern as in FillCategoryTable. Cylinders, bundles
      // and pallets are always written, and other and content totals are written only when
      // positive.
      LineFeed();
      AddTab();   // Write the delivered label

      // delivered summary
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_DELIVERED_LABEL", CultureInfo) + ": ");

      // Write the cylinder quantity
      strBuffer.Append(numCompleteCylinder + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", CultureInfo) + "  ");

      // Write the bundle quantity
      strBuffer.Append(numCompleteBundle + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES", CultureInfo) + "  ");

      // Write the pallet quantity
      strBuffer.Append(numCompletePallet + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS", CultureInfo));

      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

      // If there is other stuff to show just do that as well
      if (numCompleteOther > 0 || numCompleteContent > 0)
      {
        AddTab();
        AddTab();
        AddTab();

        // Write the other quantity
        if (numCompleteOther > 0)
        {
          strBuffer.Append(numCompleteOther + " ");
          strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS", CultureInfo) + "  ");
        }

        // show the content quantity and unit if available

        if (numCompleteContent > 0)
        {
          strBuffer.Append(Quantity2String(numCompleteContent) + " ");
          strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT", CultureInfo) + "  ");
        }

        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }

      Flush();

      //returned summary
      LineFeed();
      // The returned summary uses the ...Ret totals with the same layout as the delivered summary.
      AddTab();   // Write the returned-empties label

      strBuffer.Append(manager.GetString("DELIVERY_NOTE_EMPTIES_LABEL", CultureInfo) + ": ");

      // Write the returned cylinder quantity
      strBuffer.Append(numCompleteCylinderRet + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", CultureInfo) + "  ");

      // Write the returned bundle quantity
      strBuffer.Append(numCompleteBundleRet + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES", CultureInfo) + "  ");

      // Write the returned pallet quantity
      strBuffer.Append(numCompletePalletRet + " ");
      strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS", CultureInfo));

      AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);

      // If there is other stuff to show just do that as well
      if (numCompleteOtherRet > 0 || numCompleteContentRet > 0)
      {
        AddTab();
        AddTab();
        AddTab();

        // Write the other quantity
        if (numCompleteOtherRet > 0)
        {
          strBuffer.Append(numCompleteOtherRet + " ");
          strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS", CultureInfo) + "  ");
        }

        // show the content quantity and unit if available

        if (numCompleteContentRet > 0)
        {
          strBuffer.Append(Quantity2String(numCompleteContentRet) + " ");
          strBuffer.Append(manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT", CultureInfo) + "  ");
        }

        AddLine(new PrintItem(strBuffer.ToString(), DefaultFontSize), true);
      }
      Flush();
    }

    /// <summary>
    /// returns corresponding item from a return delivery
    /// </summary>
    /// <param name="item"></param>
    /// <param name="items"></param>
    /// <returns></returns>
    private DeliveryItem GetCorrespondingItem(DeliveryItem item, List<DeliveryItem> items)
    {
      // A delivered material is mapped to the material number of its empty container. When the
      // mapping returns null or an empty string, the same material number is searched for instead.
      string emptyProduct = this.session.ProductMapper.GetEmpty(item.MatNr);
      if (emptyProduct == null || emptyProduct.Equals(string.Empty))
      {
        emptyProduct = item.MatNr;
      }

      // The first returned item with that material number wins, so a second returned item with the
      // same number stays in the list and is later printed as an unmatched row.
      foreach (DeliveryItem targetItem in items)
      {
        if (targetItem.MatNr.Equals(emptyProduct))
        {
          return targetItem;
        }
      }
      return null;
    }

    /// <summary>
    /// Adds an item's quantity to the delivered totals when it is outbound and to the returned
    /// totals when it is a return of any kind. A matched returned item also goes to the returned
    /// totals. Services change nothing, and neither does a matched item whose product is null.
    /// </summary>
    private void UpdateCompleteQuantitites(
      DeliveryItem item, DeliveryItem correspondingItem,
      ref int cylQuantity, ref int bunQuantity, ref int palQuantity, ref int otherQuantity, ref decimal contentQuantity,
      ref int cylRetQty, ref int bunRetQty, ref int palRetQty, ref int otherRetQty, ref decimal contentRetQty)
    {
      if (!item.IsService)
      {
        // Buckets are chosen in order: cylinder, bundle, pallet, then ice bin or generic as
        // "other", and everything else as content. Content keeps its decimals, while the other
        // counts are truncated by the int cast.
        if ((item.IsOutbound) && (item.Product != null))
        {
          if (item.Product.IsCylinder)
          {
            cylQuantity += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsBundle)
          {
            bunQuantity += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsPallet)
          {
            palQuantity += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsIceBin || item.Product.IsGeneric)
          {
            otherQuantity += (int)item.QuantityDelivered;
          }
          else
          {
            contentQuantity += item.QuantityDelivered;
          }
        }

        // This check is separate from the outbound one, so an item flagged both ways adds to both
        // sets of totals.
        if ((item.IsAnyReturn) && (item.Product != null))
        {
          if (item.Product.IsCylinder)
          {
            cylRetQty += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsBundle)
          {
            bunRetQty += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsPallet)
          {
            palRetQty += (int)item.QuantityDelivered;
          }
          else if (item.Product.IsIceBin || item.Product.IsGeneric)
          {
            otherRetQty += (int)item.QuantityDelivered;
          }
          else
          {
            contentRetQty += item.QuantityDelivered;
          }
        }

        // The matched returned item is counted without checking its own return flag.
        if (correspondingItem != null)
        {
          if (correspondingItem.Product != null)
          {
            if (correspondingItem.Product.IsCylinder)
            {
              cylRetQty += (int)correspondingItem.QuantityDelivered;
            }
            else if (correspondingItem.Product.IsBundle)
            {
              bunRetQty += (int)correspondingItem.QuantityDelivered;
            }
            else if (correspondingItem.Product.IsPallet)
            {
              palRetQty += (int)correspondingItem.QuantityDelivered;
            }
            else if (correspondingItem.Product.IsIceBin || correspondingItem.Product.IsGeneric)
            {
              otherRetQty += (int)correspondingItem.QuantityDelivered;
            }
            else
            {
              contentRetQty += correspondingItem.QuantityDelivered;
            }
          }
        }
      }
    }

    /// <summary>
    /// Formats the decimal with the current culture and then trims it like the string overload
    /// below.
    /// </summary>
    private string Quantity2String(decimal qty)
    {
      return Quantity2String(qty.ToString());
    }

    private string Quantity2String(string qty)
    {
      string ret = qty;

      // Trimming happens only when the culture's decimal separator is present. Without that check,
      // "100" would lose its zeros and become "1".
      if (ret.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) >= 0)
      {
        // Trailing zeros are removed first and then a trailing separator: "12.500" becomes "12.5",
        // and "3.000" becomes "3." and then "3".
        ret = ret.TrimEnd(new char[] { '0' });
        ret = ret.TrimEnd(new char[] { System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] });
      }
      return ret;
    }

    /// <summary>
    /// Keeps at most the first 31 characters and returns shorter descriptions unchanged. An empty
    /// description gives an empty string.
    /// </summary>
    private string CutProductDescription(string description)
    {
      if (description.Equals(string.Empty))
      {
        return string.Empty;
      }

      return description.Substring(0, description.Length > maxMaterialTextLength ? maxMaterialTextLength : description.Length);
    }

    /// <summary>
    /// Returns a new list sorted by the comparer for the user's configured sorting type. When there
    /// is no configuration or no comparer, the given list itself is returned, so changes to the
    /// result also change the caller's list.
    /// </summary>
    private List<DeliveryItem> SortItemList(List<DeliveryItem> items, ProductListTransaction transaction)
    {
      List<DeliveryItem> ret = new List<DeliveryItem>();
      ProductListConfig config = session.User.GetProductListConfig(transaction);

      if (config != null)
      {
        int sortingType = config.SortingTypeInt;

        IComparer<IProductItem> comparer = ProductItemComparerFactory.GetComparer(sortingType);

        if (comparer != null)
        {
          // The items are copied into a list of IProductItem because the comparer works on that
          // interface. They are cast back to DeliveryItem after sorting.
          List<IProductItem> tmpItems = new List<IProductItem>();

          foreach (DeliveryItem cur in items)
          {
            tmpItems.Add(cur);
          }

          tmpItems.Sort(comparer);

          foreach (IProductItem cur in tmpItems)
          {
            ret.Add(cur as DeliveryItem);
          }

          return ret;
        }
        else
        {
          return items;
        }
      }
      else
      {
        return items;
      }
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Returns the first name and the upper-cased last name. When that text is at least lineEnd
    /// long and a first name exists, the first name is shortened to its initial followed by ". ".
    /// </summary>
    protected override string PrintedUserName
    {
      get
      {
        string userName = this.session.User.NameFirst + " " + this.session.User.NameLast.ToUpper();
        // For example, a 10-character first name and a 50-character last name give 61 characters.
        // With a lineEnd of 60, that becomes 2 + 2 + 50 = 54 characters.
        if (userName.Length >= lineEnd && session.User.NameFirst.Length > 0)
        {
          userName = session.User.NameFirst.Substring(0, 1) + ". " + session.User.NameLast.ToUpper();
        }
        return userName;
      }
    }

    /// <summary>
    /// Returns the current local time formatted by GetDateTimeString, so the printed date is the
    /// time of printing and not a date stored on the delivery.
    /// </summary>
    protected override string DeliveryDate
    {
      get
      {
        return DateTime.Now.GetDateTimeString();
      }
    }
    #endregion Properties
  }
}
