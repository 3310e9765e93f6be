/*
 * Builds a demo form holding a title, an edit box, a file box and a progress grid, and simulates a
 * worker over them. Clicking Start resets the step counter and starts a 300 ms timer whose ticks
 * call Work. Work raises Progress events, and the constructor wires those events to OnProgress,
 * which turns each one into a grid call. OnProgress finds the row from the event's index or,
 * failing that, from its label. Work also draws a console percentage, and after its fifth step it
 * stops the timer and raises a closing MESSAGE event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtControl.Example
{
    /// <summary>
    /// One of each control. Start plays a worker on a timer; its progress events are applied to
    /// the grid, and every control event writes a line to the console.
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly ProgressGrid m_grid = new ProgressGrid();
        private readonly Timer m_timer = new Timer();
        /// <summary>
        /// Counts the ticks since Start was clicked. At 0 the bars are set up, at 1 to 3 they are
        /// incremented, at 4 they are completed, and then the run ends.
        /// </summary>
        private int m_lStep;

        /// <summary>Raised by the worker for each step of its progress.</summary>
        public event ProgressEventHandler Progress;

        public ExampleForm()
        {
            this.Text = "ExtControl example";
            this.ClientSize = new Size(420, 320);

            GradientTitle title = new GradientTitle { Location = new Point(10, 10), Width = 400, TextShadow = "ExtControl example" };
            title.DisplayResizeButton = true;
            // The AfterResize handler takes a third argument: the title's new expanded state.
            title.AfterResize += (sender, e, expanded) => Console.WriteLine("AfterResize: expanded {0}", expanded);

            EditControl edit = new EditControl { Location = new Point(10, 50), Width = 400, Label = "Name:" };
            edit.AfterChange += () => Console.WriteLine("AfterChange: {0}", edit.Text);
            edit.Button3DotsClick += () => Console.WriteLine("Button3DotsClick");

            TextBoxFileControl file = new TextBoxFileControl { Location = new Point(10, 80), Width = 400 };
            file.AfterButtonClick += (sender, e) => Console.WriteLine("AfterButtonClick: {0}", file.FilePath);
            file.TextChanged += (sender, e) => Console.WriteLine("TextChanged: {0}", file.FilePath);

            this.m_grid.Location = new Point(10, 110);
            this.m_grid.Size = new Size(400, 160);
            // Work reads these labels back on every tick, so this array decides how many rows get
            // events.
            this.m_grid.TaskLabels = new[] { "Download", "Unpack", "Install" };

            Button start = new Button { Location = new Point(10, 285), Text = "Start" };
            // Resetting the counter before starting lets Start be clicked again after a run. A
            // click during a run begins the sequence again from step 0.
            start.Click += (sender, e) => { this.m_lStep = 0; this.m_timer.Start(); };
            this.m_timer.Interval = 300;
            this.m_timer.Tick += (sender, e) => this.Work();
            // Work invokes Progress directly, so this subscription is what carries each tick's
            // events to the grid.
            this.Progress += this.OnProgress;

            this.Controls.AddRange(new Control[] { title, edit, file, this.m_grid, start });
        }

        /// <summary>
        /// One step of the worker. The first step sets a maximum of 4 on each task, three steps add
        /// 1 to each, and the fifth completes them all.
        /// </summary>
        private void Work()
        {
            string[] tasks = this.m_grid.TaskLabels;
            for (int i = 0; i < tasks.Length; i++)
            {
                if (this.m_lStep == 0)
                {
                    // The maximum is set by label and the bar is initialised by index, so both
                    // lookup paths in OnProgress are used on the first tick.
                    this.Progress(new ProgressGridEventArgs(ProgressGridAction.SET_MAX_BAR_TOTAL, tasks[i], 4u));
                    this.Progress(new ProgressGridEventArgs(ProgressGridAction.INIT_BAR, i));
                }
                else if (this.m_lStep < 4)
                    this.Progress(new ProgressGridEventArgs(ProgressGridAction.INCREMENT_BAR, i, 1u));
                else
                    this.Progress(new ProgressGridEventArgs(ProgressGridAction.COMPLETE_BAR, tasks[i]));
            }

            // Step × 25 gives 0, 25, 50, 75 and 100 over the five ticks.
            ConsoleProgress.RenderConsoleProgress(this.m_lStep * 25);
            // The post-increment compares the old value. After step 4 runs, the counter becomes 5
            // and the timer stops, so each run is exactly five ticks.
            if (this.m_lStep++ == 4)
            {
                this.m_timer.Stop();
                // OnProgress only writes a MESSAGE to the console. The index 0 passed here is
                // resolved but not used.
                this.Progress(new ProgressGridEventArgs(ProgressGridAction.MESSAGE, 0, "All tasks complete"));
            }
        }

        /// <summary>Applies a progress event to the grid, finding a task given by label.</summary>
        private void OnProgress(ProgressGridEventArgs args)
        {
            // TaskIndex is nullable; when it is null, the label is looked up instead. An unknown
            // label gives -1, which is passed on to the grid.
            int index = args.TaskIndex ?? Array.IndexOf(this.m_grid.TaskLabels, args.TaskLabel);
            switch (args.Action)
            {
                // Value is nullable. Only the events built with a count (max and increment) read
                // it here.
                case ProgressGridAction.SET_MAX_BAR_TOTAL: this.m_grid.SetMaxTotal(index, args.Value.Value); break;
                case ProgressGridAction.INIT_BAR: this.m_grid.InitBar(index); break;
                case ProgressGridAction.INCREMENT_BAR: this.m_grid.AddTotal(index, args.Value.Value); break;
                case ProgressGridAction.COMPLETE_BAR: this.m_grid.CompleteTotal(index); break;
                case ProgressGridAction.RESET_BAR: this.m_grid.Reset(index); break;
                case ProgressGridAction.MESSAGE: Console.WriteLine("MESSAGE: {0}", args.Message); break;
            }
        }

        /// <summary>
        /// WinForms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
