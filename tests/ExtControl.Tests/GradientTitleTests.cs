/*
 * Checks GradientTitle's caption panel. One test clicks its resize icons, which are two
 * PictureBoxes of which one is visible, and follows AfterResize and IsExpanded. The other captures
 * the panel's pixels to check that the gradient runs from the left colour to the right one.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExtControl.Tests
{
    public class GradientTitleTests
    {
        [Fact]
        public void ResizeIconCollapsesAndExpandsTheTitle()
        {
            var title = new GradientTitle { Width = 300, TextShadow = "Caption" };
            title.DisplayResizeButton = true;
            using (FormHost.Show(title))
            {
                Panel caption = FormHost.Find<Panel>(title);
                // Picks whichever of the caption's icons is visible at that moment.
                Func<PictureBox> shownIcon = () => caption.Controls.OfType<PictureBox>().Single(p => p.Visible);
                bool? expanded = null;
                title.AfterResize += (sender, e, isExpanded) => expanded = isExpanded;

                PictureBox expandedIcon = shownIcon();
                // Clicking the expanded icon collapses the title and reports false to AfterResize.
                FormHost.Raise(expandedIcon, "OnClick", EventArgs.Empty);
                Assert.False(expanded);
                Assert.False(title.IsExpanded);
                PictureBox collapsedIcon = shownIcon();
                Assert.NotSame(expandedIcon, collapsedIcon);
                // The two icons swap in the same spot, and that spot is at the caption's right
                // edge.
                Assert.Equal(expandedIcon.Bounds, collapsedIcon.Bounds);
                Assert.Equal(caption.ClientSize.Width, collapsedIcon.Right);

                FormHost.Raise(collapsedIcon, "OnClick", EventArgs.Empty);
                Assert.True(expanded);
                Assert.Same(expandedIcon, shownIcon());

                // Setting IsExpanded in code switches the icon just as a click does.
                title.IsExpanded = false;
                Assert.Same(collapsedIcon, shownIcon());
            }
        }

        [Fact]
        public void CaptionPaintsTheGradientFromLeftToRight()
        {
            var title = new GradientTitle { Width = 300, ColorGradientLeft = Color.Red, ColorGradientRight = Color.Blue };
            using (FormHost.Show(title))
            using (Bitmap bitmap = FormHost.Capture(FormHost.Find<Panel>(title)))
            {
                // Samples row 2 at the first and last columns. The loose thresholds allow for the
                // colours blending toward the middle.
                Color left = bitmap.GetPixel(0, 2);
                Color right = bitmap.GetPixel(bitmap.Width - 1, 2);
                Assert.True(left.R > 200 && left.B < 50, left.ToString());
                Assert.True(right.B > 200 && right.R < 50, right.ToString());
            }
        }
    }
}
