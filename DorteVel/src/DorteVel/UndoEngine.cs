/*
 * Keeps up to three snapshots each for undo and redo, newest first, as three-element arrays: a
 * clone of the edited object plus two tree-node references from the caller. The Add methods clone
 * through ICloneable, trim the oldest entry past three and raise UndoItemAdded. The Get methods
 * pop the newest entry and raise UndoItemRemoved. AddUndoEvent also sets a change flag chosen by
 * the object's type name.
 */
using System;
using System.Collections.Generic;

namespace DorteVel
{
    public delegate void UndoItemAddedHandler();
    public delegate void UndoItemRemovedHandler();

    public class UndoEngine
    {
        public bool PauseEngine = false;
        private List<object[]> undoList = new List<object[]>();
        private List<object[]> redoList = new List<object[]>();

        public event UndoItemAddedHandler UndoItemAdded;
        public event UndoItemRemovedHandler UndoItemRemoved;

        private string objCpName = "CodeplugArea";
        private string objFrName = "FrequencyFile";
        public bool bAnyChangeCpMade = false;
        public bool bAnyChangeFrMade = false;

        public bool OverrideRedoClear = true;

        /// <summary>
        /// obj must implement ICloneable or the cast below throws. Its ToString is split on dots: a
        /// name like DorteVel.CodeplugArea.MCodeplug has CodeplugArea in slot 1 and sets
        /// bAnyChangeCpMade, otherwise slot 2 is tested against FrequencyFile. A name with fewer
        /// than three parts that misses the first test throws.
        /// </summary>
        public void AddUndoEvent(object obj, object treeNode, object selTreeNode)
        {
            string[] objAddr = obj.ToString().Split(new string[] { "." }, StringSplitOptions.None);
            if (objAddr[1].Equals(objCpName))
            {
                bAnyChangeCpMade = true;
            }
            else if (objAddr[2].Equals(objFrName))
            {
                bAnyChangeFrMade = true;
            }

            object[] objList = new object[3];
            objList[0] = ((ICloneable)obj).Clone();
            objList[1] = treeNode;
            objList[2] = selTreeNode;
            // The newest entry goes to index 0, and once a fourth arrives the oldest at the end is
            // dropped.
            undoList.Insert(0, objList);

            if (undoList.Count > 3)
            {
                undoList.RemoveAt(undoList.Count - 1);
            }

            // OverrideRedoClear starts true, so by default new undo entries leave the redo list
            // intact.
            if (!OverrideRedoClear)
                redoList.Clear();

            if (UndoItemAdded != null)
                UndoItemAdded();
        }

        /// <summary>
        /// Returns and removes the newest entry, or a fresh array of three nulls when the list is
        /// empty; UndoItemRemoved fires in both cases.
        /// </summary>
        public object[] GetUndoEvent()
        {
            object[] obj = new object[3];

            Console.WriteLine("undoList.Count : " + undoList.Count);

            if (undoList.Count > 0)
            {
                obj = (object[])undoList[0];

                    Console.WriteLine("obj[0].ToString() : " + obj[0].ToString());
               
                    Console.WriteLine("obj[1].ToString() : " + obj[1].ToString());
               
                    Console.WriteLine("obj[2].ToString() : " + obj[2].ToString());
               

                undoList.RemoveAt(0);
            }

            if (UndoItemRemoved != null)
                UndoItemRemoved();

            return obj;
        }

        /// <summary>
        /// Mirrors AddUndoEvent for the redo list without touching the change flags, and signals
        /// through the same UndoItemAdded event.
        /// </summary>
        public void AddRedoEvent(object obj, object treeNode, object selTreeNode)
        {
            object[] objList = new object[3];
            objList[0] = ((ICloneable)obj).Clone();
            objList[1] = treeNode;
            objList[2] = selTreeNode;
            redoList.Insert(0, objList);

            if (redoList.Count > 3)
            {
                redoList.RemoveAt(redoList.Count - 1);
            }

            if (UndoItemAdded != null)
                UndoItemAdded();
        }

        /// <summary>
        /// Pops the newest redo entry; an empty list yields three nulls.
        /// </summary>
        public object[] GetRedoEvent()
        {
            object[] obj = new object[3];

            if (redoList.Count > 0)
            {
                obj = (object[])redoList[0];
                redoList.RemoveAt(0);
            }

            if (UndoItemRemoved != null)
                UndoItemRemoved();

            return obj;
        }

        public int UndoItemCount()
        {
            return undoList.Count;
        }

        public int RedoItemCount()
        {
            return redoList.Count;
        }
    }
}
