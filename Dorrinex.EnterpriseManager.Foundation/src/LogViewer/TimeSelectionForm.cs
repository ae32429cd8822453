/*
 * Small modal dialog with two date-time pickers for a free time range; the OK and Cancel buttons
 * close it with their DialogResult, and the caller reads Start and End afterwards. The pickers
 * show minutes only.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorrinex.App.Setup.LogViewer
{
    /// <summary>
    /// Auswahl eines Zeitraums (Beginn und Ende) für den Filter der Protokolle.
    /// </summary>
    public class TimeSelectionForm : XtraForm
    {
        private readonly DateTimePicker _start;
        private readonly DateTimePicker _end;

        /// <summary>
        /// Ohne Vorgabe (default(DateTime)) ist der heutige Tag vorgeschlagen.
        /// </summary>
        public TimeSelectionForm(DateTime start, DateTime end)
        {
            this.Text = "Zeitraum";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(260, 110);

            this._start = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Location = new Point(60, 12), Width = 185 };
            this._end = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Location = new Point(60, 42), Width = 185 };
            // default(DateTime) means no range yet; the start then is today at midnight.
            this._start.Value = start == default(DateTime) ? DateTime.Today : start;
            // Today plus one day minus one minute makes the default end 23:59 today, so the
            // default range covers the whole day.
            this._end.Value = end == default(DateTime) ? DateTime.Today.AddDays(1).AddMinutes(-1) : end;

            // Each button closes the form with its DialogResult; AcceptButton and CancelButton
            // below map Enter and Escape onto them.
            SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 76), Width = 75 };
            SimpleButton cancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(170, 76), Width = 75 };
            this.Controls.AddRange(new Control[]
            {
                new Label { Text = "Von:", Location = new Point(12, 15), AutoSize = true }, this._start,
                new Label { Text = "Bis:", Location = new Point(12, 45), AutoSize = true }, this._end,
                ok, cancel
            });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        public DateTime Start
        {
            // The two values are not compared; a Start after End, used as the reader's range,
            // yields no sections.
            get { return this._start.Value; }
        }

        public DateTime End
        {
            get { return this._end.Value; }
        }
    }
}
