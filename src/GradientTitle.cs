/*
 * Draws a caption bar: pnlCaption is filled with a horizontal gradient from ColorGradientLeft to
 * ColorGradientRight, and the caption text appears twice, as a white label over a ControlText
 * shadow label offset by ShadowEffectWidth. Two picture boxes form a toggle for the expanded
 * state; at most one is visible, and neither unless DisplayResizeButton is set. Clicking the
 * visible one flips m_bExpanded and raises AfterResize with the new state. ResizeCtrl repositions
 * the labels when the panel resizes or a layout property changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ExtControl
{
    public partial class GradientTitle : UserControl
    {
        /// <summary>Resize</summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="_e">EventArgs</param>
        /// <param name="_bExpanded">true to expand the control, false otherwise</param>
        public delegate void AfterResizeEvent(Object sender, EventArgs _e, bool _bExpanded);

        /// <summary>Occurs after the control is resized.</summary>
        public event AfterResizeEvent AfterResize;

        public GradientTitle()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // Init
            this.pictCollapse.Visible = this.m_bDisplayResizeButton && !this.m_bExpanded;
            // Field initializers have already run, so with the resize button off by default both
            // icons start hidden.
            this.pictExpanded.Visible = this.m_bDisplayResizeButton && this.m_bExpanded;
            // Making lblShadow the parent puts lblText's coordinates relative to the shadow label,
            // which ResizeCtrl relies on.
            this.lblText.Parent = this.lblShadow;
        }

        #region Member variables

        private bool m_bDisplayResizeButton;
        private bool m_bExpanded = true;
        private int m_lBorderWidth = 2;
        private int m_lTextMarginLeft = 2;
        /// <summary>
        /// Offset in pixels between the text and its shadow, applied by ResizeCtrl.
        /// </summary>
        private int m_lShadowEffectWidth = 2;
        private Color m_colorGradientLeft = SystemColors.ActiveCaption;
        private Color m_colorGradientRight = SystemColors.InactiveCaption;

        #endregion

        #region Public

        [Category("Appearance"), Description("To display the resize button in the control")]
        public bool DisplayResizeButton
        {
            get { return this.m_bDisplayResizeButton; }
            set
            {
                // Shows the icon for the current state, or hides both when turned off.
                this.m_bDisplayResizeButton = value;
                this.pictCollapse.Visible = this.m_bDisplayResizeButton && !this.m_bExpanded;
                this.pictExpanded.Visible = this.m_bDisplayResizeButton && this.m_bExpanded;
            }
        }

        [Category("Appearance"), Description("")]
        public bool IsExpanded
        {
            get { return this.m_bExpanded; }
            // Shows the icon of the new state. AfterResize is raised only by the icon clicks.
            set
            {
                this.m_bExpanded = value;
                this.pictCollapse.Visible = this.m_bDisplayResizeButton && !this.m_bExpanded;
                this.pictExpanded.Visible = this.m_bDisplayResizeButton && this.m_bExpanded;
            }
        }

        [Category("Layout"), Description("The width for the border")]
        public int BorderWidth
        {
            get { return this.m_lBorderWidth; }
            set 
            { 
                this.m_lBorderWidth = value;
                this.ResizeCtrl();
            } 
        }

        [Category("Layout"), Description("The margin to the left of the text")]
        public int TextMarginLeft
        {
            get { return this.m_lTextMarginLeft; }
            set
            {
                this.m_lTextMarginLeft = value;
                this.lblText.Left = this.m_lTextMarginLeft;
                this.lblShadow.Left = this.m_lTextMarginLeft + this.m_lShadowEffectWidth;
                this.ResizeCtrl();
            }
        }

        [Category("Layout"), Description("The offset between text and shadow")]
        public int ShadowEffectWidth
        {
            get { return this.m_lShadowEffectWidth; }
            set 
            {
                this.m_lShadowEffectWidth = value;
                // Repositions both labels with the new offset.
                this.ResizeCtrl();
            }
        }

        [Category("Appearance"), Description("The color to the right of the control")]
        public Color ColorGradientRight
        {
            get { return this.m_colorGradientRight; }
            set 
            { 
                this.m_colorGradientRight = value;
                // Refresh repaints the panel at once so pnlCaption_Paint uses the new color.
                this.pnlCaption.Refresh();
            }
        }

        [Category("Appearance"), Description("The color to the left of the control")]
        public Color ColorGradientLeft
        {
            get { return this.m_colorGradientLeft; }
            set
            {
                this.m_colorGradientLeft = value;
                this.pnlCaption.Refresh();
            }
        }

        [Category("Appearance"), Description("The text associated with the control"), Localizable(true)]
        public string TextShadow
        {
            // Both labels carry the same text; the getter reads the shadow label.
            get { return this.lblShadow.Text; }
            set 
            {
                this.lblText.Text = value;
                this.lblShadow.Text = value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// This icon is visible while expanded and collapses on click. AfterResize receives the
        /// clicked picture box as sender, not this control.
        /// </summary>
        private void pictExpanded_Click(Object _sender, EventArgs _e)
        {
            this.m_bExpanded = false;
            this.pictCollapse.Visible = this.m_bDisplayResizeButton && !this.m_bExpanded;
            this.pictExpanded.Visible = this.m_bDisplayResizeButton && this.m_bExpanded;

            if (this.AfterResize != null)
                this.AfterResize(_sender, _e, this.m_bExpanded);
        }

        /// <summary>
        /// This icon is visible while collapsed and expands on click, then raises AfterResize with
        /// true.
        /// </summary>
        private void pictCollapse_Click(Object _sender, EventArgs _e)
        {
            this.m_bExpanded = true;
            this.pictCollapse.Visible = this.m_bDisplayResizeButton && !this.m_bExpanded;
            this.pictExpanded.Visible = this.m_bDisplayResizeButton && this.m_bExpanded;

            if (this.AfterResize != null)
                this.AfterResize(_sender, _e, this.m_bExpanded);
        }

        private void pnlCaption_Resize(Object _sender, EventArgs _e)
        {
            this.ResizeCtrl();
        }

        /// <summary>
        /// Because lblText sits inside lblShadow, its negative offsets place the text up and to the
        /// left of the shadow by ShadowEffectWidth, so the shadow shows shifted right and down.
        /// With the defaults of 2 and 2, lblShadow.Left is 4 in the panel and lblText.Left is -2
        /// inside it, putting the text at panel x 2, the margin. The shadow label is centred
        /// vertically in the panel.
        /// </summary>
        private void ResizeCtrl()
        {
            this.lblText.Left = -this.m_lShadowEffectWidth;
            this.lblShadow.Left = this.m_lTextMarginLeft + this.m_lShadowEffectWidth;
            this.lblText.Top = -this.m_lShadowEffectWidth;
            this.lblShadow.Top = this.pnlCaption.Height / 2 - this.lblShadow.Height / 2;
        }

        private void pnlCaption_Paint(Object _sender, PaintEventArgs _e)
        {
            // The gradient spans the whole panel; its MinimumSize of 30 by 28 keeps the rectangle
            // non-empty, which LinearGradientBrush requires.
            Rectangle recDest = new Rectangle(0, 0, this.pnlCaption.Width, this.pnlCaption.Height);

            using (LinearGradientBrush gb = new LinearGradientBrush(recDest, this.m_colorGradientLeft, this.m_colorGradientRight, LinearGradientMode.Horizontal))
            {
                _e.Graphics.FillRectangle(gb, recDest);
            }
        }

        #endregion
    }
}
