namespace ExtControl
{
    partial class GradientTitle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradientTitle));
            this.pictExpanded = new System.Windows.Forms.PictureBox();
            this.pnlCaption = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.lblShadow = new System.Windows.Forms.Label();
            this.pictCollapse = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictExpanded)).BeginInit();
            this.pnlCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictCollapse)).BeginInit();
            this.SuspendLayout();
            // 
            // pictExpanded
            // 
            resources.ApplyResources(this.pictExpanded, "pictExpanded");
            this.pictExpanded.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pictExpanded.Image = global::ExtControl.Properties.Resources.Collapsedico;
            this.pictExpanded.Name = "pictExpanded";
            this.pictExpanded.TabStop = false;
            this.pictExpanded.Click += new System.EventHandler(this.pictExpanded_Click);
            // 
            // pnlCaption
            // 
            resources.ApplyResources(this.pnlCaption, "pnlCaption");
            this.pnlCaption.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlCaption.Controls.Add(this.lblText);
            this.pnlCaption.Controls.Add(this.lblShadow);
            this.pnlCaption.Controls.Add(this.pictCollapse);
            this.pnlCaption.Controls.Add(this.pictExpanded);
            this.pnlCaption.MinimumSize = new System.Drawing.Size(30, 28);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCaption_Paint);
            this.pnlCaption.Resize += new System.EventHandler(this.pnlCaption_Resize);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.ForeColor = System.Drawing.Color.White;
            this.lblText.Name = "lblText";
            // 
            // lblShadow
            // 
            resources.ApplyResources(this.lblShadow, "lblShadow");
            this.lblShadow.BackColor = System.Drawing.Color.Transparent;
            this.lblShadow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblShadow.Name = "lblShadow";
            // 
            // pictCollapse
            // 
            resources.ApplyResources(this.pictCollapse, "pictCollapse");
            this.pictCollapse.Image = global::ExtControl.Properties.Resources.Expanded;
            this.pictCollapse.Name = "pictCollapse";
            this.pictCollapse.TabStop = false;
            this.pictCollapse.Click += new System.EventHandler(this.pictCollapse_Click);
            // 
            // GradientTitle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCaption);
            this.Name = "GradientTitle";
            ((System.ComponentModel.ISupportInitialize)(this.pictExpanded)).EndInit();
            this.pnlCaption.ResumeLayout(false);
            this.pnlCaption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictCollapse)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictExpanded;
        private System.Windows.Forms.Panel pnlCaption;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblShadow;
        private System.Windows.Forms.PictureBox pictCollapse;
    }
}
