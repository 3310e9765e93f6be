using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ExtControl.Tests
{
    /// <summary>
    /// Hosts a control on a shown Form, as a program's form does, and finds its inner controls.
    /// </summary>
    internal static class FormHost
    {
        public static Form Show(Control control)
        {
            var form = new Form { ClientSize = new Size(420, 220) };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string text = null) where T : Control
        {
            return parent.Controls.OfType<T>().Single(c => text == null || c.Text == text);
        }

        /// <summary>Raises an inner control's event as the user's input does.</summary>
        public static void Raise(Control control, string method, object args)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { args });
        }

        public static Bitmap Capture(Control control)
        {
            Application.DoEvents();
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }
    }
}
