using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using CalnoMex;

namespace CalnoMex.Tests
{
    /// <summary>
    /// Drives the program's windows from a WinForms timer, the way a user would answer them.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Writes a capture file of the given records, "timestamp hex1 hex2" each.
        /// </summary>
        public static string CaptureFile(params string[] records)
        {
            string file = Path.Combine(Path.GetTempPath(), "comcap-" + Guid.NewGuid().ToString("N") + ".txt");
            StringBuilder sb = new StringBuilder();
            foreach (string r in records)
            {
                string[] p = r.Split(' ');
                sb.Append(p[0].PadLeft(9, '0') + " | " + p[1].Replace('_', ' ') + " | " + p[2].Replace('_', ' ') + "\r\n");
            }
            File.WriteAllText(file, sb.ToString(), Encoding.ASCII);
            return file;
        }

        public static string[] Records(string file)
        {
            return File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Launches the main window on a file as the program does, runs body in its message loop,
        /// then closes it.
        /// </summary>
        public static void WithWindow(string file, Action<CaptureForm> body)
        {
            Exception error = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                CaptureForm form = Application.OpenForms.OfType<CaptureForm>().First();
                try { body(form); }
                catch (Exception ex) { error = ex; }
                finally { form.Close(); timer.Dispose(); }
            };
            timer.Start();
            CaptureForm.Launch(file);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Answers the next dialog of type T that opens: set fills it, then it is closed with OK.
        /// </summary>
        public static void Answer<T>(Action<T> set, DialogResult result = DialogResult.OK) where T : Form
        {
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                timer.Stop();
                timer.Dispose();
                set(dlg);
                dlg.DialogResult = result;
            };
            timer.Start();
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Calls a menu handler of the window, as a click on that item does.
        /// </summary>
        public static void Click(CaptureForm form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
