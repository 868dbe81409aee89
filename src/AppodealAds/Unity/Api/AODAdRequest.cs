using System;

namespace AppodealAds.Unity.Api
{
    /// <summary>
    /// Holds only constants and has no instance state.
    /// </summary>
    public class AODAdRequest
    {
        /// <summary>
        /// The plugin version for Unity.
        /// </summary>
        public const string Version = "0.0.1";

        /// <summary>
        /// Constant used to indicate that ad should serve test ads regardless of the device used to make the ad request.
        /// </summary>
        public const string TestDeviceSimulator = "SIMULATOR";
    }
}
