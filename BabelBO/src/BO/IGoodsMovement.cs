namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Result of checking a container against a goods movement. The first member, none, is the
    /// default value and means the container is allowed.
    /// </summary>
    public enum gmAllowsError
    {
        none,
        plant,
        status,
        storageLocation,
        stocktype,
        containertype,
        notFillable,
        incompatibleProduct,
    }

    /// <summary>
    /// Unlike gmAllowsError, none is the last member here, so the default value is
    /// incompatibleProduct rather than none.
    /// </summary>
    public enum gmAllowsUntrackedError
    {
        incompatibleProduct,
        tracked,
        none,
    }

    /// <summary>
    /// A deliverable that takes containers and untracked products as goods movement lines.
    /// </summary>
    public interface IGoodsMovement: IDeliverable
    {
        /// <summary>
        /// Addiert der Liste von Produkten ein weiteres Produkt hinzu oder erhöht die
        /// Menge, wenn das Produkt schon in der Liste enthalten ist
        /// </summary>
        void Add(IContainer container);

        /// <summary>
        /// The batch number is passed separately from the untracked item's own BatchNumber
        /// property.
        /// </summary>
        void AddUntracked(IUntracked untracked, string batchnumber);
        
        GMAllowsUntrackedError AllowsUntracked(IUntracked untracked);

        /// <summary>
        /// Returns gmAllowsError.none when the container may be added. Any other value names the
        /// first rule it breaks.
        /// </summary>
        gmAllowsError AllowsContainer(IContainer container);

        string PostingDate { get; set; }

        string HeaderText { get; set; }

        /// <summary>
        /// Set when cylinders in the movement still need to be palletised.
        /// </summary>
        bool HasCylinders2Palletise { get; }

        void Clear();
    }
}
