namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Display type as parameter for picture methods
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// all pictures should be displayed
        /// </summary>
        All,
        /// <summary>
        /// only pictures of containers hold by the customer should be displayed
        /// </summary>
        CustomerOwned,
        /// <summary>
        /// only containers that the customer is not allowed to hold should be displayed
        /// </summary>
        Errors,
        /// <summary>
        /// no pictures should be displayed
        /// </summary>
        None
    }
}
