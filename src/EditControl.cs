/*
 * Wraps a text box with an optional caption label and OK, Cancel and three-dots buttons, and
 * treats the text as a value that is either committed or reverted. The text present when the box
 * gains focus is kept as a backup. Return or OK commits by copying the text into the backup and
 * raising AfterChange, while Escape or Cancel puts the backup back. Both paths run through
 * OnKeyUpTxtMain and do nothing while EditLocked is set. ResizeControl lays out label, text box
 * and buttons whenever the size, the caption or the dots button's visibility changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtControl
{
    public partial class EditControl : UserControl
    {
        #region Ctor

        public EditControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Last committed or focus-time text, which Escape and Cancel restore; it is refreshed on
        /// entering the text box and on each commit.
        /// </summary>
        private String m_sTextBackup = String.Empty;
        /// <summary>
        /// True only while a button click handler runs, so that moving focus back into the text box
        /// from inside that handler does not refresh m_sTextBackup through txtMain_Enter.
        /// </summary>
        private Boolean m_bIsButtonClick = false;
        private Boolean m_bEditLocked = false;
        private Boolean m_bNumericValueOnly = false;
        #endregion

        #region Public

        public String Label
        {
            get { return this.lblMain.Text; }
            set
            {
                // An empty caption hides the label and zeroes its width, because ResizeControl
                // subtracts lblMain.Width from the text box width in both branches and would
                // otherwise still leave room for it.
                if (String.IsNullOrEmpty(value))
                {
                    this.lblMain.Visible = false;
                    this.lblMain.Width = 0;
                }
                else
                    this.lblMain.Visible = true;

                this.lblMain.Text = value;
                this.ResizeControl();
            }
        }

        /// <summary>
        /// Reads and writes the inner text box rather than the control's own text; setting it
        /// leaves m_sTextBackup alone, so a later Cancel restores the earlier backup.
        /// </summary>
        public override String Text
        {
            get { return this.txtMain.Text; }
            set { this.txtMain.Text = value; }
        }

        /// <summary>Gets or sets the button&apos;s visibility of the EditControl</summary>
        public Boolean Button3DotsVisible
        {
            get { return this.btDot.Visible; }
            set
            {
                this.btDot.Visible = value;
                this.ResizeControl();
            }
        }

        /// <summary>
        /// Switches all three buttons together; the getter reports only the OK button.
        /// </summary>
        private Boolean ButtonEnabled
        {
            get { return this.btOK.Enabled; }
            set
            {
                this.btOK.Enabled = value;
                this.btCancel.Enabled = value;
                this.btDot.Enabled = value;
            }
        }

        /// <summary>Gets or sets the edit field's lock status.</summary>
        public Boolean EditLocked
        {
            get { return this.m_bEditLocked; }
            // Locking disables the buttons, makes the text box read-only and greys its text;
            // OnKeyUpTxtMain also checks m_bEditLocked, so Return and Escape are ignored while
            // locked.
            set
            {
                this.m_bEditLocked = value;
                this.ButtonEnabled = !value;
                this.txtMain.ReadOnly = value;
                this.txtMain.ForeColor = (value) ? Color.DarkGray : SystemColors.WindowText;
            }
        }

        public Boolean NumericValueOnly
        {
            get { return m_bNumericValueOnly; }
            set { m_bNumericValueOnly = value; }
        }
        

        #endregion

        #region Events

        /// <summary>After the OK-button has been clicked or by hitting the ENTER key</summary>
        public delegate void AfterChangeEventHandler();

        /// <summary>After all 3 dots button has been clicked</summary>
        public delegate void Button3DotsClickEventHandler();

        /// <summary>Occurs after the OK-button has been clicked or by hitting the enter key</summary>
        public event AfterChangeEventHandler AfterChange;

        /// <summary>Occurs after the button has been clicked</summary>
        public event Button3DotsClickEventHandler Button3DotsClick;

        /// <summary>Called after the 'OK'-button has been clicked</summary>
        protected void OnAfterChange()
        {
            if (AfterChange != null)
                AfterChange.Invoke();
        }

        /// <summary>Called after the 'Button3Dots'-button has been clicked</summary>
        protected void OnButton3DotsClick()
        {
            if (Button3DotsClick != null)
                Button3DotsClick.Invoke();
        }

        private void EditControl_Resize(Object sender, EventArgs e)
        {
            this.ResizeControl();
        }

        /// <summary>
        /// Forces the control to the text box's height, centres the label vertically, right-aligns
        /// the buttons in the order dots, Cancel, OK, and gives the text box the width left over,
        /// taking every button as wide as btOK. Example: Width 300, a label 60 wide and buttons 25
        /// wide with dots visible give btDot.Left 275, btCancel.Left 250, btOK.Left 225 and a text
        /// box 300 - (60 + 75) = 165 wide.
        /// </summary>
        private void ResizeControl()
        {
            this.Height = this.txtMain.Height;

            if (this.lblMain.Visible)
            {
                // A label taller than the control is pinned to the top; height 20 and a label 13
                // high give Top 7 / 2 = 3.
                Int32 lTemp = (this.Height < this.lblMain.Height) ? 0 : this.Height - this.lblMain.Height;
                this.lblMain.Top = lTemp / 2;
                this.txtMain.Left = this.lblMain.Width;
            }
            else
                this.txtMain.Left = 0;

            this.txtMain.Height = this.Height;

            if (this.btDot.Visible)
            {
                this.btDot.Left = this.Width - this.btDot.Width;
                this.btCancel.Left = this.btDot.Left - this.btCancel.Width;
                this.btOK.Left = this.btCancel.Left - this.btOK.Width;
                this.txtMain.Width = this.Width - (this.lblMain.Width + (3 * this.btOK.Width));
            }
            else
            {
                this.btCancel.Left = this.Width - this.btCancel.Width;
                this.btOK.Left = this.btCancel.Left - this.btOK.Width;
                Int32 lTemp = this.Width - (this.lblMain.Width + (2 * this.btOK.Width));
                // A negative remainder is clamped to zero.
                this.txtMain.Width = (lTemp < 0) ? 0 : lTemp;
            }

            // Buttons are bottom-aligned, or placed at the top when taller than the control.
            Int32 lTempHeight = (this.Height < this.btOK.Height) ? 0 : this.Height - this.btOK.Height;
            this.btOK.Top = lTempHeight;
            this.btCancel.Top = this.btOK.Top;
            this.btDot.Top = this.btOK.Top;
        }

        private void btOK_Click(Object sender, EventArgs e)
        {
            // The flag brackets the call so that the Focus call at the end of OnKeyUpTxtMain does
            // not take a new backup.
            this.m_bIsButtonClick = true;
            this.OnKeyUpTxtMain(Keys.Return);
            this.m_bIsButtonClick = false;
        }

        private void btCancel_Click(Object sender, EventArgs e)
        {
            this.m_bIsButtonClick = true;
            this.OnKeyUpTxtMain(Keys.Escape);
            this.m_bIsButtonClick = false;
        }

        private void btDot_Click(Object sender, EventArgs e)
        {
            this.m_bIsButtonClick = true;
            this.OnButton3DotsClick();
            this.m_bIsButtonClick = false;
        }

        /// <summary>
        /// Runs on key release; every key reaches OnKeyUpTxtMain, but only Return and Escape act.
        /// </summary>
        private void txtMain_KeyUp(Object sender, KeyEventArgs e)
        {
            this.OnKeyUpTxtMain(e.KeyCode);
        }

        private void OnKeyUpTxtMain(Keys KeyVal)
        {
            if (!this.m_bEditLocked)
            {
                // The backup is updated before AfterChange is raised, so a later Cancel reverts to
                // this committed text; the buttons stay disabled while the subscribers run.
                if (KeyVal == Keys.Return)
                {
                    this.ButtonEnabled = false;
                    this.m_sTextBackup = this.txtMain.Text;
                    this.OnAfterChange();
                    this.ButtonEnabled = true;
                    this.txtMain.Focus();
                }
                else if (KeyVal == Keys.Escape)
                {
                    this.txtMain.Text = this.m_sTextBackup;
                    // Puts the caret after the restored text.
                    this.txtMain.Select(this.m_sTextBackup.Length, 0);
                    this.txtMain.Focus();
                }
            }
        }

        private void txtMain_Enter(Object sender, EventArgs e)
        {
            // Skipped during button handlers so the backup keeps the value from before the click.
            if (!this.m_bIsButtonClick) this.m_sTextBackup = this.txtMain.Text;
        }

        private void txtMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows every typed character that is neither a digit nor a control character such
            // as Backspace.
            if (this.m_bNumericValueOnly)
                e.Handled = (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar));
        }

        #endregion
    }
}
