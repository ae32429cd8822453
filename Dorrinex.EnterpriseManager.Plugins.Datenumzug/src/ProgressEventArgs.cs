/*
 * Carries one progress report to either the main bar or the detail bar. It holds the report's
 * phase (Init, Update, Error or Done), the current and maximum counts, an info text and the item
 * being processed. It is a plain class and does not derive from EventArgs.
 */
using System;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    public class ProgressEventArgs
    {
        public ProgressBarType BarType { get; set; }
        public ProgressType Type { get; set; }
        /// <summary>
        /// The counts are unsigned 64-bit values and can never be negative.
        /// </summary>
        public ulong CurrentCount { get; set; }
        public ulong MaxCount { get; set; }
        public string InfoText { get; set; }
        public string CurrentItem { get; set; }
        public enum ProgressType
        {
            None = 0,
            Init = 1,
            Update = 2,
            Error = 3,
            Done = 4
        }
        public enum ProgressBarType
        {
            None = 0,
            MainBar = 1,
            DetailBar = 2
        }
        public ProgressEventArgs(ProgressBarType barType, ProgressType type, ulong count, ulong max, string info, string currentItem)
        {
            BarType = barType;
            Type = type;
            CurrentCount = count;
            MaxCount = max;
            InfoText = info;
            CurrentItem = currentItem;
        }
    }
}
