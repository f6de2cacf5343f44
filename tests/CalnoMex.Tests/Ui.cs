using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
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
        // The first failure inside a dialog answer, thrown again by Check.
        static Exception error;

        public static void Check()
        {
            Exception ex = error;
            error = null;
            if (ex != null) ExceptionDispatchInfo.Capture(ex).Throw();
        }

        /// <summary>
        /// Writes a capture file of the given records, "timestamp hex1 hex2" each.
        /// </summary>
        public static string CaptureFile(params string[] records)
        {
            string file = NewPath(".txt");
            StringBuilder sb = new StringBuilder();
            foreach (string r in records)
            {
                string[] p = r.Split(' ');
                sb.Append(p[0].PadLeft(9, '0') + " | " + p[1].Replace('_', ' ') + " | " + p[2].Replace('_', ' ') + "\r\n");
            }
            File.WriteAllText(file, sb.ToString(), Encoding.ASCII);
            return file;
        }

        /// <summary>
        /// A path in the temporary folder where no file is yet.
        /// </summary>
        public static string NewPath(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "comcap-" + Guid.NewGuid().ToString("N") + extension);
        }

        public static string[] Records(string file)
        {
            return File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Launches the main window on a file as the program does, runs body in its message loop,
        /// then closes it.
        /// </summary>
        public static void WithWindow(string file, Action<CaptureForm> body, bool keepSettings = false)
        {
            // Each window starts from the default user settings unless the test keeps them.
            if (!keepSettings)
            {
                foreach (SettingsProperty setting in Settings.Properties)
                {
                    Settings[setting.Name] = TypeDescriptor.GetConverter(setting.PropertyType).ConvertFromInvariantString((string)setting.DefaultValue);
                }
            }
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                CaptureForm form = Application.OpenForms.OfType<CaptureForm>().First();
                try { body(form); }
                catch (Exception ex) { error = error ?? ex; }
                finally { form.Close(); timer.Dispose(); }
            };
            timer.Start();
            CaptureForm.Launch(file);
            Check();
        }

        /// <summary>
        /// Answers the next dialog that opens and matches: set fills it, then it closes with
        /// result (None leaves that to set). Gives up after five seconds.
        /// </summary>
        public static void Answer(Func<Form, bool> match, Action<Form> set, DialogResult result)
        {
            int ticks = 0;
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (dlg == null && ++ticks < 250) return;
                timer.Stop();
                timer.Dispose();
                if (dlg == null) return;
                try { set(dlg); }
                catch (Exception ex) { error = error ?? ex; }
                if (result != DialogResult.None) dlg.DialogResult = result;
            };
            timer.Start();
        }

        public static void Answer<T>(Action<T> set, DialogResult result = DialogResult.OK) where T : Form
        {
            Answer(f => f is T, f => set((T)f), result);
        }

        /// <summary>
        /// Answers the next file dialog with a path, as a user typing it and pressing Open/Save.
        /// </summary>
        public static void AnswerFile(string path)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            }, DialogResult.None);
        }

        /// <summary>
        /// Closes the next message box; the box tells whether one was shown.
        /// </summary>
        public static StrongBox<bool> AnswerMessage()
        {
            StrongBox<bool> shown = new StrongBox<bool>();
            Answer(f => f.GetType().Name == "MessageBoxForm", f => shown.Value = true, DialogResult.OK);
            return shown;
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

        /// <summary>
        /// The program's user settings (CalnoMex.Properties.Settings.Default).
        /// </summary>
        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(CaptureForm).Assembly.GetType("CalnoMex.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Puts the grid's cursor on a byte's hex cell of port 1 or port 2.
        /// </summary>
        public static void Cursor(CaptureForm form, int index, bool port1)
        {
            GridHelper helper = Get<GridHelper>(form, "m_Helper");
            DataGridView grid = Get<DataGridView>(form, "gridData");
            grid.CurrentCell = grid[helper.GetCol(index, port1), helper.GetRow(index)];
        }

        /// <summary>
        /// Selects bytes as a drag in selection mode does: anchored on start, ended on end.
        /// </summary>
        public static void Select(CaptureForm form, int start, int end, bool port1)
        {
            GridHelper helper = Get<GridHelper>(form, "m_Helper");
            ToolStripMenuItem mode = Get<ToolStripMenuItem>(form, "mnuEditSelectionMode");
            Cursor(form, start, port1);
            mode.Checked = true;
            Call(form, "gridData_CellMouseEnter", form, new DataGridViewCellEventArgs(helper.GetCol(end, port1), helper.GetRow(end)));
            mode.Checked = false;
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
