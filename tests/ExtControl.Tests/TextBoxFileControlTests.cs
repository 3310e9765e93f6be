/*
 * Checks TextBoxFileControl's FilePath and its forwarded events. The tests expect a path to be
 * stored, empty and null to be ignored, and a string containing a null character to be rejected
 * unless SaveFile is set. They also check that Enabled reaches the browse button.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace ExtControl.Tests
{
    public class TextBoxFileControlTests
    {
        [Fact]
        public void FilePathIsKeptTextChangedForwardedAndEnabledSwitchesTheButton()
        {
            var box = new TextBoxFileControl { Width = 300 };
            using (FormHost.Show(box))
            {
                object sender = null;
                box.TextChanged += (s, e) => sender = s;

                box.FilePath = "/tmp/report.txt";
                Assert.Equal("/tmp/report.txt", box.FilePath);
                // TextChanged is raised with the inner TextBox as the sender, not the outer
                // control.
                Assert.Same(FormHost.Find<TextBox>(box), sender);
                box.FilePath = "/tmp/folder";
                Assert.Equal("/tmp/folder", box.FilePath);
                // Empty and null assignments leave the previous path in place.
                box.FilePath = "";
                Assert.Equal("/tmp/folder", box.FilePath);
                box.FilePath = null;
                Assert.Equal("/tmp/folder", box.FilePath);

                Button browse = FormHost.Find<Button>(box, "...");
                // Disabling the control also disables its "..." button.
                box.Enabled = false;
                Assert.False(browse.Enabled);
                box.Enabled = true;
                Assert.True(browse.Enabled);
            }
        }

        [Fact]
        public void MalformedPathThrowsUnlessSaveFileKeepsADottedName()
        {
            var box = new TextBoxFileControl();
            using (FormHost.Show(box))
            {
                // A null character in the path throws for both a dotted and an undotted name.
                Assert.ThrowsAny<ArgumentException>(() => box.FilePath = "bad\0path");
                Assert.ThrowsAny<ArgumentException>(() => box.FilePath = "bad\0.txt");
                // With SaveFile set, a dotted name is accepted. The test checks only that the
                // stored path starts with "new".
                box.SaveFile = true;
                Assert.Null(Record.Exception(() => box.FilePath = "new\0.txt"));
                Assert.StartsWith("new", box.FilePath);
            }
        }
    }
}
