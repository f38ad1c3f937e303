using System;
using System.Windows.Forms;
using DorteVel.Localization;

namespace DorteVel
{
    /// <summary>
    /// Borderless start-up screen. Form1.Construct shows it, keeps it up for 3 s and closes it.
    /// </summary>
    public partial class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
            lblProductName.Text = Application.ProductName;
            lblVersion.Text = ProjResourceMgrFact.GetString("@Version") + " " + Application.ProductVersion;
        }
    }
}
