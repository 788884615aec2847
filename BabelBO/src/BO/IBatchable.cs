/*
 * Contract for an item that carries batch data: barcode, container id, batch number,
 * BestBeforeDate and NextImpDate as strings, company code, full and empty product, fill counter,
 * claim label and kind flags. Most members can be read and written. Barcode, ContainerId,
 * MinShelfLifeUnderRunDate and the IsBundle, IsCylinder and IsIceBin flags are read-only.
 * StorageLoc can only be set, and SetEmpty is its single method.
 */
using System;

namespace Vallalor.Babel.BO
{
    public interface IBatchable
    {
        string Barcode
        {
            get;
        }

        string BatchNumber
        {
            get;
            set;
        }

        string BestBeforeDate
        {
            get;
            set;
        }

        string NextImpDate
        {
            get;
            set;
        }

        DateTime MinShelfLifeUnderRunDate
        {
            get;
        }

        string CompanyCode
        {
            get;
            set;
        }
        Product FullProduct
        {
            get;
            set;
        }
        Product EmptyProduct
        {
            get;
            set;
        }
        int FillCounter
        {
            get;
            set;
        }
        bool IsBundle
        {
            get;
        }
        bool IsCylinder
        {
            get;
        }
        bool IsIceBin
        {
            get;
        }
        string StorageLoc
        {
            set;
        }
        string ContainerId
        {
            get;
        }
        string ClaimLabel
        {
            get;
            set;
        }
        void SetEmpty();
    }
}
