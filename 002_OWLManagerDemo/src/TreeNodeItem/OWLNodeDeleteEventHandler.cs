/*
 * Defines the callback signature for node-delete events: a sender plus OWLNodeDeleteEventArgs.
 */
using System;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// Marked serializable so delegate instances can take part in binary serialization.
    /// </summary>
    [Serializable()]
    public delegate void OWLNodeDeleteEventHandler(object sender, OWLNodeDeleteEventArgs e);
}
