using System;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// Node Graph Property Change event hanlder
    /// </summary>
    [Serializable()]
    public delegate void OWLNodePropertyChangeEventHandler(object sender, OWLNodePropertyChangeEventArgs e);
}
