using System;

namespace Vallalor.Babel.Exceptions {
    /// <summary>
    /// Thrown by delivery processes to signal the container is already present in the delivery item list
    /// </summary>
    public class ContainerAlreadyDeliveredException : Exception {
        /// <summary>
        /// It carries no data; the type alone tells callers the container is a duplicate.
        /// </summary>
        public ContainerAlreadyDeliveredException() {
        }
    }
}
