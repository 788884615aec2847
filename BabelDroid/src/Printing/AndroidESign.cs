/*
 * Builds an on-screen delivery note with a signature pad inside a DeliveryESignActivity and saves
 * both as JPEG files. Init fills the activity's layout in a fixed order: header, delivered,
 * service, returned and claimed items, free text, then the signature panel, each row inflated from
 * its own layout resource. Finish later captures the whole data view and the signature separately,
 * under file names from BabelContext.ESignFactory, and for a new delivery registers itself with
 * AndroidESignFactory. That factory can then call SetNewDeliveryNumber, which swaps the number
 * shown in the header and runs Finish again so the saved image carries the new number.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Droid.Activities;
using Vallalor.Babel.Droid.CustomControls;
using Vallalor.Babel.Droid.Util;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.ESign;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Droid.Printing
{
	internal class AndroidESign : IESign
	{
		protected Delivery delivery;
		protected string name;
		protected System.Globalization.CultureInfo cultureInfo;

		/// <summary>
		/// JPEG quality on the 0 to 100 scale, used for both the note image and the signature image
		/// written by Finish.
		/// </summary>
		protected int jpegCompressionQuality = 90;

		/// <summary>
		/// Null until Init runs; Finish, ClearSignature, SetNewDeliveryNumber and every Add method
		/// go through it, so Init must come first.
		/// </summary>
		protected DeliveryESignActivity activity = null;

		protected ILogger log = LogManager.GetLogger();
		protected IBabelResourceManager manager = BabelContext.BabelResourceManager;
		protected BabelSession session = BabelSession.Instance;

		protected ScrollView dataView = null;
		protected AndroidSignatureView signatureView = null;
		/// <summary>
		/// Value view of the delivery number header row, kept by AddHeader so SetNewDeliveryNumber
		/// can change its text later.
		/// </summary>
		protected TextView deliveryNumberTextView = null;

		/// <summary>
		/// Starts unsignaled; it is reset before each number change and set by
		/// DeliveryNumber_AfterTextChanged once the view reports the new text, which releases the
		/// waiting SetNewDeliveryNumber.
		/// </summary>
		private ManualResetEvent newDeliveryNumberSetEvent = new ManualResetEvent(false);


		public AndroidESign(string name, Delivery delivery, System.Globalization.CultureInfo cultureInfo)
		{
			this.delivery = delivery;
			this.name = name;
			this.cultureInfo = cultureInfo;
		}

		/// <summary>
		/// The whole note is one scrollable view captured as one image, so the count is fixed at
		/// one.
		/// </summary>
		public int NumberOfPages
		{
			get { return 1; }
		}

		/// <summary>
		/// Blocks the calling thread until the UI thread has applied the new text, then re-renders
		/// and saves the images through Finish. The handler is attached before the text is posted
		/// so the AfterTextChanged event cannot be missed, and the event is reset first so an
		/// earlier Set does not release the wait early.
		/// </summary>
		public void SetNewDeliveryNumber(string deliveryNumber)
		{
			deliveryNumberTextView.AfterTextChanged += new EventHandler<Android.Text.AfterTextChangedEventArgs>(DeliveryNumber_AfterTextChanged);
			newDeliveryNumberSetEvent.Reset();
			activity.RunOnUiThread(() =>
				{
					try
					{
						deliveryNumberTextView.Text = deliveryNumber;
					}
					catch (Exception e)
					{
						log.Error("AndroidESign: Updating new delivery number failed: ", e);
					}
				});
			newDeliveryNumberSetEvent.WaitOne();
			// A new delegate for the same instance and method compares equal, so this detaches the
			// handler attached above and later text edits no longer signal the event.
			deliveryNumberTextView.AfterTextChanged -= new EventHandler<Android.Text.AfterTextChangedEventArgs>(DeliveryNumber_AfterTextChanged);
			// Runs only after the view shows the new number, so the captured note image includes
			// it.
			Finish();
		}

		private void DeliveryNumber_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
		{
			newDeliveryNumberSetEvent.Set();
		}

		public void DisposeForm()
		{
		}

		/// <summary>
		/// Writes the note and the signature to two JPEG files named by GetFileName from the
		/// delivery number, where the second argument picks the signature file (true) or the note
		/// (false). Any failure is logged and reported in a dialog instead of being thrown to the
		/// caller.
		/// </summary>
		public void Finish()
		{
			try
			{
				dataView = activity.FindViewById<ScrollView>(Resource.Id.deliveryESignDataView);
				signatureView = activity.FindViewById<AndroidSignatureView>(Resource.Id.deliveryESignSignatureView);

				// The bitmap is sized from the scroll view's child, whose height is that of the
				// whole content rather than of the visible area.
				int height = dataView.GetChildAt(0).Height;
				int width = dataView.GetChildAt(0).Width;
				// A new Rgb565 bitmap has no alpha channel and starts black, so it is painted
				// white before the view is drawn onto it.
				Bitmap eSignBitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Rgb565);
				Canvas eSignCanvas = new Canvas(eSignBitmap);
				Paint paint = new Paint();
				paint.SetStyle(Paint.Style.Fill);
				paint.Color = Color.White;
				eSignCanvas.DrawRect(0, 0, eSignCanvas.Width, eSignCanvas.Height, paint);
				dataView.Draw(eSignCanvas);
				using (FileStream fileStream = new FileStream(BabelContext.ESignFactory.GetFileName(delivery.Number, false), FileMode.OpenOrCreate))
				{
					eSignBitmap.Compress(Bitmap.CompressFormat.Jpeg, jpegCompressionQuality, fileStream);
				}

				using (FileStream fileStream = new FileStream(BabelContext.ESignFactory.GetFileName(delivery.Number, true), FileMode.OpenOrCreate))
				{
					// The signature pad is saved apart from the note so
					// AndroidESignFactory.GetESignature can read it back on its own.
					signatureView.GetSignature().Compress(Bitmap.CompressFormat.Jpeg, jpegCompressionQuality, fileStream);
				}

				// Only a new delivery registers itself, so
				// AndroidESignFactory.SetNewDeliveryNumber can later redraw this instance with a
				// new number.
				if (delivery.IsNew)
				{
					(BabelContext.ESignFactory as AndroidESignFactory).ESign = this;
				}
			}
			catch (Exception e)
			{
				log.Debug("AndroidESign: Saving screenshot failed: ", e);
				BabelContext.Dialog.Show(manager.GetString("ERROR_SAVING_ESIGN"));
			}
		}

		/// <summary>
		/// Stores the activity and fills its deliveryESignDataLayout; each Add method appends rows
		/// at the end, so the call order below is the order on screen.
		/// </summary>
		public void Init(DeliveryESignActivity activity)
		{
			this.activity = activity;

			LinearLayout dataView = activity.FindViewById<LinearLayout>(Resource.Id.deliveryESignDataLayout);

			AddHeader(dataView);
			AddDelivered(dataView);
			AddServices(dataView);
			AddReturned(dataView);
			AddClaimed(dataView);
			AddFreeText(dataView);

			// The panel gets the SIGN_HERE text, the constructor's name and a company-specific
			// footer in the culture's two-letter language.
			AddSignaturePanel(manager.GetString("SIGN_HERE", cultureInfo), CompanyCodeSpecificTextUtil.Instance.GetText(TextId.CompanyName, true, cultureInfo.TwoLetterISOLanguageName), dataView);
		}

		/// <summary>
		/// Looks the pad up again rather than using signatureView, which is only assigned inside
		/// Finish.
		/// </summary>
		public void ClearSignature()
		{
			activity.FindViewById<AndroidSignatureView>(Resource.Id.deliveryESignSignatureView).Clear();
		}

		/// <summary>
		/// Adds rows for the delivery number, the user, the ship-to contact, the customer order,
		/// the plant and the date. Rows with an empty label continue the labelled row above, for
		/// example street and postcode plus city under the customer name.
		/// </summary>
		protected void AddHeader(LinearLayout parent)
		{
			deliveryNumberTextView = AddHeaderLine(manager.GetString("DELIVERY_NOTE_HEADER_DELIVERYNUMBER", cultureInfo), StringUtil.CutLeadingZeros(delivery.Number), parent);
			string messer = session.User.NameFirst + " " + session.User.NameLast.ToUpper();
			AddHeaderLine(manager.GetString("DELIVERY_NOTE_LEGEND_SIGNATURE_MESSER", cultureInfo), messer, parent);
			CustomerContact contact = delivery.ShipToCustomerContact;
			// Without a ship-to contact, every customer row, including the customer number, is
			// left out.
			if (contact != null)
			{
				AddHeaderLine(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNAME", cultureInfo), contact.Name1, parent);
				if (!contact.Name2.Equals(string.Empty))
				{
					AddHeaderLine(string.Empty, contact.Name2, parent);
				}
				AddHeaderLine(string.Empty, contact.Stras, parent);
				AddHeaderLine(string.Empty, contact.Pstlz + " " + contact.Ort01, parent);
				AddHeaderLine(manager.GetString("DELIVERY_NOTE_HEADER_CUSTOMERNUMBER", cultureInfo), StringUtil.CutLeadingZeros(contact.KunNr2), parent);
			}
			if (!delivery.CustomerOrderNumber.Equals(string.Empty))
			{
				AddHeaderLine(manager.GetString("CUSTOMER_ORDER_NUMBER", cultureInfo), delivery.CustomerOrderNumber, parent);
			}
			if (!delivery.CustomerOrderDate.Equals(string.Empty))
			{
				string customerOrderDate = string.Empty;
				// A date on which ConvertDate throws still gets its labelled row, with an empty
				// value.
				try
				{
					customerOrderDate = StringUtil.ConvertDate(delivery.CustomerOrderDate);
				}
				catch
				{
					customerOrderDate = string.Empty;
				}
				AddHeaderLine(manager.GetString("CUSTOMER_ORDER_DATE", cultureInfo), customerOrderDate, parent);
			}
			AddHeaderLine(manager.GetString("DELIVERY_NOTE_LEGEND_PLANT", cultureInfo), new StringBuilder(session.Plant.Werks).Append(" ").Append(session.Plant.Name1).ToString(), parent);
			AddHeaderLine(string.Empty, session.Plant.Stras, parent);
			AddHeaderLine(string.Empty, new StringBuilder(session.Plant.Pstlz).Append(" ").Append(session.Plant.Ort01).ToString(), parent);
			if (!session.Plant.TelephoneNumber.Equals(string.Empty))
			{
				AddHeaderLine(manager.GetString("DELIVERY_NOTE_PHONE_NUMBER", cultureInfo), session.Plant.TelephoneNumber, parent);
			}
			// Online with the user parameter ONLINEDELI_USE_WADAT active, the date comes from
			// session.GetDeliveryWadat; otherwise it is today's date formatted by
			// GetSapDateString.
			AddHeaderLine(manager.GetString("DELIVERY_NOTE_HEADER_DATE", cultureInfo), (session.BabelIsOnline && session.User.ParameterActive("ONLINEDELI_USE_WADAT")) ? session.GetDeliveryWadat(delivery) : StringUtil.GetSapDateString(DateTime.Now), parent);
		}

		/// <summary>
		/// Each item section is added only when the delivery has items of that type, and
		/// SortItemList may still add nothing if every item is filtered out.
		/// </summary>
		protected void AddDelivered(LinearLayout parent)
		{
			List<BO.DeliveryItem> deliveredItems = delivery.GetDeliveryItems(DeliveryItemType.AnyDeliver);
			if (deliveredItems.Count > 0)
			{
				SortItemList(deliveredItems, "BOTTLES", parent);
			}
		}

		private void AddServices(LinearLayout parent)
		{
			List<BO.DeliveryItem> serviceItems = delivery.GetDeliveryItems(DeliveryItemType.Service);
			if (serviceItems.Count > 0)
			{
				SortItemList(serviceItems, "SERVICES", parent);
			}
		}

		private void AddReturned(LinearLayout parent)
		{
			List<BO.DeliveryItem> returnedItems = delivery.GetDeliveryItems(DeliveryItemType.Return);
			if (returnedItems.Count > 0)
			{
				SortItemList(returnedItems, "RETURNS", parent);
			}
		}

		private void AddClaimed(LinearLayout parent)
		{
			List<BO.DeliveryItem> claimedItems = delivery.GetDeliveryItems(DeliveryItemType.Claim);
			if (claimedItems.Count > 0)
			{
				SortItemList(claimedItems, "CLAIMS", parent);
			}
		}

		private void AddFreeText(LinearLayout parent)
		{
			// Null, empty or whitespace-only free text gets no comment row.
			if (!string.IsNullOrWhiteSpace(delivery.FreeText))
			{
				AddComment(delivery.FreeText, parent);
			}
		}

		/// <summary>
		/// Splits items into customer-owned containers and the rest, giving each non-empty group a
		/// header and a list, the non-customer group first. The header key is built from the
		/// snippet, so BOTTLES gives DELIVERY_NOTE_DELIVERY_BOTTLES_MESSER and
		/// DELIVERY_NOTE_DELIVERY_BOTTLES_CLIENT.
		/// </summary>
		private void SortItemList(List<BO.DeliveryItem> items, string languageKeySnippet, LinearLayout parent)
		{
			List<BO.DeliveryItem> ownerContainerItems = new List<BO.DeliveryItem>();
			List<BO.DeliveryItem> customerContainerItems = new List<BO.DeliveryItem>();

			foreach (BO.DeliveryItem item in items)
			{
				// Items that count as delivered or returned are dropped when their delivered
				// quantity is zero; other items stay even at zero.
				if ((item.QuantityDelivered == 0) && (item.IsAnyDeliver || item.IsReturn))
				{
					continue;
				}
				else if (item.IsForCustomerOwnedContainers)
				{
					customerContainerItems.Add(item);
				}
				else
				{
					ownerContainerItems.Add(item);
				}
			}

			if (ownerContainerItems.Count > 0)
			{
				AddItemListHeader(manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_MESSER", cultureInfo), parent);
				AddItemList(ownerContainerItems, parent);
			}
			if (customerContainerItems.Count > 0)
			{
				AddItemListHeader(manager.GetString("DELIVERY_NOTE_DELIVERY_" + languageKeySnippet + "_CLIENT", cultureInfo), parent);
				AddItemList(customerContainerItems, parent);
			}
		}


		/// <summary>
		/// Adds one row per item, then for batch or split valuated products one row per batch,
		/// optionally followed by barcode or container number lines, and ends with totals by
		/// container type over the whole list.
		/// </summary>
		private void AddItemList(List<BO.DeliveryItem> items, LinearLayout parent)
		{
			int cylinders = 0;
			int bundles = 0;
			int pallets = 0;
			int others = 0;
			decimal content = 0;
			foreach (BO.DeliveryItem item in items)
			{
				// Keys are batch numbers; a value is either the List<IContainer> of delivered
				// containers in that batch or, for untracked entries, a decimal quantity.
				Hashtable batchTable = new Hashtable();
				// The quantity column stays blank for batch or split valuated products because
				// their batch rows below carry the quantities.
				AddItemListItem(item.MatNr, item.Product.GetProductDescription(cultureInfo.TwoLetterISOLanguageName).Description, item.Product.IsBatchOrSplitValuation ? string.Empty : Quantity2String(item.QuantityDelivered.ToString()), parent);
				if (item.Product.IsBatchOrSplitValuation)
				{
					foreach (IContainer cont in item.DeliveredContainer)
					{
						if (cont is IBatchable)
						{
							IBatchable batchable = cont as IBatchable;
							if (!batchTable.ContainsKey(batchable.BatchNumber))
							{
								batchTable.Add(batchable.BatchNumber, new List<IContainer>());
							}
							(batchTable[batchable.BatchNumber] as List<IContainer>).Add(cont);
						}
					}
					foreach (IUntracked ut in item.Untracked)
					{
						// A batch number that repeats among the untracked entries adds to its
						// quantity; one that already has containers keeps its container list.
						object existing = batchTable[ut.BatchNumber];
						if (existing is decimal)
						{
							batchTable[ut.BatchNumber] = (decimal)existing + ut.QuantityDelivered;
						}
						else if (existing == null)
						{
							batchTable.Add(ut.BatchNumber, ut.QuantityDelivered);
						}
					}
				}
				if (batchTable.Keys.Count > 0)
				{
					foreach (object batchKey in batchTable.Keys)
					{
						List<IContainer> conts = new List<IContainer>();
						decimal quantity = 0;
						string batchNumber = batchKey as string;
						// Tracked items count their containers, so three containers in batch A
						// print 3; otherwise the summed untracked quantity is used, so entries of
						// 2 and 3 for batch A print 5.
						if (item.IsTracked)
						{
							conts = batchTable[batchKey] as List<IContainer>;
							quantity = conts.Count;
						}
						else
						{
							quantity = (decimal)batchTable[batchKey];
						}

						// Batches with a zero quantity get neither a row nor barcodes; for
						// untracked batches conts stays empty, so AddBarcodes adds no lines for
						// them.
						if (quantity > 0)
						{
							AddBatch(GetBatchTerm(item.Product, "BATCH") + " " + batchNumber, Quantity2String(quantity.ToString()), parent);
							if (PrintBarcodes || PrintContainerNumbers)
							{
								AddBarcodes(conts, (item.IsClaim || item.IsAnyReturn), parent);
							}
						}
					}
				}
				else if (PrintBarcodes || PrintContainerNumbers)
				{
					// Items without any batch list all their delivered containers at once.
					AddBarcodes(item.DeliveredContainer, (item.IsClaim || item.IsAnyReturn), parent);
				}

				// Totals count only non-service items that have a product; cylinders, bundles,
				// pallets and others are cast to int, so 2.5 cylinders adds 2, while any other
				// product adds its exact quantity to content.
				if (!item.IsService)
				{
					Product product = item.Product;
					if (product != null)
					{
						if (product.IsCylinder)
						{
							cylinders += (int)item.QuantityDelivered;
						}
						else if (product.IsBundle)
						{
							bundles += (int)item.QuantityDelivered;
						}
						else if (product.IsPallet)
						{
							pallets += (int)item.QuantityDelivered;
						}
						else if (product.IsIceBin || product.IsGeneric)
						{
							others += (int)item.QuantityDelivered;
						}
						else
						{
							content += item.QuantityDelivered;
						}
					}
				}
			}

			// Once any total is positive, the cylinder, bundle and pallet rows appear even at
			// zero, while others and content appear only when positive.
			if ((cylinders > 0) || (bundles > 0) || (pallets > 0) || (others > 0) || (content > 0))
			{
				AddSummary(cylinders.ToString(), manager.GetString("DELIVERY_NOTE_OVERALL_CYLINDERS", cultureInfo), parent);
				AddSummary(bundles.ToString(), manager.GetString("DELIVERY_NOTE_OVERALL_BUNDLES", cultureInfo), parent);
				AddSummary(pallets.ToString(), manager.GetString("DELIVERY_NOTE_OVERALL_PALLETS", cultureInfo), parent);
				if (others > 0)
				{
					AddSummary(others.ToString(), manager.GetString("DELIVERY_NOTE_OVERALL_OTHERS", cultureInfo), parent);
				}
				if (content > 0)
				{
					AddSummary(content.ToString(), manager.GetString("DELIVERY_NOTE_OVERALL_CONTENT", cultureInfo), parent);
				}
			}
		}

		/// <summary>
		/// For claims and returns, containers are split into an accepted list and a list shown
		/// under DELIVERY_NOTE_ACCEPT_WITH_RESERVATION; otherwise all go in the first list. The
		/// first list prints as barcodes or container numbers depending on PrintBarcodes, the
		/// reservation list always as barcodes.
		/// </summary>
		private void AddBarcodes(List<IContainer> containers, bool withReservation, LinearLayout parent)
		{
			List<IContainer> barcodeList1 = new List<IContainer>();
			List<IContainer> barcodeList2 = new List<IContainer>();
			string text;
			if (withReservation)
			{
				// The session lookups in the loop run with IgnoreSapConnectionError set, and the
				// flag is put back to false after the loop.
				BabelSession.Instance.IgnoreSapConnectionError = true;
				foreach (IContainer container in containers)
				{
					// Accepted offline when the session finds the container offline; online when
					// the delivery is stock or stock CC, the container has no lock number, or it
					// is locked with LockTypeCustomer to this delivery's ShipToParty. An online
					// customer delivery with a container locked to another party therefore goes to
					// the reservation list.
					if ((!session.BabelIsOnline && session.GetOfflineContainer(container.Barcode) != null) ||
						(session.BabelIsOnline && (!(!delivery.IsStock && !delivery.IsStockCC && !container.LockNumber.Equals(string.Empty)) || (container.LockType.Equals(AContainer.LockTypeCustomer) && container.LockNumber.Equals(delivery.ShipToParty)))))
					{
						barcodeList1.Add(container);
					}
					else
					{
						barcodeList2.Add(container);
					}
				}
				BabelSession.Instance.IgnoreSapConnectionError = false;
			}
			else
			{
				barcodeList1 = containers;
			}
			text = PrintBarcodes ? StringUtil.CreateBarcodeList(barcodeList1, false) : StringUtil.CreateContainerNumberList(barcodeList1, false);
			if (!text.Equals(string.Empty))
			{
				AddBarcodeLine(text, parent);
			}

			text = StringUtil.CreateBarcodeList(barcodeList2, false);
			if (!text.Equals(string.Empty))
			{
				AddBarcodeLine(manager.GetString("DELIVERY_NOTE_ACCEPT_WITH_RESERVATION", cultureInfo), parent);
				AddBarcodeLine(text, parent);
			}
		}

		/// <summary>
		/// Inflates one label and value row and returns the value view so a caller can keep it for
		/// later changes.
		/// </summary>
		protected TextView AddHeaderLine(string label, string value, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignHeader, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignHeaderLabel).Text = label;
			TextView valueView = line.FindViewById<TextView>(Resource.Id.deliveryESignHeaderValue);
			valueView.Text = value;
			parent.AddView(line);
			return valueView;
		}

		private void AddItemListHeader(string text, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignItemListHeader, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListHeaderInfo).Text = text;
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListHeaderQuantity).TextFormatted = GetUnderlinedText(manager.GetString("DELIVERY_NOTE_TABLE_GAS", cultureInfo));
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListHeaderDescription).TextFormatted = GetUnderlinedText(manager.GetString("DELIVERY_NOTE_TABLE_DESCRIPTION", cultureInfo));
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListHeaderDescription2).TextFormatted = GetUnderlinedText(manager.GetString("DELIVERY_NOTE_TABLE_QUANTITY", cultureInfo));
			parent.AddView(line);
		}

		private void AddItemListItem(string materialNumber, string description, string quantity, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignItemListItem, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListItemMaterialNumber).Text = materialNumber;
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListItemDescription).Text = description;
			line.FindViewById<TextView>(Resource.Id.deliveryESignItemListItemQuantity).Text = quantity;
			parent.AddView(line);
		}

		private void AddBatch(string batchNumber, string quantity, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignBatch, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignBatch).Text = batchNumber;
			line.FindViewById<TextView>(Resource.Id.deliveryESignBatchQuantity).Text = quantity;
			parent.AddView(line);
		}

		private void AddSummary(string quantity, string containerType, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignSummaryLine, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignSummaryLineQuantity).Text = quantity;
			line.FindViewById<TextView>(Resource.Id.deliveryESignSummaryLineContainerType).Text = containerType;
			parent.AddView(line);
		}

		private void AddComment(string comment, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignComment, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignCommentText).Text = comment;
			parent.AddView(line);
		}

		private void AddSignaturePanel(string infotext, string footer, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignSignaturePanel, null);
			DisplayMetrics metrics = new DisplayMetrics();
			activity.WindowManager.DefaultDisplay.GetMetrics(metrics);
			// BaseStrokeWidth is given in dips and converted to pixels for this display; at a
			// density of 2.0 the 3 dip stroke becomes 6 pixels.
			line.FindViewById<AndroidSignatureView>(Resource.Id.deliveryESignSignatureView).StrokeWidth = TypedValue.ApplyDimension(ComplexUnitType.Dip, BaseStrokeWidth, metrics);
			line.FindViewById<TextView>(Resource.Id.deliveryESignSignatureInfo).Text = infotext;
			// A blank or whitespace-only name shows the ESIGN_CUSTOMER_ABSENT text instead.
			line.FindViewById<TextView>(Resource.Id.deliveryESignSignatureDescription).Text = this.name.Trim().Equals(string.Empty) ? manager.GetString("ESIGN_CUSTOMER_ABSENT", cultureInfo) : name;
			line.FindViewById<TextView>(Resource.Id.deliveryESignSignatureFooter).Text = footer;
			parent.AddView(line);
		}

		private void AddBarcodeLine(string barcodeList, LinearLayout parent)
		{
			LinearLayout line = (LinearLayout)activity.LayoutInflater.Inflate(Resource.Layout.DeliveryESignBarcodeLine, null);
			line.FindViewById<TextView>(Resource.Id.deliveryESignBarcodeLine).Text = barcodeList;
			parent.AddView(line);
		}

		private SpannableString GetUnderlinedText(string text)
		{
			SpannableString underline = new SpannableString(text);
			// The span covers the whole string, from index 0 to its length.
			underline.SetSpan(new UnderlineSpan(), 0, text.Length, 0);
			return underline;
		}

		/// <summary>
		/// Drops trailing zeros and then one trailing decimal separator, but only when the string
		/// holds the current culture's separator, so 5.000 becomes 5 and 2.50 becomes 2.5 while 100
		/// keeps its zeros. Callers pass decimal.ToString(), which formats with that same current
		/// culture.
		/// </summary>
		private string Quantity2String(string qty)
		{
			string res = qty;
			if (res.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]) >= 0)
			{
				res = res.TrimEnd(new char[] { '0' });
				res = res.TrimEnd(new char[] { System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] });
			}
			return res;
		}

		/// <summary>
		/// Prefers the product group's batch term in the culture's language, falls back to the
		/// given resource key, and returns an empty string rather than null.
		/// </summary>
		public string GetBatchTerm(BO.Product product, string alternativeResource)
		{
			string term = string.Empty;
			ProductGroup productGroup = ProductGroupUtil.Instance.GetProductGroup(product);
			if (productGroup != null)
			{
				term = productGroup.GetBatchTerm(cultureInfo.TwoLetterISOLanguageName);
			}
			if (term.Equals(string.Empty))
			{
				term = manager.GetString(alternativeResource, cultureInfo);
				if (term == null)
				{
					term = string.Empty;
				}
			}
			return term;
		}

		/// <summary>
		/// The user parameter PICK_SD_UPDATE_R3 picks the listing: B or D prints barcodes, A or C
		/// prints container numbers, and any other value prints neither.
		/// </summary>
		protected bool PrintBarcodes
		{
			get
			{
				return session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("B") || session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("D");
			}
		}

		protected bool PrintContainerNumbers
		{
			get
			{
				return session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("A") || session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("C");
			}
		}

		/// <summary>
		/// Signature stroke width in dips, converted per display in AddSignaturePanel.
		/// </summary>
		private static float BaseStrokeWidth = 3.0f;
	}
}
