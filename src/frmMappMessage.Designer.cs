namespace NumberGenerator
{
    using static NumberGenerator.NumberGen;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public partial class frmMappMessage : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMappMessage));
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.panel2 = new Panel();
            this.chkMappDisabled = new CheckBox();
            this.pictureBox1 = new PictureBox();
            this.panel3 = new Panel();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.btnYes2All = new Button();
            this.btnNot2All = new Button();
            this.panel7 = new Panel();
            this.panel6 = new Panel();
            this.label2 = new Label();
            this.panel5 = new Panel();
            this.panel4 = new Panel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel3.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            base.SuspendLayout();
            this.btnNo.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            resources.ApplyResources(this.chkMappDisabled, "chkMappDisabled");
            this.chkMappDisabled.Name = "chkMappDisabled";
            this.chkMappDisabled.UseVisualStyleBackColor = true;
            this.pictureBox1.Image = Properties.Resources.Export_Wizard_1_copy;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panel8);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Name = "panel3";
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Name = "panel8";
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.btnYes2All);
            this.panel9.Controls.Add(this.btnNot2All);
            this.panel9.Controls.Add(this.btnNo);
            this.panel9.Controls.Add(this.btnYes);
            this.panel9.Name = "panel9";
            this.btnYes2All.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnYes2All, "btnYes2All");
            this.btnYes2All.Name = "btnYes2All";
            this.btnYes2All.UseVisualStyleBackColor = true;
            this.btnYes2All.Click += new EventHandler(this.btnYes2All_Click);
            this.btnNot2All.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnNot2All, "btnNot2All");
            this.btnNot2All.Name = "btnNot2All";
            this.btnNot2All.UseVisualStyleBackColor = true;
            this.btnNot2All.Click += new EventHandler(this.btnNot2All_Click);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.chkMappDisabled);
            this.panel7.Name = "panel7";
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.label2);
            this.panel6.Name = "panel6";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Name = "panel4";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel3);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmMappMessage";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmMappMessage_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel4.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
