/*
 * Tests ConsoleProgress on a real terminal by running the calls in a child C# shell under script,
 * which supplies a pseudo-terminal, and then parsing the raw output. Cursor-position escapes (ESC
 * [row;1H) show which row the bar and the message were drawn on. The last test also swaps
 * Console.Out, and the assembly attribute turns off parallel tests so that swap cannot leak into
 * other tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExtControl.Tests
{
    public class ConsoleProgressTests
    {
        /// <summary>
        /// Runs the calls through Mono's C# shell on a pseudo-terminal 41 columns wide, so the bar
        /// has 40 cells and 45% fills 18 of them.
        /// </summary>
        private static string RunOnTerminal(string calls)
        {
            string dll = typeof(ConsoleProgress).Assembly.Location;
            // The calls are wrapped in single quotes, so they must not contain one. Double quotes
            // need escaping, as the second test shows.
            string command = "stty cols 41 rows 10; csharp -r:" + dll + " -e '" + calls + "'";
            // With -q, -e and -c, script runs the command quietly on a pseudo-terminal and returns
            // its exit status. Its typescript is discarded to /dev/null, so the output is read
            // from stdout.
            var info = new ProcessStartInfo("script", "-qec \"" + command + "\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            using (Process process = Process.Start(info))
            {
                // Closing stdin means the child never waits for input.
                process.StandardInput.Close();
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void RenderConsoleProgress_DrawsBarAndMessageOnTerminal()
        {
            string output = RunOnTerminal(
                "ExtControl.ConsoleProgress.RenderConsoleProgress(45); " +
                "ExtControl.ConsoleProgress.RenderConsoleProgress(45, ExtControl.BarPosition.Overlapped);");

            // Matches a cursor move to column 1 followed by filled cells and then 22 blanks. With
            // 18 filled cells that makes the 40-cell bar.
            MatchCollection bars = Regex.Matches(output, "\x1b\\[(\\d+);1H(▐+) {22}");
            MatchCollection messages = Regex.Matches(output, "\x1b\\[(\\d+);1H45%");
            Assert.Equal(2, bars.Count);
            Assert.Equal(2, messages.Count);
            // 45% of 40 cells is 18 filled cells.
            Assert.Equal(18, bars[0].Groups[2].Length);
            Assert.Equal(18, bars[1].Groups[2].Length);
            // Separated writes the message on the line below the bar, Overlapped over its start.
            int row = int.Parse(bars[0].Groups[1].Value);
            Assert.Equal(row + 1, int.Parse(messages[0].Groups[1].Value));
            Assert.Equal(row, int.Parse(messages[1].Groups[1].Value));
        }

        [Fact]
        public void AtHundredTheCursorMovesPastBothLinesAndRedirectedOutputGetsNothing()
        {
            string output = RunOnTerminal(
                "ExtControl.ConsoleProgress.RenderConsoleProgress(100); System.Console.Write(\\\"next\\\");");
            // At 100% all 40 cells are filled.
            int row = int.Parse(Regex.Match(output, "\x1b\\[(\\d+);1H▐{40}").Groups[1].Value);
            // Text written after the call must start two rows below the bar, past both the bar
            // line and the message line.
            Assert.Matches("\x1b\\[" + (row + 2) + ";1Hnext", output);

            var writer = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(writer);
            try
            {
                ConsoleProgress.RenderConsoleProgress(45);
            }
            finally
            {
                // Restoring in finally leaves the real console in place even if the render throws.
                Console.SetOut(console);
            }
            // With output redirected away from a terminal, the test expects nothing to be written
            // at all.
            Assert.Equal("", writer.ToString());
        }
    }
}
