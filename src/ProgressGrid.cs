using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExtControl
{
    /// <summary>
    /// Delegate definition for Progress events.
    /// </summary>
    public delegate void ProgressEventHandler(ProgressGridEventArgs args);

    /// <summary>
    /// Class used to improve events using on the components.
    /// </summary>
    public class ProgressGridEventArgs : EventArgs
    {
        /// <summary>
        /// The task label associated with the action
        /// </summary>
        private readonly string _mLabel;

        /// <summary>
        /// The custom value associated with the action
        /// </summary>
        private readonly uint? _mValue;

        /// <summary>
        /// The task index associated with the action
        /// </summary>
        private readonly int? _mIndex;

        /// <summary>
        /// The action identifier
        /// </summary>
        private readonly ProgressGridAction _mAction;

        /// <summary>
        /// The action associated message
        /// </summary>
        private readonly string _mMessage;

        /// <summary>
        /// Returns the action associated task label
        /// </summary>
        public string TaskLabel { get { return _mLabel; } }

        /// <summary>
        /// Returns the action associated custom value
        /// </summary>
        public uint? Value { get { return _mValue; } }

        /// <summary>
        /// Returns the action associated task index
        /// </summary>
        public int? TaskIndex { get { return _mIndex; } }

        /// <summary>
        /// Returns the action identifier
        /// </summary>
        public ProgressGridAction Action { get { return _mAction; } }

        /// <summary>
        /// Returns the action associated message
        /// </summary>
        public string Message { get { return _mMessage; } }

        /// <summary>
        /// Class Constructor that fills the action and task label associated with it.
        /// </summary>
        /// <param name="action">The action identifier</param>
        /// <param name="taskLabel">The task label associated with the action</param>
        public ProgressGridEventArgs(ProgressGridAction action, string taskLabel)
        {
            _mAction = action;
            _mLabel = taskLabel;
        }

        /// <summary>
        /// Class Constructor that fills the action and task index associated with it.
        /// </summary>
        /// <param name="action">The action identifier</param>
        /// <param name="taskIndex">The task index associated with the action</param>
        public ProgressGridEventArgs(ProgressGridAction action, int taskIndex)
        {
            _mAction = action;
            _mIndex = taskIndex;
        }

        /// <summary>
        /// Class Constructor that fills the action, task label associated with it and the custom value passed.
        /// </summary>
        /// <param name="action">The action identifier</param>
        /// <param name="taskLabel">The task label associated with the action</param>
        public ProgressGridEventArgs(ProgressGridAction action, string taskLabel, uint value)
        {
            _mAction = action;
            _mLabel = taskLabel;
            _mValue = value;
        }

        /// <summary>
        /// Class Constructor that fills the action, the task index and the custom value passed.
        /// </summary>
        /// <param name="action">The action identifier</param>
        /// <param name="taskIndex">The task index associated with the action</param>
        public ProgressGridEventArgs(ProgressGridAction action, int taskIndex, uint value)
        {
            _mAction = action;
            _mIndex = taskIndex;
            _mValue = value;
        }

        /// <summary>
        /// Class Constructor that fills the action and task label associated with it and
        /// the message associated.
        /// </summary>
        /// <param name="action">The action identifier</param>
        /// <param name="taskLabel">The task label associated with the action</param>
        /// <param name="message">The message associated with the action</param>
        public ProgressGridEventArgs(ProgressGridAction action, string taskLabel, string message)
        {
            _mAction = action;
            _mLabel = taskLabel;
            _mMessage = message;
        }

        /// <summary>
        /// Class Constructor that fills the action and the task index associated with it and
        /// the message associated.
        /// </summary>
        /// <param name="action">The action identifier</param>
        /// <param name="taskIndex">The task index associated with the action</param>
        /// <param name="message">The message associated with the action</param>
        public ProgressGridEventArgs(ProgressGridAction action, int taskIndex, string message)
        {
            _mAction = action;
            _mIndex = taskIndex;
            _mMessage = message;
        }
    }

    /// <summary>
    /// Custom DataGridViewTextBoxColumn that is able to store a ProgressBar cell.
    /// </summary>
    internal class DataGridViewProgressBarColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// The Constructor that initiates the component preferences.
        /// </summary>
        public DataGridViewProgressBarColumn()
        {
            this.CellTemplate = new DataGridViewProgressBarCell();
            this.DefaultCellStyle.Padding = new Padding(4, 4, 4, 4);
            // The "##" placeholders print no digit for zero, so a value of 0 formats as " %" with
            // no number. This is why INIT_BAR substitutes " 0%" in the cell painter.
            this.DefaultCellStyle.Format = @"## \%";
        }
    }

    #region PROGRESS BAR
    /// <summary>
    /// Custom dataGridView text cell that is able to show a progress bar instead of the text.
    /// </summary>
    internal class DataGridViewProgressBarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// The default horizontal margin between cell bounds and cell internal contents.
        /// </summary>
        internal const int STANDARD_HORIZONTAL_MARGIN = 4;

        /// <summary>
        /// The default vertical margin between cell bounds and cell internal contents.
        /// </summary>
        internal const int STANDARD_VERTICAL_MARGIN = 4;

        /// <summary>
        /// The Constructor that indicates the component preferences.
        /// </summary>
        public DataGridViewProgressBarCell()
        {
            // Cells hold a uint percentage from 0 to 100. The painter converts the value with
            // Convert.ToInt32, so boxed int values such as 0 and 100 written by ProgressGrid work
            // as well.
            this.ValueType = typeof(uint);
        }

        /// <summary>
        /// Overloads the paint method to draw the progress bar.
        /// </summary>
        /// <param name="g">The graphics surface</param>
        /// <param name="clipBounds">a bounded rectangle</param>
        /// <param name="cellBounds">the cell bounds</param>
        /// <param name="rowIndex">the grid bound row index</param>
        /// <param name="cellState">the cell state</param>
        /// <param name="value">the cell value</param>
        /// <param name="formattedValue">the formatted cell value</param>
        /// <param name="errorText">the cell error text</param>
        /// <param name="cellStyle">the style attached to the cell (style attached to the column)</param>
        /// <param name="advancedBorderStyle">the cell border style</param>
        /// <param name="paintParts">a set of flags specifing the diferent parts of the cell to paint</param>
        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            //VARIABLES INIT
            int left = STANDARD_HORIZONTAL_MARGIN;
            int right = STANDARD_HORIZONTAL_MARGIN;
            int top = STANDARD_VERTICAL_MARGIN;
            int bottom = STANDARD_VERTICAL_MARGIN;
            int internalCellHeight = 1;
            int internalCellWidth = 1;
            int intProgressWidth = 1;
            PointF txtPtn = new PointF(0, 0);
            int intPercentValue;

            if (value != null) intPercentValue = Convert.ToInt32(value);
            else intPercentValue = 0;

            // The "INIT" tag only holds while the value is zero: it forces the text " 0%" so a
            // just-started task shows a label. Any nonzero value clears the tag, so a later reset
            // to zero shows no label until InitBar is called again.
            if (intPercentValue == 0 && this.Tag != null && this.Tag.ToString() == "INIT")
            {
                formattedValue = " 0%";
            }
            else this.Tag = null;

            // Draw the cell background, if specified.
            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            //SETUP ALL THE VALUES
            if (cellStyle != null)
            {
                left = cellStyle.Padding.Left;
                right = cellStyle.Padding.Right;
                top = cellStyle.Padding.Top;
                bottom = cellStyle.Padding.Bottom;
            }
            internalCellHeight = cellBounds.Bottom - cellBounds.Top - (top + bottom);
            internalCellWidth = cellBounds.Right - cellBounds.Left - (left + right);
            // The interior is clamped to one pixel when the padding is wider or taller than the
            // cell, so the width and height stay positive for MeasureString and the rectangles.
            if (internalCellWidth <= 0) internalCellWidth = 1;
            if (internalCellHeight <= 0) internalCellHeight = 1;
            // Integer division truncates. For example, 37% of a 150-pixel interior gives 5550 /
            // 100 = 55 pixels. Values above 100 would draw past the gray background.
            intProgressWidth = (internalCellWidth * intPercentValue) / 100;
            // Any nonzero percent gets at least one pixel, so progress is visible even in a narrow
            // cell. Zero or a negative value draws no bar.
            if (intProgressWidth <= 0)
            {
                if (intPercentValue > 0) intProgressWidth = 1;
                else intProgressWidth = 0;
            }

            //CALCS THE TEXT POSITION X AND Y
            if (formattedValue != null)
            {
                // This reads cellStyle.Font before the null check below, so the null branch there
                // is only reached when cellStyle is not null at this point.
                SizeF szText = g.MeasureString(formattedValue.ToString(), cellStyle.Font, new SizeF(internalCellWidth, internalCellHeight));

                if (cellStyle == null)
                {
                    // When there is no style, the text is centered in both directions inside the
                    // padded interior.
                    txtPtn.Y = cellBounds.Y + top + ((internalCellHeight - szText.Height) / 2);
                    txtPtn.X = cellBounds.X + left + ((internalCellWidth - szText.Width) / 2);
                }
                else
                {
                    switch (cellStyle.Alignment)
                    {
                        case DataGridViewContentAlignment.TopLeft:
                        case DataGridViewContentAlignment.TopCenter:
                        case DataGridViewContentAlignment.TopRight:
                            txtPtn.Y = cellBounds.Y + top;
                            break;
                        case DataGridViewContentAlignment.BottomLeft:
                        case DataGridViewContentAlignment.BottomCenter:
                        case DataGridViewContentAlignment.BottomRight:
                            // The text bottom is aligned with the interior bottom. Text taller
                            // than the interior starts above the top padding.
                            txtPtn.Y = cellBounds.Y + top + internalCellHeight - szText.Height;
                            break;
                        case DataGridViewContentAlignment.MiddleLeft:
                        case DataGridViewContentAlignment.MiddleCenter:
                        case DataGridViewContentAlignment.MiddleRight:
                        default:
                            txtPtn.Y = cellBounds.Y + top + ((internalCellHeight - szText.Height) / 2);
                            break;
                    }

                    switch (cellStyle.Alignment)
                    {
                        case DataGridViewContentAlignment.TopLeft:
                        case DataGridViewContentAlignment.MiddleLeft:
                        case DataGridViewContentAlignment.BottomLeft:
                            txtPtn.X = cellBounds.X + left;
                            break;
                        case DataGridViewContentAlignment.TopRight:
                        case DataGridViewContentAlignment.MiddleRight:
                        case DataGridViewContentAlignment.BottomRight:
                            txtPtn.X = cellBounds.X + left + internalCellWidth - szText.Width;
                            break;
                        default:
                            txtPtn.X = cellBounds.X + left + ((internalCellWidth - szText.Width) / 2);
                            break;
                    }
                }
            }

            //Draw the grid control
            Rectangle flat = new Rectangle(cellBounds.X + left, cellBounds.Y + top, internalCellWidth, internalCellHeight);
            // The light gray fill shows the uncompleted part. The green bar below is drawn over
            // its left side.
            using (SolidBrush flatBgBrush = new SolidBrush(Color.FromKnownColor(KnownColor.LightGray)))
            {
                g.FillRectangle(flatBgBrush, flat);
            }

            if (intProgressWidth > 0)
            {
                Rectangle bounds = new Rectangle(cellBounds.X + left, cellBounds.Y + top, intProgressWidth, internalCellHeight);
                using (System.Drawing.Drawing2D.LinearGradientBrush blendBrush =
                    new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Color.LightGreen, Color.MediumSeaGreen, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                {
                    // A triangular blend peaks at the midpoint, so the bar shades light to dark to
                    // light from top to bottom.
                    blendBrush.SetBlendTriangularShape(0.5f);
                    g.FillRectangle(blendBrush, bounds);
                }
            }

            //draw the text
            if (formattedValue != null && cellStyle != null)
            {
                using (SolidBrush txtBrush = new SolidBrush(cellStyle.ForeColor))
                {
                    g.DrawString(formattedValue.ToString(), cellStyle.Font, txtBrush, txtPtn);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// The actions that can be launched/handled on the control
    /// </summary>
    public enum ProgressGridAction
    {
        /// <summary>
        /// Set the total bar value.
        /// </summary>
        SET_MAX_BAR_TOTAL,
        /// <summary>
        /// Initialize the bar, temporary show it like not empty.
        /// </summary>
        INIT_BAR,
        /// <summary>
        /// Add a increment to the bar with the value informed.
        /// </summary>
        INCREMENT_BAR,
        /// <summary>
        /// Complete the bar till the end.
        /// </summary>
        COMPLETE_BAR,
        /// <summary>
        /// Reset the bar.
        /// </summary>
        RESET_BAR,
        /// <summary>
        /// Show a message, if the complete bar wasn't used he resets it exits with other messages.
        /// </summary>
        MESSAGE
    }

    /// <summary>
    /// The differente positions that the bar can take on the form.
    /// </summary>
    public enum BarPosition
    {
        /// <summary>
        /// The bar is overlapped with other elements.
        /// </summary>
        Overlapped,
        /// <summary>
        /// The bar is separated from other elements.
        /// </summary>
        Separated
    }

    /// <summary>
    /// The ProgressGrid Control Class.
    /// </summary>
    public class ProgressGrid : UserControl
    {
        /// <summary>
        /// The strings used in the task labels
        /// </summary>
        private string[] m_labels;

        /// <summary>
        /// Containes the columns used in the grid.
        /// </summary>
        private DataGridViewTextBoxColumn[] m_lstColumns = new DataGridViewTextBoxColumn[2];

        /// <summary>
        /// The values representing the total of an operation to complete a bar.
        /// </summary>
        private uint[] m_maxTotals;

        /// <summary>
        /// The actual value of a current operation progress.
        /// </summary>
        private uint[] m_totals;

        /// <summary>
        /// Implementation of a dispose method for the control.
        /// </summary>
        /// <param name="disposing">boolean indicating if the instance should be kept alive or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Initializes the control objects.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ProgressGrid));
            this.dataGridView1 = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.UseWaitCursor = true;
            //
            // ProgressGrid
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "ProgressGrid";
            this.Load += new System.EventHandler(this.OnControlLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Required property declaration input object
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Required controls objects
        /// </summary>
        private DataGridView dataGridView1;
        #endregion

        /// <summary>
        /// The task labels list
        /// </summary>
        [Category("Custom")]
        [Browsable(true)]
        [Description("The task labels list")]
        public string[] TaskLabels
        {
            get
            {
                return m_labels;
            }
            set
            {
                m_labels = value;
                // Setting an empty or null array keeps the old totals arrays. A new non-empty
                // array discards all maximums and progress, but the grid rows are only rebuilt by
                // Load or ResetRows.
                if (m_labels != null && m_labels.Length > 0)
                {
                    m_maxTotals = new uint[m_labels.Length];
                    m_totals = new uint[m_labels.Length];
                }
            }
        }

        /// <summary>
        /// Constructor, initializes the control.
        /// </summary>
        public ProgressGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the grid columns
        /// </summary>
        private void InitColumns()
        {
            DataGridViewCellStyle rightCellStyle = new DataGridViewCellStyle();

            this.m_lstColumns[0] = new DataGridViewTextBoxColumn();
            this.m_lstColumns[1] = new DataGridViewProgressBarColumn();

            this.dataGridView1.Columns.AddRange(this.m_lstColumns[0], this.m_lstColumns[1]);

            this.m_lstColumns[0].HeaderText = Properties.Resources.StrProgressTask;
            this.m_lstColumns[0].Name = "Task";
            this.m_lstColumns[0].ReadOnly = true;
            this.m_lstColumns[0].Resizable = DataGridViewTriState.False;
            this.m_lstColumns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            rightCellStyle.Format = @"## \%";
            // This style replaces the column's default style, so the format and padding set in
            // DataGridViewProgressBarColumn are repeated here.
            rightCellStyle.Padding = new Padding(4);
            this.m_lstColumns[1].DefaultCellStyle = rightCellStyle;
            this.m_lstColumns[1].HeaderText = Properties.Resources.StrPercentCompleted;
            this.m_lstColumns[1].Name = "Percent Completed";
            this.m_lstColumns[1].ReadOnly = true;
            this.m_lstColumns[1].Resizable = DataGridViewTriState.False;
            this.m_lstColumns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Initializes the grid rows
        /// </summary>
        private void InitRows()
        {
            if (m_labels != null && m_labels.Length > 0)
            {
                // Rows are added in one batch and then filled by index. Row i corresponds to
                // m_labels[i] and to slot i of the totals arrays.
                this.dataGridView1.Rows.Add(m_labels.Length);

                int iIndex = 0;
                DataGridViewRow currentRow;

                foreach (string taskLabel in m_labels)
                {
                    currentRow = this.dataGridView1.Rows[iIndex];
                    currentRow.Resizable = DataGridViewTriState.False;
                    currentRow.ReadOnly = true;
                    currentRow.Selected = false;
                    currentRow.Cells[0].Value = taskLabel;
                    // This stores a boxed int, not a uint. The painter accepts it through
                    // Convert.ToInt32.
                    currentRow.Cells[1].Value = 0;
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Sets in the progress control the maximum value of the progress for a task
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        /// <param name="maxTotal">The task total value</param>
        public void SetMaxTotal(int taskIndex, uint maxTotal)
        {
            // A zero maximum is ignored, which keeps the earlier maximum and the current progress
            // unchanged.
            if (maxTotal == 0)
                return;
            // The grid row must exist and the index must also fit the arrays. TaskLabels can be
            // replaced with a different length after the rows were built, so both bounds are
            // checked.
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                m_maxTotals[taskIndex] = maxTotal;
                // Setting a new maximum restarts the task's progress from zero.
                m_totals[taskIndex] = 0;
                this.dataGridView1.Rows[taskIndex].Cells[1].Value = 0;
            }
        }

        /// <summary>
        /// Sets in the progress control the maximum value of the progress for a task
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        /// <param name="maxTotal">The task total value</param>
        public void SetMaxTotal(string taskLabel, uint maxTotal)
        {
            if (maxTotal == 0)
                return;

            // Only the first task whose label equals the given string is affected. Duplicate
            // labels after the first can only be reached by index. These loops require TaskLabels
            // to be set, because m_labels is dereferenced without a null check.
            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    SetMaxTotal(i, maxTotal);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the cell as initialized, just to show a minimum value in the progress and not total zero.
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        public void InitBar(int taskIndex)
        {
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                // The tag is read by DataGridViewProgressBarCell.Paint. Invalidating the cell
                // forces a repaint, since the value does not change and would not trigger one.
                this.dataGridView1.Rows[taskIndex].Cells[1].Tag = "INIT";
                this.dataGridView1.InvalidateCell(this.dataGridView1.Rows[taskIndex].Cells[1]);
            }
        }

        /// <summary>
        /// Sets the cell as initialized, just to show a minimum value in the progress and not total zero.
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        public void InitBar(string taskLabel)
        {
            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    InitBar(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Increases the task total progress value for the specified task
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        /// <param name="value">The value used to increment the total value</param>
        public void AddTotal(int taskIndex, uint value)
        {
            if (value == 0)
                return;
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                // uint addition is unchecked by default, so a sum past uint.MaxValue wraps to a
                // small value before the clamp is applied.
                m_totals[taskIndex] += value;
                // The total is capped at the maximum so the percentage never exceeds 100.
                if (m_totals[taskIndex] > m_maxTotals[taskIndex])
                {
                    m_totals[taskIndex] = m_maxTotals[taskIndex];
                }

                // This stays in 0..100 because the total was clamped to the maximum just above.
                // For example, 3 of 8 gives 37.5, which truncates to 37. If no maximum was set,
                // the maximum is 0: 0/0 gives NaN and a positive/0 gives infinity, and casting
                // either to uint gives an unspecified result.
                uint percentValue = (uint)
                    (((double)m_totals[taskIndex] / m_maxTotals[taskIndex]) * 100);
                this.dataGridView1.Rows[taskIndex].Cells[1].Value = percentValue;
            }
        }

        /// <summary>
        /// Increases the task total progress value for the specified task
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        /// <param name="value">The value used to increment the total value</param>
        public void AddTotal(string taskLabel, uint value)
        {
            if (value == 0)
                return;

            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    AddTotal(i, value);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the progress value for the specified task
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        /// <param name="value">The value for the task progress</param>
        public void SetTotal(int taskIndex, uint value)
        {
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                m_totals[taskIndex] = value;
                // A value above the maximum is clamped, so for example SetTotal(i, 500) with a
                // maximum of 200 shows 100%.
                if (m_totals[taskIndex] > m_maxTotals[taskIndex])
                {
                    m_totals[taskIndex] = m_maxTotals[taskIndex];
                }

                uint percentValue = (uint)
                    (((double)m_totals[taskIndex] / m_maxTotals[taskIndex]) * 100);
                this.dataGridView1.Rows[taskIndex].Cells[1].Value = percentValue;
            }
        }

        /// <summary>
        /// Sets the progress value for the specified task
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        /// <param name="value">The value for the task progress</param>
        public void SetTotal(string taskLabel, uint value)
        {
            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    SetTotal(i, value);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets in the specified task a personalized label
        /// </summary>
        /// <param name="taskIndex">The task index to change</param>
        /// <param name="taskLabel">The new index label</param>
        public void SetTaskLabel(int taskIndex, string taskLabel)
        {
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                // Only the displayed text changes. m_labels keeps the old name, so the label-based
                // overloads still match the old name, not the new one.
                this.dataGridView1.Rows[taskIndex].Cells[0].Value = taskLabel;   
            }
        }

        /// <summary>
        /// Completes an specified task progress process, showing to the user 100% completed for the given task
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        public void CompleteTotal(int taskIndex)
        {
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                // The bar is forced to 100 even when no maximum was set. The stored total then
                // equals that maximum, which may be 0.
                m_totals[taskIndex] = m_maxTotals[taskIndex];
                this.dataGridView1.Rows[taskIndex].Cells[1].Value = 100;
            }
        }

        /// <summary>
        /// Completes an specified task progress process, showing to the user 100% completed for the given task
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        public void CompleteTotal(string taskLabel)
        {
            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    CompleteTotal(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the tasks total progress
        /// </summary>
        public void Reset()
        {
            // This iterates over the totals length, not the rows. Reset(int) skips any index
            // without a grid row.
            for (int i = 0; i < m_totals.Length; i++)
            {
                Reset(i);
            }
        }

        /// <summary>
        /// Resets the specified task total progress
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        public void Reset(int taskIndex)
        {
            if (taskIndex >= this.dataGridView1.Rows.Count)
                return;

            if (taskIndex < m_labels.Length && taskIndex >= 0)
            {
                m_totals[taskIndex] = 0;
                this.dataGridView1.Rows[taskIndex].Cells[1].Value = 0;
            }
        }

        /// <summary>
        /// Resets the specified task total progress
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        public void Reset(string taskLabel)
        {
            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    Reset(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Resets all the rows to their initial state
        /// </summary>
        public void ResetRows()
        {
            // The rows are rebuilt from the current labels. Names set by SetTaskLabel are lost,
            // and cell tags and bar values return to their start state. m_totals and m_maxTotals
            // are not cleared here.
            this.dataGridView1.Rows.Clear();
            this.InitRows();
        }

        /// <summary>
        /// Sets the specified task like having an error during progress
        /// </summary>
        /// <param name="taskIndex">The task index</param>
        public void SetToError(int taskIndex)
        {
            // An error is shown only as a reset to 0%. The maximum is kept, so later AddTotal
            // calls continue from zero.
            this.Reset(taskIndex);
        }

        /// <summary>
        /// Sets the specified task like having an error during progress
        /// </summary>
        /// <param name="taskLabel">The task identifier label</param>
        public void SetToError(string taskLabel)
        {
            for (int i = 0; i < m_labels.Length; i++)
            {
                if (m_labels[i] == taskLabel)
                {
                    SetToError(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Initializes the control when loading for instance or when reseted
        /// </summary>
        /// <param name="sender">The sender object (ProgressGrid)</param>
        /// <param name="e">Any argument</param>
        private void OnControlLoad(Object sender, EventArgs e)
        {
            if (m_labels != null && m_labels.Length > 0)
            {
                // The totals are reallocated at load. Any values set before the control loaded are
                // discarded.
                m_maxTotals = new uint[m_labels.Length];
                m_totals = new uint[m_labels.Length];
            }

            // Columns must exist before InitRows, because Rows.Add needs at least one column and
            // the rows write Cells[0] and Cells[1].
            this.InitColumns();
            this.InitRows();
        }
    }

}
