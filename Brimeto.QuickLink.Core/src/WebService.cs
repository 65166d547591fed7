namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Which web service should we use
    /// </summary>
    public enum WebService
    {
        /// <summary>
        /// Production
        /// </summary>
        Production = 0,
        /// <summary>
        /// Test
        /// </summary>
        Test = 1,
        /// <summary>
        /// Debug
        /// </summary>
        Debug = 2,
        /// <summary>
        /// Configuration
        /// </summary>
        Config = 3,
        /// <summary>
        /// Current registration is expired and computer is not connected to a network.
        /// </summary>
        Disconnected = 4,
        /// <summary>
        /// A web service inside the hub; the studio shows no web service label for it.
        /// </summary>
        Internal = 5,
        /// <summary>
        /// Not known (e.g. the hub did not answer).
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// The product's web service (same as Production).
        /// </summary>
        Product = Production
    }
}
