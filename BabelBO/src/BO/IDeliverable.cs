/*
 * A numbered document carrying IItem entries plus picked, loaded and updated flags. Only Number
 * and IsPicked are settable.
 */
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    public interface IDeliverable
    {
        bool IsPicked { get; set; }
        bool IsLoaded { get; }        
        bool IsUpdated { get; }
        string Number { get; set; }
        List<IItem> Items { get; }
    }
}
