// Stand-in for the SAP backend: deliveries and shipments (jobs J9 picking, J12 online delivery,
// J13 loading and offline tour, e-signature): GET_DELIVERY, GET_SHIPMENT, SET_DELIVERY, SET_SHIPMENT,
// CHECK_DELIVERY, CHECK_SHIPMENT, LOCK4PICKING, GET_PRICING, GET_STLOC_DATA, GET_DELIVERY_WADAT, ...
// Data tables: DELIVERY (ZMCT_S_DELIVERY fields + SHIPMENT_NUMBER, WADAT), DELIVERYITEM,
// DELIVERYITEM_CON_ID (picked containers), DELIVERYITEM_MASSPROD, HEADER_TEXT, SHIPMENT,
// SHIPMENT_CONTAINER, SHIPMENT_MASSPROD, ESIGN.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Vallalor.Babel.Stubs.SapServer
{
    public partial class Backend
    {
        private Row FindDelivery(string number)
        {
            return data["DELIVERY"].FirstOrDefault(r => SameNumber(r["DELIVERY_NUMBER"], number));
        }
    }
}
