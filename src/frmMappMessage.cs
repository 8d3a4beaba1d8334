/*
 * Shows a confirmation prompt and lets the caller read the answer from public fields after the
 * form hides itself. The constructor stores whether several items are being confirmed and replaces
 * the label text when a message is given. Load then shows or hides the to-all buttons and fits the
 * form's height. Each button records its choice in eButton and the checkbox state in
 * iMsgDontShowAgain, then hides the form instead of closing it, so the instance and both fields
 * stay readable.
 */
namespace NumberGenerator
{
    using static NumberGenerator.NumberGen;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public partial class frmMappMessage : Form
    {
        private Button btnNo;
        private Button btnYes;
        private Panel panel2;
        private CheckBox chkMappDisabled;
        private PictureBox pictureBox1;
        private Panel panel3;
        private Panel panel5;
        private Panel panel4;
        private Panel panel8;
        private Panel panel7;
        private Panel panel6;
        private Label label2;
        private IContainer components = null;
        /// <summary>
        /// Stays Not_specified until Load runs; after Load it reads Unknown unless a button is
        /// clicked.
        /// </summary>
        public CustomMessageBoxButton eButton = CustomMessageBoxButton.Not_specified;
        /// <summary>
        /// 1 when the checkbox was checked at the moment a button was clicked, otherwise 0.
        /// </summary>
        public int iMsgDontShowAgain = 0;
        private bool isMultiple = false;
        private Panel panel9;
        private Button btnYes2All;
        private Button btnNot2All;

        /// <summary>
        /// risMultiple decides whether the Yes to all and No to all buttons appear.
        /// </summary>
        public frmMappMessage(bool risMultiple, string sMessage)
        {
            this.isMultiple = risMultiple;
            this.InitializeComponent();
            // An empty message keeps the label text that came from the form's resources.
            if ((sMessage != string.Empty) && (sMessage != ""))
            {
                this.label2.Text = sMessage;
            }
        }

        /// <summary>
        /// All four button handlers follow the same steps and differ only in the value written to
        /// eButton.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            this.eButton = CustomMessageBoxButton.Yes;
            if (this.chkMappDisabled.CheckState == CheckState.Checked)
            {
                this.iMsgDontShowAgain = 1;
            }
            else
            {
                this.iMsgDontShowAgain = 0;
            }
            base.Hide();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.eButton = CustomMessageBoxButton.No;
            if (this.chkMappDisabled.CheckState == CheckState.Checked)
            {
                this.iMsgDontShowAgain = 1;
            }
            else
            {
                this.iMsgDontShowAgain = 0;
            }
            base.Hide();
        }

        private void frmMappMessage_Load(object sender, EventArgs e)
        {
            this.eButton = CustomMessageBoxButton.Unknown;
            // The checkbox is shown in both layouts; only the to-all buttons depend on isMultiple.
            if (this.isMultiple)
            {
                this.chkMappDisabled.Visible = true;
                this.btnNot2All.Visible = true;
                this.btnYes2All.Visible = true;
            }
            else
            {
                // Yes and No are moved to fixed positions when the to-all buttons are hidden.
                this.btnYes.Location = new Point(0x113, 6);
                this.btnNo.Location = new Point(0x164, 6);
                this.btnNot2All.Visible = false;
                this.btnYes2All.Visible = false;
                this.chkMappDisabled.Visible = true;
            }
            // Sizes the form to its content panel plus 40 pixels.
            base.Height = this.panel3.Height + 40;
        }

        private void btnNot2All_Click(object sender, EventArgs e)
        {
            this.eButton = CustomMessageBoxButton.NoToAll;
            if (this.chkMappDisabled.CheckState == CheckState.Checked)
            {
                this.iMsgDontShowAgain = 1;
            }
            else
            {
                this.iMsgDontShowAgain = 0;
            }
            base.Hide();
        }

        private void btnYes2All_Click(object sender, EventArgs e)
        {
            this.eButton = CustomMessageBoxButton.YesToAll;
            if (this.chkMappDisabled.CheckState == CheckState.Checked)
            {
                this.iMsgDontShowAgain = 1;
            }
            else
            {
                this.iMsgDontShowAgain = 0;
            }
            base.Hide();
        }
    }
}
