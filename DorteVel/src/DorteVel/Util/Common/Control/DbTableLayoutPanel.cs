using System.ComponentModel;
using System.Windows.Forms;

namespace DorteVel.Util.Common.Control
{
    /// <summary>
    /// A double-buffered TableLayoutPanel, so the long row lists redraw without flicker.
    /// </summary>
    public class DbTableLayoutPanel : TableLayoutPanel
    {
        public DbTableLayoutPanel(IContainer container)
        {
            container.Add(this);
            this.DoubleBuffered = true;
        }
    }
}
