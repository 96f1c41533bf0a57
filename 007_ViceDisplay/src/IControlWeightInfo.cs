/*
 * Contract for a display of scale status flags, weights and an amount.
 */
using System;
using System.Windows.Forms;

namespace ViceDisplay
{
    public interface IControlWeightInfo
    {
        bool IsWeighingStable { get; set; }

        bool IsZeroPosition { get; set; }

        bool HasTareWeight { get; set; }

        decimal NetWeight { get; set; }

        decimal TareWeight { get; set; }

        decimal Amount { get; set; }

        /// <summary>
        /// Matches the EventHandler signature, so it can be subscribed to an event directly.
        /// </summary>
        void RefreshInfo(object sender, EventArgs e);

        void ClearInfo();
    }
}
