using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;
using DorteVel.Util.Common.Control;

namespace DorteVel.Accessories
{
    /// <summary>
    /// Accessory connector of a mobile radio: the feature of each of the six generic input pins
    /// and six generic output pins. Form1 shows the Accessories node only for mobile models.
    /// </summary>
    public class ucAccessories : UserControl, IDisplayDetail
    {
        #region Private Fields
        private ComCodeplug accCp;
        private Form1 frm;
        bool isSaveUndo = true;

        private IContainer components = null;
        private Label lblInputPins;
        private Panel pnlInputPins;
        private Label lblOutputPins;
        private Panel pnlOutputPins;
        private ComboBox[] cbInputPins = new ComboBox[ComConfig.MAX_GPIO_PINS];
        private ComboBox[] cbOutputPins = new ComboBox[ComConfig.MAX_GPIO_PINS];
        #endregion

        #region Constructor
        public ucAccessories()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        private static List<ComboBoxItems> CreateInputFeatureList()
        {
            List<ComboBoxItems> result = new List<ComboBoxItems>();
            AddItem(result, ProjResourceMgrFact.GetString("@None"), (int)CommEnum.GenInFeature.None);
            AddItem(result, "Channel Select 1", (int)CommEnum.GenInFeature.ChanSelect1);
            AddItem(result, "Channel Select 2", (int)CommEnum.GenInFeature.ChanSelect2);
            AddItem(result, "Channel Select 3", (int)CommEnum.GenInFeature.ChanSelect3);
            AddItem(result, "Channel Select 4", (int)CommEnum.GenInFeature.ChanSelect4);
            AddItem(result, "Channel Select 5", (int)CommEnum.GenInFeature.ChanSelect5);
            AddItem(result, "External PTT", (int)CommEnum.GenInFeature.ExternalPtt);
            return result;
        }

        private static List<ComboBoxItems> CreateOutputFeatureList()
        {
            List<ComboBoxItems> result = new List<ComboBoxItems>();
            AddItem(result, ProjResourceMgrFact.GetString("@None"), (int)CommEnum.GenOutFeature.None);
            AddItem(result, "Horn/Lights", (int)CommEnum.GenOutFeature.HornLights);
            return result;
        }

        private static void AddItem(List<ComboBoxItems> list, string text, int value)
        {
            ComboBoxItems item = new ComboBoxItems();
            item.DisplayMember = text;
            item.ValueMember = value.ToString();
            list.Add(item);
        }

        private void UpdateAccessories()
        {
            // Setting SelectedValue raises SelectedIndexChanged, so undo recording is switched off
            // while the page loads values from the codeplug.
            isSaveUndo = false;

            // The pins are saved only from the GPIO codeplug version on; older codeplugs keep
            // every pin unassigned.
            bool hasGpio = accCp.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_GPIO;

            for (int i = 0; i < ComConfig.MAX_GPIO_PINS; i++)
            {
                cbInputPins[i].SelectedValue = accCp.GenericInputPins[i].ToString();
                cbInputPins[i].Enabled = hasGpio;
                cbOutputPins[i].SelectedValue = accCp.GenericOutputPins[i].ToString();
                cbOutputPins[i].Enabled = hasGpio;
            }

            isSaveUndo = true;
        }

        private void cbInputPin_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // A value the list does not hold leaves no selection; nothing is written then.
            if (isSaveUndo && cb.SelectedValue != null)
            {
                // The undo entry is added before the codeplug value is overwritten.
                frm.AddUndoList(true, false);
                accCp.GenericInputPins[(int)cb.Tag] = Convert.ToInt32(cb.SelectedValue);
            }
        }

        private void cbOutputPin_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            if (isSaveUndo && cb.SelectedValue != null)
            {
                frm.AddUndoList(true, false);
                accCp.GenericOutputPins[(int)cb.Tag] = Convert.ToInt32(cb.SelectedValue);
            }
        }
        #endregion

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            // Both references must be set before UpdateAccessories, because the combo box
            // handlers it triggers use accCp and frm.
            accCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            UpdateAccessories();
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodeAccessories";
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the panel with one caption and one drop-down list per pin. Each combo box gets its
        /// own copy of the list, so the boxes do not share one selection.
        /// </summary>
        private void AddPinRows(Panel pnl, ComboBox[] boxes, string prefix, List<ComboBoxItems> items, EventHandler handler)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Location = new Point(12, 12 + i * 28);
                lbl.Name = "lbl" + prefix + (i + 1).ToString();
                lbl.Text = prefix + " " + (i + 1).ToString();
                pnl.Controls.Add(lbl);

                ComboBox cb = new ComboBox();
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.FormattingEnabled = true;
                cb.Location = new Point(180, 9 + i * 28);
                cb.Size = new Size(200, 21);
                cb.Name = "cb" + prefix.Replace(" ", "") + (i + 1).ToString();
                cb.Tag = i;
                pnl.Controls.Add(cb);
                // The binding context exists only once the box has a parent, so the list is bound
                // after adding it.
                cb.DisplayMember = "DisplayMember";
                cb.ValueMember = "ValueMember";
                cb.DataSource = new List<ComboBoxItems>(items);
                cb.SelectedIndexChanged += handler;
                boxes[i] = cb;
            }
        }

        private void InitializeComponent()
        {
            this.lblInputPins = CommFunc.NewCaption("lblInputPins", "Generic Input Pins");
            this.pnlInputPins = new Panel();
            this.lblOutputPins = CommFunc.NewCaption("lblOutputPins", "Generic Output Pins");
            this.pnlOutputPins = new Panel();
            this.pnlInputPins.SuspendLayout();
            this.pnlOutputPins.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInputPins
            // 
            this.pnlInputPins.Dock = DockStyle.Top;
            this.pnlInputPins.Height = 12 + ComConfig.MAX_GPIO_PINS * 28;
            this.pnlInputPins.Name = "pnlInputPins";
            // 
            // pnlOutputPins
            // 
            this.pnlOutputPins.Dock = DockStyle.Top;
            this.pnlOutputPins.Height = 12 + ComConfig.MAX_GPIO_PINS * 28;
            this.pnlOutputPins.Name = "pnlOutputPins";
            // 
            // ucAccessories
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            this.Controls.Add(this.pnlOutputPins);
            this.Controls.Add(this.lblOutputPins);
            this.Controls.Add(this.pnlInputPins);
            this.Controls.Add(this.lblInputPins);
            this.Name = "ucAccessories";
            this.Size = new Size(720, 420);
            AddPinRows(this.pnlInputPins, this.cbInputPins, "Input Pin", CreateInputFeatureList(), new EventHandler(this.cbInputPin_SelectedIndexChanged));
            AddPinRows(this.pnlOutputPins, this.cbOutputPins, "Output Pin", CreateOutputFeatureList(), new EventHandler(this.cbOutputPin_SelectedIndexChanged));
            this.pnlInputPins.ResumeLayout(false);
            this.pnlInputPins.PerformLayout();
            this.pnlOutputPins.ResumeLayout(false);
            this.pnlOutputPins.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
