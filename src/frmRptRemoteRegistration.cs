/*
 * Shows its controls as built by InitializeComponent and adds no handlers.
 */
using System.Windows.Forms;

namespace torveZa
{
    public partial class frmRptRemoteRegistration : Form
    {
        public frmRptRemoteRegistration()
        {
            InitializeComponent();
        }
    }
}
