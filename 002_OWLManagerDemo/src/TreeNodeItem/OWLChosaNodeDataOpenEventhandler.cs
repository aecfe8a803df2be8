using System;
using System.Windows.Forms;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// OWL Chosa Node Data OpenEvent Hanlder
    /// </summary>
    [Serializable()]
    public delegate void OWLChosaNodeDataOpenEventhandler(object sender, OWLChosaNodeDataOpenEventArgs e);
}
