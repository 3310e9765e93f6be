/*
 * Pairs a text box that autocompletes from the file system with a three-dots button that opens a
 * save-file, folder or open-file dialog. SaveFile takes precedence over SelectFolderOnly, and an
 * open-file dialog is the fallback. The file dialogs start from the typed path; on OK the chosen
 * path replaces the text and AfterButtonClick is raised. Text changes in the inner box are
 * forwarded through this class's own TextChanged event.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ExtControl
{
    public partial class TextBoxFileControl : UserControl
    {
        public TextBoxFileControl()
        {
            InitializeComponent();
        }
               
        public delegate void AfterButtonClickEventHandler(object sender, EventArgs e);
        public delegate void EventHandler(object sender, EventArgs e);

        public event AfterButtonClickEventHandler AfterButtonClick;
        /// <summary>
        /// Declared here, so it hides the inherited TextChanged of the same name and uses the
        /// EventHandler delegate nested in this class; txtMain_TextChanged raises it with the inner
        /// text box as sender.
        /// </summary>
        public event EventHandler TextChanged;

        protected void OnAfterButtonClick()
        {
            if (AfterButtonClick != null)
            {
                // Raised only after a dialog closes with OK and its path has been written to the
                // text box.
                AfterButtonClick(this, new EventArgs());
            }
        }
        /// <summary>
        /// Null and empty strings leave the text unchanged. A value with a dot is stored as-is when
        /// SaveFile is set. Any other value must pass GetFullPath, which throws on a malformed path.
        /// </summary>
        public string FilePath
        {
            get { return this.txtMain.Text; }
            set 
            {
                // The stored text is the value as given; GetFullPath's result is only tested for
                // emptiness.
                if (value != null && value.Contains("."))
                {
                    if (SaveFile)
                    {
                        this.txtMain.Text = value;
                    }
                    else
                    {
                        if ((!string.IsNullOrEmpty(System.IO.Path.GetFullPath(value))))
                        {
                            this.txtMain.Text = value;
                        }
                    }
                }
                else if ((!string.IsNullOrEmpty(value)) && (!string.IsNullOrEmpty(System.IO.Path.GetFullPath(value))))
                {
                    this.txtMain.Text = value;
                }
            }
        }
        /// <summary>
        /// Consulted only when SaveFile is false.
        /// </summary>
        public bool SelectFolderOnly { get; set; }
        public bool SaveFile { get; set; }
        /// <summary>
        /// Filter and DefaultExt are copied into a dialog only when non-empty, so otherwise the
        /// reused dialog keeps its earlier setting.
        /// </summary>
        public string Filter { get; set; }
        public string DefaultExt {get;set;}
        /// <summary>
        /// Reads and writes the save dialog's FileName directly; a click with a non-directory path
        /// in the text box overwrites it with that text.
        /// </summary>
        public string SuggestedSaveFilename
        {
            get { return SaveFileDlg.FileName; }
            set { SaveFileDlg.FileName = value; }
        }

        private void btDot_Click(object sender, EventArgs e)
        {
            if(SaveFile)
            {
                if(!string.IsNullOrEmpty(Filter))
                {
                    this.SaveFileDlg.Filter = Filter;
                }
                if (!string.IsNullOrEmpty(DefaultExt))
                {
                    this.SaveFileDlg.DefaultExt = DefaultExt;
                }

                // An existing directory becomes the start folder; any other text is split, so
                // C:\data\out.csv starts in C:\data with the file name set to the whole text.
                if (!string.IsNullOrEmpty(txtMain.Text))
                {
                    if (System.IO.Directory.Exists(txtMain.Text))
                    {
                        this.SaveFileDlg.InitialDirectory = txtMain.Text;
                    }
                    else
                    {
                        this.SaveFileDlg.InitialDirectory = System.IO.Path.GetDirectoryName(txtMain.Text);
                        SaveFileDlg.FileName = txtMain.Text;
                    }

                    
                }
                else
                {
                    this.SaveFileDlg.InitialDirectory =txtMain.Text;
                }


                DialogResult Ok = this.SaveFileDlg.ShowDialog(this);
                if (Ok == DialogResult.OK)
                {
                    txtMain.Text = this.SaveFileDlg.FileName;
                    OnAfterButtonClick();
                }
            }
            else
            {
                if(SelectFolderOnly)
                {
                    // A new folder dialog on each click, disposed after use; it does not start
                    // from the typed path.
                    FolderBrowserDialog fbr = new FolderBrowserDialog();
                    DialogResult res = fbr.ShowDialog(this);

                    if(res==System.Windows.Forms.DialogResult.OK)
                    {
                        txtMain.Text=fbr.SelectedPath;
                        OnAfterButtonClick();
                    }
                    fbr.Dispose();
                }
                else
                {
                    if(!string.IsNullOrEmpty(Filter))
                    {
                        this.OpenFileDlg.Filter = Filter;
                    }
                    if (!string.IsNullOrEmpty(DefaultExt))
                    {
                        this.OpenFileDlg.DefaultExt = DefaultExt;
                    }
                    // Same start-folder rule as the save branch.
                    if (!string.IsNullOrEmpty(txtMain.Text))
                    {
                        if (System.IO.Directory.Exists(txtMain.Text))
                        {
                            this.OpenFileDlg.InitialDirectory = txtMain.Text;
                        }
                        else
                        {
                            this.OpenFileDlg.InitialDirectory = System.IO.Path.GetDirectoryName(txtMain.Text);
                            OpenFileDlg.FileName = txtMain.Text;
                        }

                      
                    }
                    else
                    {
                        this.OpenFileDlg.InitialDirectory = txtMain.Text;
                    }
                    // Unlike the save dialog, this one is shown without an owner.
                    DialogResult Ok = this.OpenFileDlg.ShowDialog();
                    if (Ok == DialogResult.OK)
                    {
                        txtMain.Text = this.OpenFileDlg.FileName;
                        OnAfterButtonClick();
                    }
                }
            }
        }

        private void TextBoxFileControl_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the button's Enabled in step with the control's.
            this.btDot.Enabled = this.Enabled;
        }

        private void txtMain_TextChanged(object sender, EventArgs e)
        {
            if(TextChanged!=null)
            {
                TextChanged(sender, e);
            }
        }
    }
}
