/*
 * Builds a new Delivery from the entered header data and makes it the session's selected delivery.
 * The main Operate starts from either the sold-to or the ship-to customer and loads it through the
 * session. It collects that customer's partner contacts that fit the delivery's sales
 * organisation, channel and division, and sets the other party directly when only one fits or
 * through a choice dialog otherwise. It then loads storage-location data and the default customer
 * text. The other two overloads create cost-center and production-order deliveries with no
 * customer lookup.
 */
using System.Collections.Generic;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation
{
  public class CreateDeliveryOperation
  {
    BabelSession session = BabelSession.Instance;
    IBabelResourceManager manager = BabelContext.BabelResourceManager;

    public void Operate(bool isSoldToCustomer, string customerNo, string plant,       
                        string salesOrganisation, string distributionChannel,         
                        string division, string deliveryType,                         
                        string salesGroup, string customerPoNumber,
                        string customerPoDate, bool isFreeOfCharge,
                        string vehicleId, string driverId, string driverName)         
    {
      // Create new delivery
      Delivery newDelivery = new Delivery();
      // contacts gathers the candidates for the other party, and defaultContact holds the one to
      // preselect in the choice dialog.
      List<IMultipleChoiceItem> contacts = new List<IMultipleChoiceItem>();
      CustomerContact defaultContact = null;

      newDelivery.Number = ".";    // NextNumber will get it !!!
      newDelivery.DeliveryType = deliveryType;
      newDelivery.Spart = division;
      newDelivery.VStel = plant;
      // An empty distribution channel becomes "01", so VtWeg is never empty afterwards.
      newDelivery.VtWeg = distributionChannel.Equals(string.Empty) ? "01" : distributionChannel;
      newDelivery.VkOrg = salesOrganisation;
      newDelivery.VkBur = salesGroup;
      newDelivery.BuKrs = session.User.CompanyCode;
      newDelivery.CustomerOrderNumber = customerPoNumber;
      newDelivery.CustomerOrderDate = customerPoDate;
      newDelivery.UpdateFlag = "I";
      newDelivery.IsFreeOfCharge = isFreeOfCharge;   
      newDelivery.TransportVehicleId = vehicleId;
      newDelivery.TransportDriverId = driverId;
      newDelivery.TransportDriverName = driverName;

      // STOCK_BLANK_VOUCHER
      // For DLV type "Blanco Voucher" (09), DLV type is set to "01" because the function to
      // create a blanco voucher is invoked without using the delivery type "01"
      if (deliveryType.Equals(Delivery.LfArtBlankVoucher))
      {
        newDelivery.DeliveryType = Delivery.LfArtSdo;
        newDelivery.IsBlankVoucher = true;
      }

      // The delivery is selected in the session before any customer lookup, so it stays selected
      // even when a later step aborts.
      session.SelectedDelivery = newDelivery;

      if (isSoldToCustomer)   // is "we" (sold_to_party)
      {
        // The converted number is kept because the contact loop below compares KunNr2 against it
        // to preselect the ship-to party.
        string customerNoConverted = StringUtil.ConvertCustomerNumberToInternalFormat(customerNo);
        newDelivery.SoldToParty = customerNoConverted;

        try
        {
          newDelivery.SoldToCustomer = session.GetCustomer(newDelivery.SoldToParty,
                                                           newDelivery.Spart, newDelivery.DeliveryType);
          // BlockCheck is skipped for a null customer from GetCustomer, which then fails with
          // ERROR_NO_SOLD_TO_PARTY further down.
          if (newDelivery.SoldToCustomer != null)
            newDelivery.SoldToCustomer.BlockCheck();

          // Is customer assigned to another sales group?
          if (newDelivery.SoldToCustomer != null && !newDelivery.SoldToCustomer.Vkbur.Equals(string.Empty) &&
              !newDelivery.SoldToCustomer.Vkbur.Equals(session.User.VkBur) &&
              !session.User.Credentials.IsValidTransaction(Transaction.Transactions.OnlineDeliveryCreateForAllCustomers))
          {
            // A customer tied to another sales group is refused unless the user may create
            // deliveries for all customers; a customer with an empty Vkbur skips this check.
            BabelContext.Dialog.Show(string.Format(manager.GetString("ERROR_CUSTOMER_WRONG_VKBUR"),
             StringUtil.CutLeadingZeros(newDelivery.SoldToCustomer.KunNr),
             newDelivery.SoldToCustomer.Vkbur, session.User.VkBur));
            throw new Exceptions.ActionAbortedException();
          }
        }
        catch (Exceptions.InvalidCustomerNumberException) { throw new Exceptions.ActionAbortedException(); }
        catch (WasConnectionErrorException) { throw new Exceptions.ActionAbortedException(); }

        if (newDelivery.SoldToCustomer == null)
          throw new Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SOLD_TO_PARTY"));

        //for all contacts of the soldt-to-party...
        foreach (CustomerContact contact in newDelivery.SoldToCustomer.Contacts)
        {
          // ... get the ship-to-parties
          if (contact.IsWe)
          {
            // An empty VkOrg or Spart on the delivery acts as a wildcard. For example, with VkOrg
            // "1000" and an empty Spart, contacts of any division in that sales organisation and
            // channel qualify.
            if ((contact.VkOrg == newDelivery.VkOrg || newDelivery.VkOrg.Equals(string.Empty)) &&
                (contact.VtWeg == newDelivery.VtWeg || newDelivery.VtWeg.Equals(string.Empty)) &&
                (contact.Spart == newDelivery.Spart || newDelivery.Spart.Equals(string.Empty)))
            {
              contacts.Add(contact);

              // receiver equals sold-to-party?
              // pre-select sold-to-party as ship-to-party
              if (!contact.KunNr2.Equals(contact.KunNr) && contact.KunNr2.Equals(customerNoConverted))
              {
                // A contact whose KunNr2 equals the entered customer and differs from its own
                // KunNr is preselected; a later such contact replaces an earlier one, and it also
                // replaces a default partner seen before.
                defaultContact = contact;
              }

              // default partner (KUNn1) defined?
              // pre-select default partner as ship-to-party
              if (defaultContact == null && contact.IsDefaultPartner)
              {
                // The default partner is used only while no contact has been preselected.
                defaultContact = contact;
              }
            }
          }
        }

        // This exception is thrown outside the try, so it reaches the caller as
        // InvalidCustomerNumberException, not ActionAbortedException.
        if (contacts.Count == 0)
          throw new Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SHIP_TO_PARTY"));

        if (contacts.Count == 1)
        {
          // With exactly one candidate no dialog is shown: its KunNr2 becomes the ship-to party
          // and its division replaces the delivery's division.
          newDelivery.ShipToParty = StringUtil.ConvertCustomerNumberToInternalFormat((contacts[0] as CustomerContact).KunNr2);
          newDelivery.Spart = (contacts[0] as CustomerContact).Spart;

          try
          {
            newDelivery.ShipToCustomer = session.GetCustomer(newDelivery.ShipToParty,
                                                             newDelivery.Spart, newDelivery.DeliveryType);
          }
          catch (Exceptions.InvalidCustomerNumberException) { throw new Exceptions.ActionAbortedException(); }
          catch (WasConnectionErrorException) { throw new Exceptions.ActionAbortedException(); }
        }
        else
        {
          // sort ship-to-parties ascending by customer number
          contacts.Sort(new MultipleChoiceItemSortAscending());

          // first one as default value
          if (defaultContact == null)
          {
            // After sorting, the lowest customer number is preselected when no contact was chosen
            // earlier.
            defaultContact = contacts[0] as CustomerContact;
          }

        // A null result means the choice was cancelled, which aborts the action.
        IMultipleChoiceItem selectedContact = BabelContext.MultipleChoiceDialog.Show(
           string.Empty, manager.GetString("DIALOG_SELECT_SHIP_TO_PARTY"), contacts, defaultContact, true);
          if (selectedContact != null)
          {
            newDelivery.ShipToParty = StringUtil.ConvertCustomerNumberToInternalFormat((selectedContact as CustomerContact).KunNr2);
            newDelivery.Spart = (selectedContact as CustomerContact).Spart;

            try
            {
              newDelivery.ShipToCustomer = session.GetCustomer(newDelivery.ShipToParty,
                                                               newDelivery.Spart, newDelivery.DeliveryType);
            }
            catch (Exceptions.InvalidCustomerNumberException) {	throw new Exceptions.ActionAbortedException();}
            catch (WasConnectionErrorException) { throw new Exceptions.ActionAbortedException(); }
          }
          else
            throw new Exceptions.ActionAbortedException();
        }
      }
      else  // is "ag" (ship-to-party)
      {
        // Here the entered number is the ship-to party, and the sold-to party is chosen from its
        // contacts flagged IsAg.
        newDelivery.ShipToParty = StringUtil.ConvertCustomerNumberToInternalFormat(customerNo);

        try
        {
          newDelivery.ShipToCustomer = session.GetCustomer(newDelivery.ShipToParty,
                                                           newDelivery.Spart, newDelivery.DeliveryType);
        }
        catch (Exceptions.InvalidCustomerNumberException) { throw new Exceptions.ActionAbortedException(); }
        catch (WasConnectionErrorException) { throw new Exceptions.ActionAbortedException(); }

        if (newDelivery.ShipToCustomer == null)
          throw new Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SHIP_TO_PARTY"));

        //for all contacts of the ship-to-party...
        foreach (CustomerContact contact in newDelivery.ShipToCustomer.Contacts)
        {
          // ... get the sold-to-parties
          if (contact.IsAg)
          {
            if ((contact.VkOrg == newDelivery.VkOrg || newDelivery.VkOrg.Equals(string.Empty)) &&
                (contact.VtWeg == newDelivery.VtWeg || newDelivery.VtWeg.Equals(string.Empty)) &&
                (contact.Spart == newDelivery.Spart || newDelivery.Spart.Equals(string.Empty)))
            {
              contacts.Add(contact);

              // default partner (KUNn1) defined?
              // pre-select default partner as sold-to-party
              if (contact.IsDefaultPartner)
              {
                // There is no match on the entered number in this branch; the last default partner
                // found is the one preselected.
                defaultContact = contact;
              }
            }
          }
        }

        if (contacts.Count == 0)
          throw new Exceptions.InvalidCustomerNumberException(manager.GetString("ERROR_NO_SOLD_TO_PARTY"));

        if (contacts.Count == 1)
        {
          newDelivery.SoldToParty = StringUtil.ConvertCustomerNumberToInternalFormat((contacts[0] as CustomerContact).KunNr2);
          newDelivery.Spart = (contacts[0] as CustomerContact).Spart;

          try
          {
            newDelivery.SoldToCustomer = session.GetCustomer(newDelivery.SoldToParty,
                                                             newDelivery.Spart, newDelivery.DeliveryType);
            // BlockCheck runs on the sold-to customer in every path that loads it, inside the same
            // try, so its InvalidCustomerNumberException also becomes ActionAbortedException.
            if (newDelivery.SoldToCustomer != null)
              newDelivery.SoldToCustomer.BlockCheck();
          }
          catch (Exceptions.InvalidCustomerNumberException) { throw new Exceptions.ActionAbortedException(); }
          catch (WasConnectionErrorException) { throw new Exceptions.ActionAbortedException(); }
        }
        else
        {
          // sort sold-to-parties ascending by customer number
          contacts.Sort(new MultipleChoiceItemSortAscending());

          // first one as default value
          if (defaultContact == null)
          {
            defaultContact = contacts[0] as CustomerContact;
          }

        // As in the sold-to branch, the dialog offers the sorted contacts, and a cancelled choice
        // aborts the action.
        IMultipleChoiceItem selectedContact = BabelContext.MultipleChoiceDialog.Show(
           string.Empty, manager.GetString("DIALOG_SELECT_SOLD_TO_PARTY"), contacts, defaultContact, true);
          if (selectedContact != null)
          {
            try
            {
              newDelivery.SoldToParty = StringUtil.ConvertCustomerNumberToInternalFormat((selectedContact as CustomerContact).KunNr2);
              newDelivery.Spart = (selectedContact as CustomerContact).Spart;
              newDelivery.SoldToCustomer = session.GetCustomer(newDelivery.SoldToParty,
                                                               newDelivery.Spart, newDelivery.DeliveryType);
              if (newDelivery.SoldToCustomer != null)
                newDelivery.SoldToCustomer.BlockCheck();
            }
            catch (Exceptions.InvalidCustomerNumberException) { throw new Exceptions.ActionAbortedException(); }
            catch (WasConnectionErrorException) { throw new Exceptions.ActionAbortedException(); }
          }
          else
            throw new Exceptions.ActionAbortedException();
        }
      }


      try
      {
        // get specific data for stock / consignment
        newDelivery.StLocDeterminator = session.GetStLocData(newDelivery);
          
        // get default customer text for DLV note
        if (newDelivery.IsNew)
        {
          // A missing customer is passed as an empty number, so the text lookup still runs with
          // whichever party is known.
          string soldToParty = string.Empty, shipToParty = string.Empty;

          if (newDelivery.ShipToCustomer != null)
            shipToParty = newDelivery.ShipToCustomer.KunNr;

          if (newDelivery.SoldToCustomer != null)
            soldToParty = newDelivery.SoldToCustomer.KunNr;          

          CustomerText text = session.GetDefaultCustomerText(soldToParty, shipToParty,
                                                             BabelContext.UppercasedISOLanguageName, 
                                                             newDelivery.Spart);
          // When a text is found, the same object is attached to both customers.
          if (text != null)
          {
            if (newDelivery.ShipToCustomer != null)
              newDelivery.ShipToCustomer.DefaultCustomerText = text;

            if (newDelivery.SoldToCustomer != null)
              newDelivery.SoldToCustomer.DefaultCustomerText = text;
          }

          newDelivery.HeaderText = null;
        }
      }
      catch { throw new Exceptions.ActionAbortedException(); }      
    }


    /// <summary>
    /// A cost-center delivery gets only type, cost center, company code and PO number; no customer
    /// is looked up and no dialog is shown.
    /// </summary>
    public void Operate(Costcenter costcenter, string customerPoNumber)
    {
      // Create new delivery
      Delivery newDelivery = new Delivery();

      newDelivery.Number = ".";    // NextNumber will get it !!!
      newDelivery.DeliveryType = Delivery.LfArtCostcenter;
      newDelivery.Costcenter = costcenter;
      newDelivery.BuKrs = session.User.CompanyCode;
      newDelivery.CustomerOrderNumber = customerPoNumber;

      session.SelectedDelivery = newDelivery;
    }

    /// <summary>
    /// Works like the cost-center overload, but fills in a production order and its delivery type.
    /// </summary>
    public void Operate(ProductionOrder productionOrder, string customerPoNumber)
    {
      // Create new delivery
      Delivery newDelivery = new Delivery();

      newDelivery.Number = ".";    // NextNumber will get it !!!
      newDelivery.DeliveryType = Delivery.LfArtProductionOrder;
      newDelivery.ProductionOrder = productionOrder;
      newDelivery.BuKrs = session.User.CompanyCode;
      newDelivery.CustomerOrderNumber = customerPoNumber;

      session.SelectedDelivery = newDelivery;
    }

    
  }
}
