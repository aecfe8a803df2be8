/*
 * Two event-argument types that each carry one tree node: an OWLNode for a double click and an
 * OWLChildNode for a create request.
 */
using System;
using System.Windows.Forms;




namespace OWLManager.OWLControl
{
    public class OWLChosaDataTreeViewDoubleClickEventArgs : EventArgs
    {
        /// <summary>
        /// Null until the raiser assigns CallerNode; the setter accepts any value without checks.
        /// </summary>
        private OWLManager.TreeNodeItem.OWLNode callerNode;

        public OWLManager.TreeNodeItem.OWLNode CallerNode
        {
            get { return callerNode; }
            set { callerNode = value; }
        }
    }

    public class OWLChosaDataCreateEventArgs : EventArgs
    {
        private OWLManager.TreeNodeItem.OWLChildNode callerNode;

        public OWLManager.TreeNodeItem.OWLChildNode CallerNode
        {
            get { return callerNode; }
            set { callerNode = value; }
        }
    }
}
