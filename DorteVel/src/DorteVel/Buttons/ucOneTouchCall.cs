/*
 * Shows and edits the codeplug's one-touch-call records in a grid of drop-down lists: six data
 * rows, each with zone, contact, call type and text message columns. The constructor that takes a
 * codeplug binds the zone and text lists, then UpdateOneTouchCallTabel normalizes each record and
 * copies it into the combos while the selection handlers are detached. After that, each user pick
 * runs a handler that asks the enclosing ucButtons to save undo state and calls AddUndoList on the
 * parent Form1. The handler then writes the record fields straight into the shared codeplug and
 * resets or disables the columns to its right. Combo entry 0 stands for an unassigned value stored
 * as 255, entry n for stored value n-1, and combos are found by their position in the table's
 * child list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DorteVel.CodeplugArea;

namespace DorteVel.Buttons
{
    public class ucOneTouchCall : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The code indexes this panel's Controls collection by child order: five header labels at
        /// 0 to 4, then for each row a label followed by its zone, contact, call type and text
        /// message combos. So data row r (0-based) has its zone combo at 5r+6 and its text combo at
        /// 5r+9.
        /// </summary>
        private DorteVel.Util.Common.Control.DbTableLayoutPanel tblpOneTouchCall;
        private System.Windows.Forms.Label lblOtTableHeader1;
        private System.Windows.Forms.Label lblOtTableHeader5;
        private System.Windows.Forms.Label lblOtTableHeader4;
        private System.Windows.Forms.Label lblOtTableHeader3;
        private System.Windows.Forms.Label lblOtTableHeader2;
        private System.Windows.Forms.Label lblRow1;
        private System.Windows.Forms.ComboBox cmbZoneName1;
        private System.Windows.Forms.ComboBox cmbContactName1;
        private System.Windows.Forms.ComboBox cmbOtcType1;
        private System.Windows.Forms.ComboBox cmbTextMsg1;
        private System.Windows.Forms.Label lblRow2;
        private System.Windows.Forms.ComboBox cmbZoneName2;
        private System.Windows.Forms.ComboBox cmbContactName2;
        private System.Windows.Forms.ComboBox cmbOtcType2;
        private System.Windows.Forms.ComboBox cmbTextMsg2;
        private System.Windows.Forms.Label lblRow3;
        private System.Windows.Forms.ComboBox cmbZoneName3;
        private System.Windows.Forms.ComboBox cmbContactName3;
        private System.Windows.Forms.ComboBox cmbOtcType3;
        private System.Windows.Forms.ComboBox cmbTextMsg3;
        private System.Windows.Forms.Label lblRow4;
        private System.Windows.Forms.ComboBox cmbZoneName4;
        private System.Windows.Forms.ComboBox cmbContactName4;
        private System.Windows.Forms.ComboBox cmbOtcType4;
        private System.Windows.Forms.ComboBox cmbTextMsg4;
        private System.Windows.Forms.Label lblRow5;
        private System.Windows.Forms.ComboBox cmbZoneName5;
        private System.Windows.Forms.ComboBox cmbContactName5;
        private System.Windows.Forms.ComboBox cmbOtcType5;
        private System.Windows.Forms.ComboBox cmbTextMsg5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbZoneName6;
        private System.Windows.Forms.ComboBox cmbContactName6;
        private System.Windows.Forms.ComboBox cmbOtcType6;
        private System.Windows.Forms.ComboBox cmbTextMsg6;

        /// <summary>
        /// Codeplug being edited; the handlers write OneTouchCalls fields straight into it, and its
        /// Zones and TextMessages feed the drop-down lists.
        /// </summary>
        private ComCodeplug buttonsCp;

        /// <summary>
        /// Zone entries built from the codeplug; each zone combo is bound to its own copy of this
        /// list.
        /// </summary>
        List<String> zoneNameList = new List<String>();
        /// <summary>
        /// Text message entries; UpdateCallType uses its Count as the upper bound for a stored text
        /// index, and UpdateOtcTypeSelection replaces it when a row switches to call type entry 1.
        /// </summary>
        List<String> textMsgList = new List<String>();

        /// <summary>
        /// Releases the designer container when disposing, then lets the base control release
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the table in a fixed order: the Controls.Add sequence sets the child indices the
        /// rest of the class relies on, and the grid row given to each control is what GetRow
        /// returns in the handlers. Layout and text come from the resource file; each combo is a
        /// DropDownList, so only listed entries can be picked, and each is subscribed to its
        /// column's selection handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucOneTouchCall));
            this.tblpOneTouchCall = new DorteVel.Util.Common.Control.DbTableLayoutPanel(this.components);
            this.lblOtTableHeader1 = new System.Windows.Forms.Label();
            this.lblOtTableHeader5 = new System.Windows.Forms.Label();
            this.lblOtTableHeader4 = new System.Windows.Forms.Label();
            this.lblOtTableHeader3 = new System.Windows.Forms.Label();
            this.lblOtTableHeader2 = new System.Windows.Forms.Label();
            this.lblRow1 = new System.Windows.Forms.Label();
            this.cmbZoneName1 = new System.Windows.Forms.ComboBox();
            this.cmbContactName1 = new System.Windows.Forms.ComboBox();
            this.cmbOtcType1 = new System.Windows.Forms.ComboBox();
            this.cmbTextMsg1 = new System.Windows.Forms.ComboBox();
            this.lblRow2 = new System.Windows.Forms.Label();
            this.cmbZoneName2 = new System.Windows.Forms.ComboBox();
            this.cmbContactName2 = new System.Windows.Forms.ComboBox();
            this.cmbOtcType2 = new System.Windows.Forms.ComboBox();
            this.cmbTextMsg2 = new System.Windows.Forms.ComboBox();
            this.lblRow3 = new System.Windows.Forms.Label();
            this.cmbZoneName3 = new System.Windows.Forms.ComboBox();
            this.cmbContactName3 = new System.Windows.Forms.ComboBox();
            this.cmbOtcType3 = new System.Windows.Forms.ComboBox();
            this.cmbTextMsg3 = new System.Windows.Forms.ComboBox();
            this.lblRow4 = new System.Windows.Forms.Label();
            this.cmbZoneName4 = new System.Windows.Forms.ComboBox();
            this.cmbContactName4 = new System.Windows.Forms.ComboBox();
            this.cmbOtcType4 = new System.Windows.Forms.ComboBox();
            this.cmbTextMsg4 = new System.Windows.Forms.ComboBox();
            this.lblRow5 = new System.Windows.Forms.Label();
            this.cmbZoneName5 = new System.Windows.Forms.ComboBox();
            this.cmbContactName5 = new System.Windows.Forms.ComboBox();
            this.cmbOtcType5 = new System.Windows.Forms.ComboBox();
            this.cmbTextMsg5 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbZoneName6 = new System.Windows.Forms.ComboBox();
            this.cmbContactName6 = new System.Windows.Forms.ComboBox();
            this.cmbOtcType6 = new System.Windows.Forms.ComboBox();
            this.cmbTextMsg6 = new System.Windows.Forms.ComboBox();
            this.tblpOneTouchCall.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblpOneTouchCall
            // 
            resources.ApplyResources(this.tblpOneTouchCall, "tblpOneTouchCall");
            this.tblpOneTouchCall.Controls.Add(this.lblOtTableHeader1, 0, 0);
            this.tblpOneTouchCall.Controls.Add(this.lblOtTableHeader5, 4, 0);
            this.tblpOneTouchCall.Controls.Add(this.lblOtTableHeader4, 3, 0);
            this.tblpOneTouchCall.Controls.Add(this.lblOtTableHeader3, 2, 0);
            this.tblpOneTouchCall.Controls.Add(this.lblOtTableHeader2, 1, 0);
            this.tblpOneTouchCall.Controls.Add(this.lblRow1, 0, 1);
            this.tblpOneTouchCall.Controls.Add(this.cmbZoneName1, 1, 1);
            this.tblpOneTouchCall.Controls.Add(this.cmbContactName1, 2, 1);
            this.tblpOneTouchCall.Controls.Add(this.cmbOtcType1, 3, 1);
            this.tblpOneTouchCall.Controls.Add(this.cmbTextMsg1, 4, 1);
            this.tblpOneTouchCall.Controls.Add(this.lblRow2, 0, 2);
            this.tblpOneTouchCall.Controls.Add(this.cmbZoneName2, 1, 2);
            this.tblpOneTouchCall.Controls.Add(this.cmbContactName2, 2, 2);
            this.tblpOneTouchCall.Controls.Add(this.cmbOtcType2, 3, 2);
            this.tblpOneTouchCall.Controls.Add(this.cmbTextMsg2, 4, 2);
            this.tblpOneTouchCall.Controls.Add(this.lblRow3, 0, 3);
            this.tblpOneTouchCall.Controls.Add(this.cmbZoneName3, 1, 3);
            this.tblpOneTouchCall.Controls.Add(this.cmbContactName3, 2, 3);
            this.tblpOneTouchCall.Controls.Add(this.cmbOtcType3, 3, 3);
            this.tblpOneTouchCall.Controls.Add(this.cmbTextMsg3, 4, 3);
            this.tblpOneTouchCall.Controls.Add(this.lblRow4, 0, 4);
            this.tblpOneTouchCall.Controls.Add(this.cmbZoneName4, 1, 4);
            this.tblpOneTouchCall.Controls.Add(this.cmbContactName4, 2, 4);
            this.tblpOneTouchCall.Controls.Add(this.cmbOtcType4, 3, 4);
            this.tblpOneTouchCall.Controls.Add(this.cmbTextMsg4, 4, 4);
            this.tblpOneTouchCall.Controls.Add(this.lblRow5, 0, 5);
            this.tblpOneTouchCall.Controls.Add(this.cmbZoneName5, 1, 5);
            this.tblpOneTouchCall.Controls.Add(this.cmbContactName5, 2, 5);
            this.tblpOneTouchCall.Controls.Add(this.cmbOtcType5, 3, 5);
            this.tblpOneTouchCall.Controls.Add(this.cmbTextMsg5, 4, 5);
            this.tblpOneTouchCall.Controls.Add(this.label11, 0, 6);
            this.tblpOneTouchCall.Controls.Add(this.cmbZoneName6, 1, 6);
            this.tblpOneTouchCall.Controls.Add(this.cmbContactName6, 2, 6);
            this.tblpOneTouchCall.Controls.Add(this.cmbOtcType6, 3, 6);
            this.tblpOneTouchCall.Controls.Add(this.cmbTextMsg6, 4, 6);
            this.tblpOneTouchCall.Name = "tblpOneTouchCall";
            // 
            // lblOtTableHeader1
            // 
            resources.ApplyResources(this.lblOtTableHeader1, "lblOtTableHeader1");
            this.lblOtTableHeader1.Name = "lblOtTableHeader1";
            // 
            // lblOtTableHeader5
            // 
            resources.ApplyResources(this.lblOtTableHeader5, "lblOtTableHeader5");
            this.lblOtTableHeader5.Name = "lblOtTableHeader5";
            // 
            // lblOtTableHeader4
            // 
            resources.ApplyResources(this.lblOtTableHeader4, "lblOtTableHeader4");
            this.lblOtTableHeader4.Name = "lblOtTableHeader4";
            // 
            // lblOtTableHeader3
            // 
            resources.ApplyResources(this.lblOtTableHeader3, "lblOtTableHeader3");
            this.lblOtTableHeader3.Name = "lblOtTableHeader3";
            // 
            // lblOtTableHeader2
            // 
            resources.ApplyResources(this.lblOtTableHeader2, "lblOtTableHeader2");
            this.lblOtTableHeader2.Name = "lblOtTableHeader2";
            // 
            // lblRow1
            // 
            resources.ApplyResources(this.lblRow1, "lblRow1");
            this.lblRow1.Name = "lblRow1";
            // 
            // cmbZoneName1
            // 
            resources.ApplyResources(this.cmbZoneName1, "cmbZoneName1");
            this.cmbZoneName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneName1.FormattingEnabled = true;
            this.cmbZoneName1.Name = "cmbZoneName1";
            this.cmbZoneName1.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            // 
            // cmbContactName1
            // 
            resources.ApplyResources(this.cmbContactName1, "cmbContactName1");
            this.cmbContactName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContactName1.FormattingEnabled = true;
            this.cmbContactName1.Name = "cmbContactName1";
            this.cmbContactName1.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            // 
            // cmbOtcType1
            // 
            resources.ApplyResources(this.cmbOtcType1, "cmbOtcType1");
            this.cmbOtcType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOtcType1.FormattingEnabled = true;
            this.cmbOtcType1.Name = "cmbOtcType1";
            this.cmbOtcType1.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            // 
            // cmbTextMsg1
            // 
            resources.ApplyResources(this.cmbTextMsg1, "cmbTextMsg1");
            this.cmbTextMsg1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextMsg1.FormattingEnabled = true;
            this.cmbTextMsg1.Name = "cmbTextMsg1";
            this.cmbTextMsg1.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            // 
            // lblRow2
            // 
            resources.ApplyResources(this.lblRow2, "lblRow2");
            this.lblRow2.Name = "lblRow2";
            // 
            // cmbZoneName2
            // 
            resources.ApplyResources(this.cmbZoneName2, "cmbZoneName2");
            this.cmbZoneName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneName2.FormattingEnabled = true;
            this.cmbZoneName2.Name = "cmbZoneName2";
            this.cmbZoneName2.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            // 
            // cmbContactName2
            // 
            resources.ApplyResources(this.cmbContactName2, "cmbContactName2");
            this.cmbContactName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContactName2.FormattingEnabled = true;
            this.cmbContactName2.Name = "cmbContactName2";
            this.cmbContactName2.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            // 
            // cmbOtcType2
            // 
            resources.ApplyResources(this.cmbOtcType2, "cmbOtcType2");
            this.cmbOtcType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOtcType2.FormattingEnabled = true;
            this.cmbOtcType2.Name = "cmbOtcType2";
            this.cmbOtcType2.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            // 
            // cmbTextMsg2
            // 
            resources.ApplyResources(this.cmbTextMsg2, "cmbTextMsg2");
            this.cmbTextMsg2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextMsg2.FormattingEnabled = true;
            this.cmbTextMsg2.Name = "cmbTextMsg2";
            this.cmbTextMsg2.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            // 
            // lblRow3
            // 
            resources.ApplyResources(this.lblRow3, "lblRow3");
            this.lblRow3.Name = "lblRow3";
            // 
            // cmbZoneName3
            // 
            resources.ApplyResources(this.cmbZoneName3, "cmbZoneName3");
            this.cmbZoneName3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneName3.FormattingEnabled = true;
            this.cmbZoneName3.Name = "cmbZoneName3";
            this.cmbZoneName3.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            // 
            // cmbContactName3
            // 
            resources.ApplyResources(this.cmbContactName3, "cmbContactName3");
            this.cmbContactName3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContactName3.FormattingEnabled = true;
            this.cmbContactName3.Name = "cmbContactName3";
            this.cmbContactName3.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            // 
            // cmbOtcType3
            // 
            resources.ApplyResources(this.cmbOtcType3, "cmbOtcType3");
            this.cmbOtcType3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOtcType3.FormattingEnabled = true;
            this.cmbOtcType3.Name = "cmbOtcType3";
            this.cmbOtcType3.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            // 
            // cmbTextMsg3
            // 
            resources.ApplyResources(this.cmbTextMsg3, "cmbTextMsg3");
            this.cmbTextMsg3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextMsg3.FormattingEnabled = true;
            this.cmbTextMsg3.Name = "cmbTextMsg3";
            this.cmbTextMsg3.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            // 
            // lblRow4
            // 
            resources.ApplyResources(this.lblRow4, "lblRow4");
            this.lblRow4.Name = "lblRow4";
            // 
            // cmbZoneName4
            // 
            resources.ApplyResources(this.cmbZoneName4, "cmbZoneName4");
            this.cmbZoneName4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneName4.FormattingEnabled = true;
            this.cmbZoneName4.Name = "cmbZoneName4";
            this.cmbZoneName4.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            // 
            // cmbContactName4
            // 
            resources.ApplyResources(this.cmbContactName4, "cmbContactName4");
            this.cmbContactName4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContactName4.FormattingEnabled = true;
            this.cmbContactName4.Name = "cmbContactName4";
            this.cmbContactName4.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            // 
            // cmbOtcType4
            // 
            resources.ApplyResources(this.cmbOtcType4, "cmbOtcType4");
            this.cmbOtcType4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOtcType4.FormattingEnabled = true;
            this.cmbOtcType4.Name = "cmbOtcType4";
            this.cmbOtcType4.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            // 
            // cmbTextMsg4
            // 
            resources.ApplyResources(this.cmbTextMsg4, "cmbTextMsg4");
            this.cmbTextMsg4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextMsg4.FormattingEnabled = true;
            this.cmbTextMsg4.Name = "cmbTextMsg4";
            this.cmbTextMsg4.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            // 
            // lblRow5
            // 
            resources.ApplyResources(this.lblRow5, "lblRow5");
            this.lblRow5.Name = "lblRow5";
            // 
            // cmbZoneName5
            // 
            resources.ApplyResources(this.cmbZoneName5, "cmbZoneName5");
            this.cmbZoneName5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneName5.FormattingEnabled = true;
            this.cmbZoneName5.Name = "cmbZoneName5";
            this.cmbZoneName5.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            // 
            // cmbContactName5
            // 
            resources.ApplyResources(this.cmbContactName5, "cmbContactName5");
            this.cmbContactName5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContactName5.FormattingEnabled = true;
            this.cmbContactName5.Name = "cmbContactName5";
            this.cmbContactName5.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            // 
            // cmbOtcType5
            // 
            resources.ApplyResources(this.cmbOtcType5, "cmbOtcType5");
            this.cmbOtcType5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOtcType5.FormattingEnabled = true;
            this.cmbOtcType5.Name = "cmbOtcType5";
            this.cmbOtcType5.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            // 
            // cmbTextMsg5
            // 
            resources.ApplyResources(this.cmbTextMsg5, "cmbTextMsg5");
            this.cmbTextMsg5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextMsg5.FormattingEnabled = true;
            this.cmbTextMsg5.Name = "cmbTextMsg5";
            this.cmbTextMsg5.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cmbZoneName6
            // 
            resources.ApplyResources(this.cmbZoneName6, "cmbZoneName6");
            this.cmbZoneName6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneName6.FormattingEnabled = true;
            this.cmbZoneName6.Name = "cmbZoneName6";
            this.cmbZoneName6.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            // 
            // cmbContactName6
            // 
            resources.ApplyResources(this.cmbContactName6, "cmbContactName6");
            this.cmbContactName6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContactName6.FormattingEnabled = true;
            this.cmbContactName6.Name = "cmbContactName6";
            this.cmbContactName6.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            // 
            // cmbOtcType6
            // 
            resources.ApplyResources(this.cmbOtcType6, "cmbOtcType6");
            this.cmbOtcType6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOtcType6.FormattingEnabled = true;
            this.cmbOtcType6.Name = "cmbOtcType6";
            this.cmbOtcType6.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            // 
            // cmbTextMsg6
            // 
            resources.ApplyResources(this.cmbTextMsg6, "cmbTextMsg6");
            this.cmbTextMsg6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextMsg6.FormattingEnabled = true;
            this.cmbTextMsg6.Name = "cmbTextMsg6";
            this.cmbTextMsg6.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            // 
            // ucOneTouchCall
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tblpOneTouchCall);
            this.Name = "ucOneTouchCall";
            this.tblpOneTouchCall.ResumeLayout(false);
            this.tblpOneTouchCall.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls only; buttonsCp stays null and no list is bound or filled.
        /// </summary>
        public ucOneTouchCall()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both column lists must be bound before UpdateOneTouchCallTabel sets SelectedIndex on
        /// them.
        /// </summary>
        public ucOneTouchCall(ComCodeplug buttonsCp)
        {
            InitializeComponent();
            // Stored first because both setup methods and the table update read the codeplug.
            this.buttonsCp = buttonsCp;

            this.Dock = System.Windows.Forms.DockStyle.Top;
            SetupTextMsgListItemMember();
            SetupZoneNameListItemMember();

            UpdateOneTouchCallTabel();
        }

        /// <summary>
        /// Copies the stored records into the combos. Records are normalized first: a zero contact
        /// call id, or a contact type of CallType.NONE, resets the record to unassigned, and the
        /// NONE case also zeroes the call id. The zone is set here, contact and call type by the
        /// helpers, and the text column by UpdateCallType.
        /// </summary>
        private void UpdateOneTouchCallTabel()
        {
            // Detaches the handlers of the combos UnhookEventHandler covers, so setting
            // SelectedIndex on them below does not save undo state or write the shown values back
            // into the codeplug.
            UnhookEventHandler();

            // Child index of the first data row's zone combo: five headers plus that row's label.
            // CONTROL_NUM is the number of controls per row, a label and four combos. Row 2
            // therefore has zone 16, contact 17, call type 18 and text 19.
            const int ROW_BASE = 6;
            const int CONTROL_NUM = 5;

            // One pass per record, OneTouchCalls[0] to [5], matching the six data rows of the
            // grid.
            for (int incRow = 0; incRow < 6; incRow++)
            {
                // This Chanel is empty. At this area, it might be data garbage generated by the previous code (i.e. v1.39 and below)
                if (buttonsCp.OneTouchCalls[incRow].OneTouchCallContactCallId == 0)
                {
                    // Incase, the consitency was not there, clear the data.
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallZoneIndex = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallContactIndex = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallType = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallTextMessageIndex = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallContactType = 255;
                }

                // Per Product team's request, All Contact-related-area should be completely cleared if one of the area is selected to be unassigned(i.e. 255)
                if (buttonsCp.OneTouchCalls[incRow].OneTouchCallContactType == (byte)ButtonCommon.CallType.NONE)
                {
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallZoneIndex = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallContactIndex = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallType = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallTextMessageIndex = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallContactType = 255;
                    buttonsCp.OneTouchCalls[incRow].OneTouchCallContactCallId = 0;
                }

                // Zone Name selection becomes None, and then Contact name, Call Type, Text message should follow
                if (buttonsCp.OneTouchCalls[incRow].OneTouchCallZoneIndex == 255)
                {
                    ((ComboBox)tblpOneTouchCall.Controls[incRow * CONTROL_NUM + ROW_BASE]).SelectedIndex = 0; // Zone Name
                    ((ComboBox)tblpOneTouchCall.Controls[incRow * CONTROL_NUM + ROW_BASE + 1]).Enabled = false; // Contact Name
                    ((ComboBox)tblpOneTouchCall.Controls[incRow * CONTROL_NUM + ROW_BASE + 2]).Enabled = false; // Call Type
                    ((ComboBox)tblpOneTouchCall.Controls[incRow * CONTROL_NUM + ROW_BASE + 3]).Enabled = false; // Text Message
                }

                // Zone Name: (incRow * CONTROL_NUM + ROW_BASE)
                else
                {
                    ((ComboBox)tblpOneTouchCall.Controls[incRow * CONTROL_NUM + ROW_BASE]).SelectedIndex = buttonsCp.OneTouchCalls[incRow].OneTouchCallZoneIndex + 1;
                    ((ComboBox)tblpOneTouchCall.Controls[incRow * CONTROL_NUM + ROW_BASE + 1]).Enabled = true;
                }

                // Contact Name: (incRow * CONTROL_NUM + ROW_BASE + 1)
                UpdateContactName(incRow);
                // Call Type: (incRow * CONTROL_NUM + ROW_BASE + 2)
                UpdateCallType(incRow);
                // Text Message: (incRow * CONTROL_NUM + ROW_BASE + 3)
                // No Text Message Update, because Updatecall type is doing this.
            }

            // Handlers go back on only after every row is filled, so later user picks are written
            // to the codeplug.
            HookupEventHandler();
        }


        /// <summary>
        /// Subscribes the selection handlers of the zone, contact, call type and text combos of
        /// rows 1 to 5; it is paired with UnhookEventHandler around programmatic updates.
        /// </summary>
        private void HookupEventHandler()
        {
            this.cmbZoneName1.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName2.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName3.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName4.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName5.SelectedIndexChanged += new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbContactName1.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName2.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName3.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName4.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName5.SelectedIndexChanged += new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbOtcType1.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType2.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType3.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType4.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType5.SelectedIndexChanged += new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbTextMsg1.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg2.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg3.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg4.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg5.SelectedIndexChanged += new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
        }

        /// <summary>
        /// Removes the same subscriptions; a new delegate for the same method on this instance
        /// compares equal, so -= drops the one added in InitializeComponent or HookupEventHandler.
        /// </summary>
        private void UnhookEventHandler()
        {
            this.cmbZoneName1.SelectedIndexChanged -= new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName2.SelectedIndexChanged -= new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName3.SelectedIndexChanged -= new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName4.SelectedIndexChanged -= new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbZoneName5.SelectedIndexChanged -= new System.EventHandler(this.cmbZoneName_SelectedIndexChanged);
            this.cmbContactName1.SelectedIndexChanged -= new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName2.SelectedIndexChanged -= new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName3.SelectedIndexChanged -= new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName4.SelectedIndexChanged -= new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbContactName5.SelectedIndexChanged -= new System.EventHandler(this.cmbContactName_SelectedIndexChanged);
            this.cmbOtcType1.SelectedIndexChanged -= new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType2.SelectedIndexChanged -= new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType3.SelectedIndexChanged -= new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType4.SelectedIndexChanged -= new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbOtcType5.SelectedIndexChanged -= new System.EventHandler(this.cmbOtcType_SelectedIndexChanged);
            this.cmbTextMsg1.SelectedIndexChanged -= new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg2.SelectedIndexChanged -= new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg3.SelectedIndexChanged -= new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg4.SelectedIndexChanged -= new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
            this.cmbTextMsg5.SelectedIndexChanged -= new System.EventHandler(this.cmbTextMsg_SelectedIndexChanged);
        }

        /// <summary>
        /// Binds row cc's call type combo (child 5cc+8) to the list for the record's contact type
        /// and selects the stored type, then enables or disables the text combo (5cc+9) to match.
        /// It does not enable the call type combo itself; UpdateContactName does that.
        /// </summary>
        private void UpdateCallType(int cc)
        {
            // The entries depend on the stored contact type, so the list is rebuilt for each row.
            List<String> calltypeCollection = new List<String>(ButtonCommon.CreateCallTypeList(buttonsCp.OneTouchCalls[cc].OneTouchCallContactType));

            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).DisplayMember = "String";
            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).ValueMember = "Index";
            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).DataSource = calltypeCollection;

            // None or no Zone? Clear entire sets to [None]
            if (buttonsCp.OneTouchCalls[cc].OneTouchCallType == 255)
            {
                ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).SelectedIndex = 0;
                ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).Enabled = false;
                return;
            }
            else
            {
                // Entry n+1 shows stored type n; if that offset would reach past the last entry,
                // the stored value is used as the index instead. With three entries, stored 1
                // selects entry 2, and stored 2 also selects entry 2 because 3 <= 3.
                if (calltypeCollection.Count <= buttonsCp.OneTouchCalls[cc].OneTouchCallType + 1)
                {
                    ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).SelectedIndex = buttonsCp.OneTouchCalls[cc].OneTouchCallType;
                }
                else
                {
                    ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).SelectedIndex = buttonsCp.OneTouchCalls[cc].OneTouchCallType + 1;
                }

                // Entry 1, stored type 0, is the only call type that enables the text message
                // column, the same rule UpdateOtcTypeSelection applies.
                if (((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).SelectedIndex == 1)
                {
                    ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).Enabled = true;

                    // An unassigned or out-of-range text index shows entry 0 and stops here.
                    if (buttonsCp.OneTouchCalls[cc].OneTouchCallTextMessageIndex == 255 ||
                        buttonsCp.OneTouchCalls[cc].OneTouchCallTextMessageIndex >= textMsgList.Count)
                    {
                        ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).SelectedIndex = 0;
                        return;
                    }
                    // Same offset rule as the call type: with four text entries, stored 2 selects
                    // entry 3, and stored 3 also selects entry 3.
                    if (textMsgList.Count <= buttonsCp.OneTouchCalls[cc].OneTouchCallTextMessageIndex + 1)
                    {
                        ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).SelectedIndex = buttonsCp.OneTouchCalls[cc].OneTouchCallTextMessageIndex;
                    }
                    else
                    {
                        ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).SelectedIndex = buttonsCp.OneTouchCalls[cc].OneTouchCallTextMessageIndex + 1;
                    }
                }
                else
                {
                    ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).Enabled = false;
                }
            }
        }

        /// <summary>
        /// Binds row cc's contact combo (child 5cc+7) to the contacts of the stored zone and
        /// selects the stored contact. With no contact it shows entry 0 and disables the call type
        /// and text combos; otherwise it enables the call type combo.
        /// </summary>
        private void UpdateContactName(int cc)
        {
            // Passed as stored, so 255 reaches CreateContactNameList when the row has no zone.
            byte zoneIndex = buttonsCp.OneTouchCalls[cc].OneTouchCallZoneIndex;
            List<string> contactNames = new List<string>(ButtonCommon.CreateContactNameList(zoneIndex, buttonsCp));
            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 7]).DisplayMember = "String";
            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 7]).ValueMember = "Index";
            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 7]).DataSource = contactNames;

            int contactIndex = buttonsCp.OneTouchCalls[cc].OneTouchCallContactIndex;
            if (contactIndex == 255)
            {
                ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 7]).SelectedIndex = 0;
                ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).Enabled = false;
                ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 9]).Enabled = false;
                return;
            }

            // Reached only with a contact index other than 255; the contact is fetched by zone and
            // index to get its name, and since selection is by name, the first entry equal to that
            // name is chosen.
            CpContact contact = buttonsCp.Zones[buttonsCp.OneTouchCalls[cc].OneTouchCallZoneIndex].Contacts[contactIndex];

            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 7]).SelectedItem = contact.ContactName;
            ((ComboBox)tblpOneTouchCall.Controls[cc * 5 + 8]).Enabled = true;
        }

        /// <summary>
        /// Fills every zone combo (child 5r+6) from the codeplug's zones.
        /// </summary>
        private void SetupZoneNameListItemMember()
        {
            zoneNameList.Clear();
            zoneNameList = ButtonCommon.CreateOtcZoneNameListItem(buttonsCp.Zones);
            for (int incRow = 0; incRow < 6; incRow++)
            {
                ComboBox cmb = (ComboBox)tblpOneTouchCall.Controls[incRow * 5 + 6];
                cmb.DisplayMember = "String";
                cmb.ValueMember = "Index";
                // Each combo gets its own list, because combos bound to the same list object in
                // one BindingContext share a current position and would change selection together.
                cmb.DataSource = new List<string>(zoneNameList);
            }
        }

        /// <summary>
        /// Fills every text message combo (child 5r+9) from the codeplug's text messages and keeps
        /// the list in textMsgList for range checks.
        /// </summary>
        private void SetupTextMsgListItemMember()
        {
            textMsgList = new List<string>();
            textMsgList = ButtonCommon.CreateOtcTextMsgListItem(buttonsCp.TextMessages);

            for (int incRow = 0; incRow < 6; incRow++)
            {
                ComboBox cmb = (ComboBox)tblpOneTouchCall.Controls[incRow * 5 + 9];
                cmb.DisplayMember = "String";
                cmb.ValueMember = "Index";
                // Copied per combo for the same reason as the zone lists.
                cmb.DataSource = new List<string>(textMsgList);
            }
        }

        /// <summary>
        /// Shared by every zone combo; the sender identifies the row.
        /// </summary>
        private void cmbZoneName_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateZoneNameSelection(sender);
        }

        /// <summary>
        /// Handles a zone pick. Entry 0 clears the whole record and resets and disables the other
        /// three columns. Any other entry stores the zone and rebinds the contact combo to that
        /// zone's contacts with entry 0 selected, leaving call type and text disabled.
        /// </summary>
        private void UpdateZoneNameSelection(object sender)
        {
            try
            {
                // Called before any codeplug field changes. SaveUndo is inside the try, so an
                // exception from it, such as when the control has no parent yet, goes to the catch
                // and the rest of the handler is skipped.
                SaveUndo();

                ComboBox cmbZoneName = (ComboBox)sender;
                // Position in the table's child list, so +1, +2 and +3 reach this row's contact,
                // call type and text combos; cmbZoneName2 is child 11, giving 12, 13 and 14.
                int incControl = tblpOneTouchCall.Controls.GetChildIndex(cmbZoneName);
                // Grid row 0 holds the headers, so grid row r maps to OneTouchCalls[r - 1];
                // cmbZoneName3 sits in grid row 3 and edits OneTouchCalls[2].
                int incRow = tblpOneTouchCall.GetRow(cmbZoneName);

                // this could be null when there is a trying to click before this user control is added
                if (this.ParentForm != null)
                {
                    ((Form1)this.ParentForm).AddUndoList(true, false);
                }
                else
                {
                    Console.WriteLine("Form1 is null exception error in UpdateZoneNameSelection");
                }

                // Entry 0 is the unassigned zone. Setting the other combos' indices here can raise
                // their own handlers, which also write 255 to their fields.
                if (cmbZoneName.SelectedIndex == 0)
                {
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0; //Contact name
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = false;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 2]).SelectedIndex = 0;  //Call type
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 2]).Enabled = false;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 3]).SelectedIndex = 0;  //Text msg
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 3]).Enabled = false;

                    // The record is cleared to the same unassigned state UpdateOneTouchCallTabel
                    // produces: 255 in each index and type, and call id 0.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallZoneIndex = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactIndex = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactType = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallType = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactCallId = 0;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallTextMessageIndex = 255;
                }
                else
                {
                    // Entry n selects zone n-1, so entry 3 is zone 2.
                    byte zoneIndex = (byte)(cmbZoneName.SelectedIndex - 1);
                    List<string> contactCollection = new List<string>(ButtonCommon.CreateContactNameList(zoneIndex, buttonsCp));
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).DisplayMember = "String";
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).ValueMember = "Index";
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).DataSource = contactCollection;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0;  //Contact name
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = true;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 2]).Enabled = false;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 3]).Enabled = false;

                    // Only the zone is written here. Rebinding the contact combo to entry 0 can
                    // raise the contact handler, whose entry-0 branch clears the contact, call
                    // type, call id and text fields.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallZoneIndex = (byte)(cmbZoneName.SelectedIndex - 1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Form1 is null exception error in ucOneTouchCall : " + e.ToString());
            }
        }

        private void cmbContactName_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateContactNameSelection(sender);
        }

        /// <summary>
        /// Handles a contact pick. Entry 0 clears the contact, call type, call id and text fields,
        /// and resets and disables the call type and text combos. Any other entry looks up the
        /// contact, rebinds the call type combo to the types for that contact's call type, and
        /// stores the contact's index, call type and call id.
        /// </summary>
        private void UpdateContactNameSelection(object sender)
        {
            try
            {
                // Called before the codeplug is written, as in the zone handler.
                SaveUndo();

                ComboBox cmbContactName = (ComboBox)sender;
                int incControl = tblpOneTouchCall.Controls.GetChildIndex(cmbContactName);
                int incRow = tblpOneTouchCall.GetRow(cmbContactName);

                // this could be null when there is a trying to click before this user control is added
                if (this.ParentForm != null)
                {
                    ((Form1)this.ParentForm).AddUndoList(true, false);
                }
                else
                {
                    Console.WriteLine("Form1 is null exception error in UpdateContactNameSelection");
                }

                if (cmbContactName.SelectedIndex == 0)
                {
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = false;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 2]).SelectedIndex = 0;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 2]).Enabled = false;

                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactIndex = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactType = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallType = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactCallId = 0;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallTextMessageIndex = 255;
                }
                else
                {
                    // The zone combo is the child just before this one; its entry n is zone n-1.
                    int zoneIndex = ((ComboBox)tblpOneTouchCall.Controls[incControl - 1]).SelectedIndex - 1;

                    // The contact is found in that zone by the selected value as text.
                    CpContact contact = buttonsCp.Zones[zoneIndex].GetContact(cmbContactName.SelectedValue.ToString());
                    List<string> calltypeCollection = new List<string>(ButtonCommon.CreateCallTypeList((byte)contact.CallType));

                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).DisplayMember = "String";
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).ValueMember = "Index";
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).DataSource = calltypeCollection;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0;  //Call type
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = true;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 2]).Enabled = false;

                    // The stored index is the contact's position in the zone's Contacts list;
                    // IndexOf gives -1 for a contact not in it, which the byte cast turns into 255
                    // in an unchecked context.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactIndex = (byte)buttonsCp.Zones[zoneIndex].Contacts.IndexOf(contact);
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactType = (byte)contact.CallType;
                    // Call type is reset to unassigned because the call type combo was just set to
                    // its entry 0.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallType = 255;
                    // Stores the contact's call id; UpdateOneTouchCallTabel treats a zero call id
                    // as an empty record.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallContactCallId = contact.CallId;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception error - UpdateContactNameSelection : " + ex.ToString());
            }
        }

        private void cmbOtcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOtcTypeSelection(sender);
        }

        /// <summary>
        /// Handles a call type pick and stores it as the index minus one; only entry 1 turns on the
        /// text combo.
        /// </summary>
        private void UpdateOtcTypeSelection(object sender)
        {
            try
            {
                SaveUndo();

                ComboBox cmbOtcType = (ComboBox)sender;
                int incControl = tblpOneTouchCall.Controls.GetChildIndex(cmbOtcType);
                int incRow = tblpOneTouchCall.GetRow(cmbOtcType);

                // this could be null when there is a trying to click before this user control is added
                if (this.ParentForm != null)
                {
                    ((Form1)this.ParentForm).AddUndoList(true, false);
                }
                else
                {
                    Console.WriteLine("Form1 is null exception error in UpdateOtcTypeSelection");
                }

                // Entry 0 clears both the call type and the text index.
                if (cmbOtcType.SelectedIndex == 0)
                {
                    //Text Msg
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0;
                    ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = false;

                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallTextMessageIndex = 255;
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallType = 255;
                }
                else
                {
                    if (cmbOtcType.SelectedIndex == 1)
                    {
                        // The text list is rebuilt from the codeplug and bound directly to this
                        // row's text combo; textMsgList now refers to that list.
                        textMsgList = ButtonCommon.CreateOtcTextMsgListItem(buttonsCp.TextMessages);
                        ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).DisplayMember = "String";
                        ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).ValueMember = "Index";
                        ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).DataSource = textMsgList;
                        // With at least one message, entry 1, the first message, is preselected;
                        // that selection can raise the text handler, which stores text index 0.
                        if (textMsgList.Count > 1)  //None + at least 1 text msg
                        {
                            ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 1;
                        }
                        else
                        {
                            ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0;
                        }
                        ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = true;
                    }
                    else
                    {
                        ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).SelectedIndex = 0;
                        ((ComboBox)tblpOneTouchCall.Controls[incControl + 1]).Enabled = false;
                    }
                    // Entry 2, for example, is stored as type 1, which leaves the text combo
                    // disabled at entry 0.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallType = (byte)(cmbOtcType.SelectedIndex - 1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception error - UpdateOtcTypeSelection : " + ex.ToString());
            }
        }

        private void cmbTextMsg_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTextMsgSelection(sender);
        }

        /// <summary>
        /// Stores the text message pick: entry 0 as 255, entry n as n-1.
        /// </summary>
        private void UpdateTextMsgSelection(object sender)
        {
            try
            {
                SaveUndo();

                ComboBox cmbTextMsg = (ComboBox)sender;
                int incControl = tblpOneTouchCall.Controls.GetChildIndex(cmbTextMsg);
                int incRow = tblpOneTouchCall.GetRow(cmbTextMsg);

                // this could be null when there is a trying to click before this user control is added
                if (this.ParentForm != null)
                {
                    ((Form1)this.ParentForm).AddUndoList(true, false);
                }
                else
                {
                    Console.WriteLine("Form1 is null exception error in UpdateTextMsgSelection");
                }

                if (cmbTextMsg.SelectedIndex == 0)
                {
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallTextMessageIndex = 255;
                }
                else
                {
                    // Entry 3 is stored as text index 2.
                    buttonsCp.OneTouchCalls[incRow - 1].OneTouchCallTextMessageIndex 
                        = (byte)(cmbTextMsg.SelectedIndex - 1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception error - UpdateTextMsgSelection : " + ex.ToString());
            }
        }

        /// <summary>
        /// Asks the ucButtons two levels up the parent chain to save the codeplug for undo; if that
        /// ancestor is not a ucButtons, nothing is saved.
        /// </summary>
        private void SaveUndo()
        {
            // this.Parent and its own Parent must exist; a null one throws, and the calling
            // handler's catch absorbs it.
            ucButtons buttonsControl = this.Parent.Parent as ucButtons;
            if (buttonsControl != null)
            {
                buttonsControl.SaveUndoEventCodeplug();
            }
        }
    }
}
