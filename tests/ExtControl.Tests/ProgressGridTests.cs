/*
 * Tests ProgressGrid through its inner DataGridView, reading each row's percentage from column 1.
 * The tests also capture the bar cell's pixels to measure how far the green fill reaches. Between
 * them they cover totals set by index or by label, renaming, errors, resets, and inputs that must
 * be ignored or clamped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ExtControl.Tests
{
    public class ProgressGridTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test starts with a fresh
        /// three-row grid.
        /// </summary>
        private readonly ProgressGrid m_grid = new ProgressGrid { TaskLabels = new[] { "One", "Two", "Three" }, Size = new Size(400, 150) };

        private int Percent(DataGridView view, int row)
        {
            return Convert.ToInt32(view.Rows[row].Cells[1].Value);
        }

        /// <summary>
        /// Counts the pixels of a bar cell that pass the test, and how far from the cell's left
        /// edge the rightmost of them lies.
        /// </summary>
        private static int CountPixels(DataGridView view, int row, Func<Color, bool> test, out int reach)
        {
            // The cell rectangle is in the view's coordinates, so it indexes straight into the
            // captured view bitmap.
            Rectangle cell = view.GetCellDisplayRectangle(1, row, false);
            int count = 0;
            reach = 0;
            using (Bitmap bitmap = FormHost.Capture(view))
            {
                for (int y = cell.Y; y < cell.Bottom; y++)
                    for (int x = cell.X; x < cell.Right; x++)
                        if (test(bitmap.GetPixel(x, y)))
                        {
                            count++;
                            // Reach is a count from the cell's left edge: a matching pixel at
                            // column offset 0 gives a reach of 1.
                            reach = Math.Max(reach, x - cell.X + 1);
                        }
            }
            return count;
        }

        /// <summary>
        /// Counts as green only when green beats both red and blue by more than 30.
        /// </summary>
        private static bool IsGreen(Color c) { return c.G > c.R + 30 && c.G > c.B + 30; }

        private static bool IsDark(Color c) { return c.GetBrightness() < 0.3f; }

        [Fact]
        public void LabelsBecomeRowsAndTotalsShowAsGreenBars()
        {
            using (FormHost.Show(m_grid))
            {
                DataGridView view = FormHost.Find<DataGridView>(m_grid);
                Assert.Equal(3, view.Rows.Count);
                Assert.Equal("Three", view.Rows[2].Cells[0].Value);

                m_grid.SetMaxTotal(0, 8);
                m_grid.AddTotal(0, 3);
                // 3 of 8 is 37.5%, shown as 37.
                Assert.Equal(37, Percent(view, 0));
                // The bar starts after 4 pixels of padding and fills 37% of the interior.
                int reach;
                // Takes 4 px of padding off each side of the cell.
                int interior = view.GetCellDisplayRectangle(1, 0, false).Width - 8;
                CountPixels(view, 0, IsGreen, out reach);
                // For example, a 208 px cell leaves a 200 px interior, and 200 × 37 / 100 = 74, so
                // the reach is 78.
                Assert.Equal(4 + interior * 37 / 100, reach);
                Assert.Equal(0, CountPixels(view, 1, IsGreen, out reach));

                int darkBefore = CountPixels(view, 1, IsDark, out reach);
                m_grid.InitBar(1);
                // Initialising an empty bar adds dark pixels to its cell.
                Assert.True(CountPixels(view, 1, IsDark, out reach) > darkBefore);

                // A total above the maximum is shown as 100.
                m_grid.SetTotal(0, 500);
                Assert.Equal(100, Percent(view, 0));
                // Completing row 2 shows 100 even though no maximum was set for it.
                m_grid.CompleteTotal(2);
                Assert.Equal(100, Percent(view, 2));
                // Reset with no argument clears every row.
                m_grid.Reset();
                Assert.Equal(0, Percent(view, 0));
                Assert.Equal(0, Percent(view, 2));
            }
        }

        [Fact]
        public void LabelsReachTheirRowWhileSetTaskLabelOnlyChangesTheDisplay()
        {
            using (FormHost.Show(m_grid))
            {
                DataGridView view = FormHost.Find<DataGridView>(m_grid);
                m_grid.SetMaxTotal("Two", 4);
                m_grid.AddTotal("Two", 1);
                // 1 of 4 is 25%.
                Assert.Equal(25, Percent(view, 1));

                m_grid.SetTaskLabel(1, "Renamed");
                Assert.Equal("Renamed", view.Rows[1].Cells[0].Value);
                m_grid.AddTotal("Renamed", 1);
                // The original label still reaches the row after the rename: 3 of 4 gives 75.
                m_grid.SetTotal("Two", 3);
                Assert.Equal(75, Percent(view, 1));

                // An error drops the row to 0%.
                m_grid.SetToError("Two");
                Assert.Equal(0, Percent(view, 1));
                // The maximum is kept, so progress goes on from zero.
                m_grid.AddTotal(1, 2);
                Assert.Equal(50, Percent(view, 1));

                m_grid.CompleteTotal("Three");
                Assert.Equal(100, Percent(view, 2));
                m_grid.Reset("Three");
                Assert.Equal(0, Percent(view, 2));

                // Rebuilding the rows brings back the original labels and zero progress.
                m_grid.ResetRows();
                Assert.Equal(3, view.Rows.Count);
                Assert.Equal("Two", view.Rows[1].Cells[0].Value);
                Assert.Equal(0, Percent(view, 1));
            }
        }

        [Fact]
        public void ZeroMaximumsAndUnknownTasksAreIgnoredAndTotalsClamp()
        {
            using (FormHost.Show(m_grid))
            {
                DataGridView view = FormHost.Find<DataGridView>(m_grid);
                m_grid.SetMaxTotal(0, 10);
                m_grid.AddTotal(0, 5);
                // A zero maximum and a zero increment change nothing, so 5 of 10 still shows 50.
                m_grid.SetMaxTotal(0, 0);
                m_grid.AddTotal(0, 0);
                Assert.Equal(50, Percent(view, 0));

                // 25 of 10 is shown as 100.
                m_grid.AddTotal(0, 20);
                Assert.Equal(100, Percent(view, 0));

                // Index 3, index -1, an unknown label and index 7 all fall outside the three rows.
                // The grid must neither add rows nor touch rows 1 and 2.
                m_grid.AddTotal(3, 1);
                m_grid.SetTotal(-1, 1);
                m_grid.CompleteTotal("Four");
                m_grid.InitBar(7);
                Assert.Equal(3, view.Rows.Count);
                Assert.Equal(0, Percent(view, 1) + Percent(view, 2));
            }
        }
    }
}
