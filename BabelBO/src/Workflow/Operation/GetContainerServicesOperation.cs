/*
 * Looks up the services attached to one container and adds them, plus the container itself, to a
 * ContainerServices collection. Service material numbers are first matched against the session's
 * online extra services. Those not found are fetched together as hardware in one call, and any
 * that are still unknown are dropped.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Operation
{        
    public class GetContainerServicesOperation
    {
        #region PrivateMemebers

        private BabelSession session = BabelSession.Instance;
        #endregion // PrivateMemebers

        #region Methods

        public void Operate(IContainer container, ContainerServices containerServices)
        {            
            List<CServiceItemContainer> serviceItems = new List<CServiceItemContainer>();
            List<IContainer> containers = new List<IContainer>();
            List<string> noneOfExtraService = new List<string>();
            AvailableExtraService availableExtraService = null;

            containers.Add(container);
            // serviceItems starts empty and is only read after this call, so the results come back
            // through it; the single container is wrapped in a one-element list.
            session.GetContainerServiceQty(containers, false, serviceItems, true);
            foreach (CServiceItemContainer serviceItem in serviceItems)
            {
                if (session.OnlineExtraServices.TryGetValue(serviceItem.ServiceMatnr, out availableExtraService))
                {
                    containerServices.Services.Add(new ExtraService(availableExtraService.Product));
                }
                else
                {
                    noneOfExtraService.Add(serviceItem.ServiceMatnr);
                }
            }

            // Only numbers missing from the online extra services are batched here, and an empty
            // list skips the hardware call entirely.
            if (noneOfExtraService.Count > 0)
            {
                IDictionary<string, Product> none2HardwareExtSrv = session.GetHardware(noneOfExtraService);
                foreach (string item in noneOfExtraService)
                {
                    if (none2HardwareExtSrv.ContainsKey(item))
                    {
                        containerServices.Services.Add(new Hardware(none2HardwareExtSrv[item]));
                    }
                }
            }

            // The same list position object goes into both Container and AddedContainer.
            ContainerListPosition listPosition = new ContainerListPosition(container);
            containerServices.Container.Add(listPosition);
            containerServices.AddedContainer.Add(listPosition);
        }
       
        #endregion // Methods       
    }
}
