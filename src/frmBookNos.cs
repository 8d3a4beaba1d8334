using System;
using System.Windows.Forms;

namespace NumberGenerator
{
    /// <summary>
    /// Book Numbers. frmGenerateNumber hides the button that opens this form and removes its tab
    /// at Load, so the form holds nothing.
    /// </summary>
    public partial class frmBookNos : Form
    {
        public frmBookNos()
        {
            InitializeComponent();
        }
    }
}
