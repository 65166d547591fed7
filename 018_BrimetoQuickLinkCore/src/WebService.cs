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
        Disconnected = 4
    }
}
