/*
 * Checks EditControl through its inner parts. The OK, X and "..." buttons are found by their text,
 * and the TextBox and Label by type. The tests drive them by button clicks or by calling the
 * protected event methods through reflection. They check how many times AfterChange fires, what
 * cancel and Escape restore, that locking takes effect, the numeric key filter, and how the parts
 * are laid out.
 */
using System.Windows.Forms;
using Xunit;

namespace ExtControl.Tests
{
    public class EditControlTests
    {
        [Fact]
        public void OkCommitsCancelRestoresAndEditLockedDisablesButtons()
        {
            var edit = new EditControl { Width = 300 };
            using (FormHost.Show(edit))
            {
                int changes = 0;
                edit.AfterChange += () => changes++;
                Button ok = FormHost.Find<Button>(edit, "OK");
                Button cancel = FormHost.Find<Button>(edit, "X");

                edit.Text = "first";
                // Only OK commits, and it raises AfterChange once.
                ok.PerformClick();
                Assert.Equal(1, changes);

                edit.Text = "second";
                // X puts back the last committed text, "first", not the text at the time of the
                // click.
                cancel.PerformClick();
                Assert.Equal("first", edit.Text);

                // Locking disables all three buttons and makes the text box read-only.
                edit.EditLocked = true;
                Assert.False(ok.Enabled);
                Assert.False(cancel.Enabled);
                Assert.False(FormHost.Find<Button>(edit, "...").Enabled);
                Assert.True(FormHost.Find<TextBox>(edit).ReadOnly);
            }
        }

        [Fact]
        public void KeysCommitOrRestoreFromFocusEntryAndNumericValueOnlyDropsLetters()
        {
            var edit = new EditControl { Width = 300 };
            using (FormHost.Show(edit))
            {
                int changes = 0;
                edit.AfterChange += () => changes++;
                TextBox box = FormHost.Find<TextBox>(edit);

                edit.Text = "entry";
                // Entering the box records its text, and Escape restores that recorded value.
                FormHost.Raise(box, "OnEnter", System.EventArgs.Empty);
                edit.Text = "changed";
                FormHost.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                Assert.Equal("entry", edit.Text);

                edit.Text = "typed";
                // Return commits and counts as a change. The later Escape restores "typed", so a
                // commit also moves the restore point.
                FormHost.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal(1, changes);
                edit.Text = "again";
                FormHost.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Escape));
                Assert.Equal("typed", edit.Text);

                // With NumericValueOnly set, a letter is dropped, while a digit and backspace
                // ('\b') get through.
                edit.NumericValueOnly = true;
                Assert.True(KeyDropped(box, 'x'));
                Assert.False(KeyDropped(box, '5'));
                Assert.False(KeyDropped(box, '\b'));

                edit.EditLocked = true;
                // While locked, Return commits nothing (the count stays 1) and the text is drawn
                // in dark gray.
                FormHost.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal(1, changes);
                Assert.Equal(System.Drawing.Color.DarkGray, box.ForeColor);
            }
        }

        /// <summary>
        /// Raises a key press on the box. Handled coming back true means the box dropped the
        /// character.
        /// </summary>
        private static bool KeyDropped(TextBox box, char key)
        {
            var args = new KeyPressEventArgs(key);
            FormHost.Raise(box, "OnKeyPress", args);
            return args.Handled;
        }

        [Fact]
        public void LayoutFollowsDotButtonAndLabel()
        {
            var edit = new EditControl { Width = 300 };
            using (FormHost.Show(edit))
            {
                TextBox box = FormHost.Find<TextBox>(edit);
                Button dots = FormHost.Find<Button>(edit, "...");
                int clicks = 0;
                edit.Button3DotsClick += () => clicks++;
                dots.PerformClick();
                Assert.Equal(1, clicks);

                edit.Label = "Name:";
                Label label = FormHost.Find<Label>(edit);
                Assert.True(label.Width > 0);
                // The box starts at the label's right edge. Its width is what is left after the
                // label and three equal-width buttons: for example, a 40 px label and 25 px
                // buttons leave 300 − 40 − 75 = 185.
                Assert.Equal(label.Width, box.Left);
                Assert.Equal(300 - label.Width - 3 * dots.Width, box.Width);

                edit.Label = "";
                // An empty label hides the label and moves the box to x = 0.
                Assert.False(label.Visible);
                Assert.Equal(0, box.Left);

                edit.Button3DotsVisible = false;
                Assert.False(dots.Visible);
                // With the dots button hidden, X sits at the right edge and the box widens to 300
                // minus two button widths.
                Assert.Equal(300, FormHost.Find<Button>(edit, "X").Right);
                Assert.Equal(300 - 2 * dots.Width, box.Width);
            }
        }
    }
}
