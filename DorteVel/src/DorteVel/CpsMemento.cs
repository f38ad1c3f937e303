/*
 * Captures an undo/redo snapshot of the editor: copies of the codeplug and of each frequency file,
 * how both trees are expanded, and which tab is shown. UndoRedo pushes that snapshot back into the
 * form, rebuilding the trees before replaying expansions, because playback matches nodes by name
 * and needs the rebuilt nodes to exist.
 */
using System.Collections.Generic;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.Util.Common.Control;

namespace DorteVel
{
    public class CpsMemento
    {
        private ComCodeplug cmCp;
        private List<FrequencyFile> listFr;
        private TreeViewExpansionCollection cpTreeSettings = new TreeViewExpansionCollection(true);
        private TreeViewExpansionCollection ffTreeSettings = new TreeViewExpansionCollection(true);
        private int selectedTreeViewTab;

        /// <summary>
        /// Clones are taken here so later edits to the live objects leave the snapshot unchanged.
        /// </summary>
        public CpsMemento(ComCodeplug Cp, List<FrequencyFile> prmLf, Form1 form1)
        {
            cmCp = (ComCodeplug)Cp.Clone();

            listFr = new List<FrequencyFile>();
            for (int i = 0; i < prmLf.Count; i++)
            {
                listFr.Add((FrequencyFile)prmLf[i].Clone());
            }
            
            cpTreeSettings.RecordExpansionSettings(form1.GetCpTree());
            ffTreeSettings.RecordExpansionSettings(form1.GetFfTree());

            selectedTreeViewTab = form1.GetTabIndex();
        }

        /// <summary>
        /// Hands the stored copies themselves to the form, not fresh clones. The trees and panel
        /// stay hidden, and the expand-handler flag stays set, until the replay finishes.
        /// </summary>
        public void UndoRedo(Form1 frm1)
        {
            frm1.SuspendLayout();
            frm1.SuspendCodePlugExpandHandler = true;
            frm1.SetCodePlug(cmCp);
            frm1.SetFreqFile(listFr);
            frm1.Rebuild();
            frm1.GetCpTree().Visible = false;
            frm1.GetFfTree().Visible = false;
            frm1.GetPnlDisplay().Visible = false;
            cpTreeSettings.PlaybackExpansions(frm1.GetCpTree());
            ffTreeSettings.PlaybackExpansions(frm1.GetFfTree());
            frm1.SuspendCodePlugExpandHandler = false;
            frm1.GetCpTree().Visible = true;
            frm1.GetFfTree().Visible = true;
            frm1.GetPnlDisplay().Visible = true;
            frm1.SetTabIndex(selectedTreeViewTab);
            frm1.ResumeLayout();
        }

        public ComCodeplug CmCp { get { return cmCp; } }

        public List<FrequencyFile> ListFrequency { get { return listFr; } }
    }
}
