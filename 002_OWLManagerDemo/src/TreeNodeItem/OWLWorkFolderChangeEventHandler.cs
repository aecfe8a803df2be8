using System;
using System.Windows.Forms;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// Work Folder Change Event Handler
    /// </summary>
    [Serializable()]
    public delegate void OWLWorkFolderChangeEventHandler(object sender,OWLWorkFolderChangeEventArgs e);
}
