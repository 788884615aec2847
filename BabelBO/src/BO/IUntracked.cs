/*
 * A product entry with two decimal quantities and settable batch, best-before, picking and unit
 * text. It inherits ICloneable and IUndoObject, so implementers must support both copying and
 * undo.
 */
using System;
using Vallalor.Babel.Persistence;

namespace Vallalor.Babel.BO
{
    public interface IUntracked : ICloneable, IUndoObject
    {
        decimal QuantityDelivered { get; set; }
        decimal Quantity { get; set; }
        string Description { get; }
        string ProductNumber { get; }
        string BatchNumber { get; set; }
        string BestBeforeDate { get; set; }
        string PickingNumber { get; set; }
        string Unit { get; set; }
        Product Product { get; }

        string ToString();
    }
}
