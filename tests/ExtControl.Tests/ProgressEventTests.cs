/*
 * Runs the example form end to end. The test clicks Start and pumps the message loop until the
 * console shows MESSAGE or 10 s pass. It then expects the completion line and every grid row at
 * 100.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExtControl.Example;
using Xunit;

namespace ExtControl.Tests
{
    public class ProgressEventTests
    {
        [Fact]
        public void ExampleWorkerEventsFillTheGridAndWriteTheMessage()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                using (var form = new ExampleForm())
                {
                    form.Show();
                    FormHost.Find<Button>(form, "Start").PerformClick();
                    DataGridView view = FormHost.Find<DataGridView>(FormHost.Find<ProgressGrid>(form));
                    Stopwatch watch = Stopwatch.StartNew();
                    // The WinForms timer ticks only while messages are pumped. Five ticks at 300
                    // ms take about 1.5 s, well under the 10 s limit.
                    while (!output.ToString().Contains("MESSAGE") && watch.ElapsedMilliseconds < 10000)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }

                    Assert.Contains("MESSAGE: All tasks complete", output.ToString());
                    // Column 1 of each row holds the percentage.
                    Assert.All(view.Rows.Cast<DataGridViewRow>(), row => Assert.Equal(100, Convert.ToInt32(row.Cells[1].Value)));
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
