namespace Vallalor.Babel.BO
{
    public enum CustomerType
    {
        /// <summary>
        /// Principal = recipient = WE [ship to])
        /// </summary>
        Principal,
        /// <summary>
        /// Client (responsible) = RE [receiver]
        /// </summary>
        Recipient
    }
}
