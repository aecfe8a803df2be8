using System.Windows.Forms;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {

    }
}
