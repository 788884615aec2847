/*
 * Progress contract for syncing offline deliveries, with a message, a maximum and a step callback.
 */
using System;

namespace Vallalor.Babel.View {
    public interface IDeliverySyncOfflineDeliveryView : IBabelView {
        string Message { set; }
        int ProgressMaximum { set; }
        /// <summary>
        /// Its signature matches EventHandler, so it can be attached to an event directly.
        /// </summary>
        void StepExecuted(object sender, EventArgs e);
    }

}
