using System;
using System.Collections.Generic;

namespace Neptune_Option_Board_CPS
{
    /// <summary>
    /// Keeps the undo and redo stacks of the main window. An entry is { model snapshot, cloned
    /// root TreeNode, selected node name }; the model is a copy of the codeplug or the frequency
    /// file taken before an edit, so restoring it gives back the earlier state.
    /// </summary>
    public class UndoEngine
    {
        private Stack<object[]> undoStack = new Stack<object[]>();
        private Stack<object[]> redoStack = new Stack<object[]>();

        private bool pauseEngine;
        private bool overrideRedoClear;

        /// <summary>
        /// Set when an edit of the codeplug or the frequency file is recorded; the save prompts
        /// read them, and the save and close paths clear them.
        /// </summary>
        public bool bAnyChangeCpMade;
        public bool bAnyChangeFrMade;

        public event UndoItemAddedHandler UndoItemAdded;
        public event UndoItemRemovedHandler UndoItemRemoved;

        /// <summary>
        /// While true, the callers record no undo entries (controls are being filled).
        /// </summary>
        public bool PauseEngine
        {
            get { return this.pauseEngine; }
            set { this.pauseEngine = value; }
        }

        /// <summary>
        /// While true, a new undo entry leaves the redo stack as it is (a redo is under way).
        /// </summary>
        public bool OverrideRedoClear
        {
            get { return this.overrideRedoClear; }
            set { this.overrideRedoClear = value; }
        }

        public void AddUndoEvent(object model, object treeRoot, object selectedNodeName)
        {
            undoStack.Push(new object[] { Snapshot(model), treeRoot, selectedNodeName });
            if (!overrideRedoClear)
            {
                redoStack.Clear();
            }
            if (model is Codeplug)
            {
                bAnyChangeCpMade = true;
            }
            else if (model is FrequencyFile)
            {
                bAnyChangeFrMade = true;
            }
            if (UndoItemAdded != null)
            {
                UndoItemAdded();
            }
        }

        public void AddRedoEvent(object model, object treeRoot, object selectedNodeName)
        {
            redoStack.Push(new object[] { Snapshot(model), treeRoot, selectedNodeName });
            if (UndoItemAdded != null)
            {
                UndoItemAdded();
            }
        }

        /// <summary>
        /// Takes the latest undo entry; all three slots are null when there is none.
        /// </summary>
        public object[] GetUndoEvent()
        {
            return Pop(undoStack);
        }

        public object[] GetRedoEvent()
        {
            return Pop(redoStack);
        }

        public int UndoItemCount()
        {
            return undoStack.Count;
        }

        public int RedoItemCount()
        {
            return redoStack.Count;
        }

        private object[] Pop(Stack<object[]> stack)
        {
            if (stack.Count == 0)
            {
                return new object[3];
            }
            object[] entry = stack.Pop();
            if (UndoItemRemoved != null)
            {
                UndoItemRemoved();
            }
            return entry;
        }

        private static object Snapshot(object model)
        {
            ICloneable cloneable = model as ICloneable;
            return (cloneable != null) ? cloneable.Clone() : model;
        }
    }
}
