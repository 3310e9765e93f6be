namespace ExtControl
{
    partial class TextBoxFileControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxFileControl));
            this.OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.btDot = new System.Windows.Forms.Button();
            this.txtMain = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btDot
            // 
            resources.ApplyResources(this.btDot, "btDot");
            this.btDot.Name = "btDot";
            this.btDot.Click += new System.EventHandler(this.btDot_Click);
            // 
            // txtMain
            // 
            resources.ApplyResources(this.txtMain, "txtMain");
            this.txtMain.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtMain.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtMain.Name = "txtMain";
            this.txtMain.TextChanged += new System.EventHandler(this.txtMain_TextChanged);
            // 
            // TextBoxFileControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMain);
            this.Controls.Add(this.btDot);
            this.Name = "TextBoxFileControl";
            this.EnabledChanged += new System.EventHandler(this.TextBoxFileControl_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.OpenFileDialog OpenFileDlg;
        internal System.Windows.Forms.SaveFileDialog SaveFileDlg;
        private System.Windows.Forms.Button btDot;
        private System.Windows.Forms.TextBox txtMain;
    }
}
