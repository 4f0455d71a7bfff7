/*
 * A form with no code beyond building its controls in InitializeComponent.
 */
using System.Windows.Forms;

namespace torveZa
{
    public partial class frmRemoteUploadErrors : Form
    {
        public frmRemoteUploadErrors()
        {
            InitializeComponent();
        }
    }
}
