// Stand-in for the DevExpress progress bar control (DevExpress.XtraEditors.ProgressBarControl; outside code,
// not available here): only the members the Datenumzug page calls, written from its calls. A plain progress
// bar whose Position is the bar's value, kept between Minimum and Maximum.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : ProgressBar
    {
        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }
}
