/*
 * Hosts the radio's button settings as one detail screen made of three panels, which stay empty
 * until DisplayCodeplugDetail passes in the codeplug and the main form. That call stores both,
 * docks the control to fill its parent and runs SetupControls. SetupControls clears the panels and
 * rebuilds them, choosing mobile or portable button controls from the model number. Every
 * sub-control receives the same codeplug object, and the button controls also receive the form's
 * model name.
 */
using DorteVel.CodeplugArea;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System;
namespace DorteVel.Buttons
{
    public class ucButtons : UserControl, IDisplayDetail
    {
        private IContainer components;
        private Panel pnlButtons;
        private Panel pnlAccButtons;
        private Panel pnlOneTouch;
        private Label lblOneTouch;

        /// <summary>
        /// Set only by DisplayCodeplugDetail, so it must run before SetupControls or
        /// SaveUndoEventCodeplug use these fields.
        /// </summary>
        private ComCodeplug buttonsCp;
        private Form1 frm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            { 
                components.Dispose(); 
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucButtons));
            this.pnlButtons = new Panel();
            this.pnlAccButtons = new Panel();
            this.pnlOneTouch = new Panel();
            this.lblOneTouch = new Label();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // pnlAccButtons
            // 
            resources.ApplyResources(this.pnlAccButtons, "pnlAccButtons");
            this.pnlAccButtons.Name = "pnlAccButtons";
            // 
            // pnlOneTouch
            // 
            resources.ApplyResources(this.pnlOneTouch, "pnlOneTouch");
            this.pnlOneTouch.Name = "pnlOneTouch";
            // 
            // lblOneTouch
            // 
            resources.ApplyResources(this.lblOneTouch, "lblOneTouch");
            this.lblOneTouch.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblOneTouch.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOneTouch.Name = "lblOneTouch";
            // 
            // ucButtons
            // 
            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = AutoScaleMode.Font;

            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.pnlOneTouch);
            this.Controls.Add(this.lblOneTouch);            
            this.Controls.Add(this.pnlAccButtons);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ucButtons";
            this.Load += new System.EventHandler(this.ucButtons_Load);
            this.ResumeLayout(false);
        }

        public ucButtons()
        {
            this.InitializeComponent();
        }

        private void ucButtons_Load(object sender, EventArgs e)
        {

        }

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            this.buttonsCp = cp;
            this.frm = fm;
            this.Dock = DockStyle.Fill;
            SetupControls();
        }

        private void SetupControls()
        {
            this.Cursor = Cursors.WaitCursor;
            // Clearing first means a second DisplayCodeplugDetail replaces the old sub-controls
            // instead of adding a second set beside them.
            this.pnlButtons.Controls.Clear();
            this.pnlAccButtons.Controls.Clear();
            this.pnlOneTouch.Controls.Clear();
            
            // A model number starting with "M" gets the mobile controls, and any other value gets
            // the portable ones.
            if (this.buttonsCp.RadioModelNumber.StartsWith("M"))
            {
                //Mobile Top Buttons
                ucMobileTopButtons topBtn = new ucMobileTopButtons(this.buttonsCp, this.frm.modelName);
                this.pnlButtons.Controls.Add(topBtn);

                //Mobile Accessory Buttons
                ucMobileAccButtons accBtn = new ucMobileAccButtons(this.buttonsCp, this.frm.modelName);
                this.pnlAccButtons.Controls.Add(accBtn);
            }       
            else
            {
                //Top Portable buttons
                ucPortableTopButtons topBtn = new ucPortableTopButtons(this.buttonsCp, this.frm.modelName);
                this.pnlButtons.Controls.Add(topBtn);

                //Portable Accessory Buttons
                ucPortableAccButtons accBtn = new ucPortableAccButtons(this.buttonsCp, this.frm.modelName);
                this.pnlAccButtons.Controls.Add(accBtn);
            }

            ucOneTouchCall oneTouchCall = new ucOneTouchCall(this.buttonsCp);
            this.pnlOneTouch.Controls.Add(oneTouchCall);

            this.Cursor = Cursors.Default;
        }

        public void SaveUndoEventCodeplug()
        {
            frm.AddUndoList(true, false);
        }

        public string DetailScreenName()
        {
            return "NodeButtons";
        }
    }
}
