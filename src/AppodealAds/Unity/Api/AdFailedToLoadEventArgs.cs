using System;
using System.Linq;

namespace AppodealAds.Unity.Api
{
    /// <summary>
    /// Event arguments passed to handlers receiving AdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message received from the ad network.
        /// </summary>
        /// <value>
        /// The error string.
        /// </value>
        public string Message { get; set; }
    }
}
