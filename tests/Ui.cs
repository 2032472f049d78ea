using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace daltavik.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their private controls and handlers are
    /// reached by name, and modal dialogs are answered from a timer while they are shown.
    /// </summary>
    internal static class Ui
    {
        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target is Type ? null : target, args);
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        public static void Mouse(Control control, string handler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// Shows form modally, as the program does, and runs act while it is up; act ends the
        /// dialog, and a failure in act closes it and is thrown here.
        /// </summary>
        public static void Modal(Form form, Action act)
        {
            Exception error = null;
            Answer(f => f == form, f =>
            {
                try
                {
                    act();
                }
                catch (Exception e)
                {
                    error = e;
                    f.Close();
                }
            });
            form.ShowDialog();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Runs act on the first open form that matches, once it is shown.
        /// </summary>
        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Types a path into the next file dialog and opens it.
        /// </summary>
        public static void ChooseFile(string path)
        {
            Answer(f => f.GetType().Name == "DialogForm", dialog =>
            {
                All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(dialog).OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
            });
        }

        /// <summary>
        /// Closes the next message box; its text goes to the returned list.
        /// </summary>
        public static List<string> CloseMessage()
        {
            List<string> texts = new List<string>();
            Answer(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                texts.Add(Get<string>(box, "msgbox_text"));
                box.Close();
            });
            return texts;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Writes a SWF header of the given frame size: FWS, or CWS with a zlib body.
        /// </summary>
        public static string Swf(int width, int height, bool compressed)
        {
            // A RECT of 5-bit size 16, then Xmin, Xmax, Ymin, Ymax of 16 bits each, in twips.
            byte[] rect = new byte[9];
            int[] values = { 0, width * 20, 0, height * 20 };
            int position = 0;
            Write(rect, ref position, 16, 5);
            foreach (int value in values)
            {
                Write(rect, ref position, value, 16);
            }
            byte[] body = rect.Concat(new byte[] { 0, 24, 1, 0, 0, 0 }).ToArray();
            MemoryStream file = new MemoryStream();
            file.Write(new byte[] { (byte)(compressed ? 'C' : 'F'), (byte)'W', (byte)'S', 10, (byte)(8 + body.Length), 0, 0, 0 }, 0, 8);
            if (compressed)
            {
                file.Write(new byte[] { 0x78, 0x9C }, 0, 2);
                using (DeflateStream deflate = new DeflateStream(file, CompressionMode.Compress, true))
                {
                    deflate.Write(body, 0, body.Length);
                }
            }
            else
            {
                file.Write(body, 0, body.Length);
            }
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".swf");
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        private static void Write(byte[] data, ref int position, int value, int count)
        {
            for (int i = count - 1; i >= 0; i--, position++)
            {
                if ((value >> i & 1) != 0)
                {
                    data[position >> 3] |= (byte)(0x80 >> (position & 7));
                }
            }
        }
    }
}
