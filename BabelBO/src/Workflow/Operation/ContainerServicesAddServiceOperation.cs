namespace Vallalor.Babel.Workflow.Operation
{
  using System;
	using System.Collections.Generic;
	using System.Text;
	using BabelAppContext;
	using BO;
	using Dialog;
  using Interface;
  using Process;

  public class ContainerServicesAddServiceOperation
  {
    IBabelResourceManager manager = BabelContext.BabelResourceManager;

    /// <summary>
    /// Toggles a service: matching is by product number. A second scan of the same product removes
    /// it, silently when askForRemoval is false, and answering No keeps it.
    /// </summary>
    public void Operate(ContainerServices containerServices, IService service, bool askForRemoval)
    {
      IService foundServiceAlreadyInList = null;
      
      // service already in list?
      foreach (IService sc in containerServices.Services)
      {
        if (sc.Product.ProductNumber.Equals(service.Product.ProductNumber))
        {
          foundServiceAlreadyInList = sc;
          break;
        }
      }

      // if service already exists, ask for removing it
      // depending on calling class, the question "remove" can be suppressed
      if (foundServiceAlreadyInList != null)
      {
        // if ask for removal then ...
        BabelDialogResult result = BabelDialogResult.Yes;
        if (askForRemoval)
        {
          result = BabelContext.Dialog.Show(string.Format(manager.GetString("SERVICE_ALREADY_SCANNED"),
                                                          service.Product.ProductNumber),
                                          string.Empty, BabelMessageBoxButtons.YesNo);
        }

        if (result == BabelDialogResult.Yes)
          containerServices.Services.Remove(foundServiceAlreadyInList);

        // A duplicate never gets added, whatever the answer.
        return;
      }

      // add service to list
      containerServices.Services.Add(service);
    }
  }
}
