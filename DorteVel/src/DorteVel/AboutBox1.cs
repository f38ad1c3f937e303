/*
 * The constructor runs InitializeComponent before anything else, because the labels it fills are
 * created there. The three attribute properties read the executing assembly's custom attributes
 * again on every get. The version line is built differently: it comes from the assembly name,
 * prefixed by a string that ProjResourceMgrFact returns for a key.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DorteVel.Localization;

namespace DorteVel
{
    /// <summary>
    /// Help > About. Shows the product, version, company and copyright of the executing
    /// assembly; an attribute that is missing shows as an empty line.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            // With no product attribute the title reads "About " with a trailing space.
            this.Text = "About " + AssemblyProduct;
            lblProductName.Text = AssemblyProduct;
            lblVersion.Text = ProjResourceMgrFact.GetString("@Version") + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lblCompanyName.Text = AssemblyCompany;
            lblCopyright.Text = AssemblyCopyright;
        }

        public string AssemblyProduct
        {
            get
            {
                // Passing false as the inherit flag means only attributes declared on this
                // assembly count; index 0 is used when the array is not empty.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
    }
}
