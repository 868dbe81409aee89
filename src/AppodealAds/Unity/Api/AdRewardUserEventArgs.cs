using System;

namespace AppodealAds.Unity.Api
{
    /// <summary>
    /// Event arguments passed to handlers receiving OnAdRewardUser event.
    /// </summary>
    public class AdRewardUserEventArgs : EventArgs
    {
        /// <summary>
        /// Gets amount of reward credited to player for watching video ad.
        /// </summary>
        /// <value>
        /// The amount of reward.
        /// </value>
        public int Amount { get; set; }
    }
}
