using System.Collections.Generic;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.Validating.ErrorHandler
{
    /// <summary>
    /// The SortingProd2ProdValidationErrorHandler allows to resort full cylinders on 
    /// stock, picked in S310 before.
    /// </summary>
    class SortingProd2ProdValidationErrorHandler : SortingDefaultErrorHandler
    {
        /// <summary>
        /// Allows an empty container in storage location 0002 picked with type 019 to be sorted
        /// again instead of raising an error.
        /// </summary>
        protected override HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
        {
            if (container.CheckResult.PickingType.Equals("019") 
                && "0002".Equals(container.StorageLoc) && container.IsEmpty)
            {
                return null;
            }
            return base.HandleContainerPicked(container, message, caption, messages);
        }
    }
}
