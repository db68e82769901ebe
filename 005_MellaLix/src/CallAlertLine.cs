using System;
using System.Drawing;
using System.Windows.Forms;

namespace MellaLix
{
    /// <summary>
    /// Yellow overlay laid over a CallLine while its call is new (CallLine.LightsOn shows it, the
    /// line's timer hides it): the number and the caller's name. A click hides it at once.
    /// </summary>
    public class CallAlertLine : Control
    {
        CallLine cl;
        string _PhoneNumber = "", _ClientName = "";

        public CallAlertLine(CallLine cl)
        {
            this.cl = cl;
            Dock = DockStyle.Fill;
            BackColor = Color.FromArgb(255, 204, 0);
            ForeColor = Color.Black;
            Font = new Font("Roboto", 11F, FontStyle.Bold);
            Cursor = Cursors.Hand;
            DoubleBuffered = true;
        }

        public string PhoneNumber { get { return _PhoneNumber; } set { _PhoneNumber = value; Invalidate(); } }

        public string ClientName { get { return _ClientName; } set { _ClientName = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _PhoneNumber + "\n" + _ClientName, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Visible = false;
        }
    }
}
