using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The programs' forms, dialogs and static switches are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HFI.Tests
{
    /// <summary>
    /// Answers the dialogs that the code under test shows, as a user would: a message box with
    /// Answer (its text is kept in Messages), a file dialog by typing FileName and clicking its
    /// open or save button, any other new
    /// form with Fill. Mono shows them all as forms in Application.OpenForms.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string FileName;
        public Action<Form> Fill;

        private readonly HashSet<Form> _answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        private readonly Thread _watcher;
        private volatile bool _stop;

        public Dialogs()
        {
            _watcher = new Thread(Watch) { IsBackground = true };
            _watcher.Start();
        }

        private void Watch()
        {
            while (!_stop)
            {
                Thread.Sleep(20);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in forms.Where(f => f.IsHandleCreated && f.Visible && !_answered.Contains(f)))
                {
                    string kind = form.GetType().Name;
                    if (kind == "MessageBoxForm")
                    {
                        lock (Messages)
                            Messages.Add((string)Private.Field(form, "msgbox_text"));
                        _answered.Add(form);
                        DialogResult answer = Answer;
                        form.BeginInvoke(new Action(() => form.DialogResult = answer));
                    }
                    else if (kind == "DialogForm")
                    {
                        FileDialog dialog = (FileDialog)Private.Field(form, "owner");
                        _answered.Add(form);
                        form.BeginInvoke(new Action(() =>
                        {
                            Private.Field<ComboBox>(dialog, "fileNameComboBox").Text = FileName;
                            Private.Field<Button>(dialog, "openSaveButton").PerformClick();
                        }));
                    }
                    else if (Fill != null)
                    {
                        _answered.Add(form);
                        form.BeginInvoke(new Action(() => Fill(form)));
                    }
                }
            }
        }

        public string Text
        {
            get { lock (Messages) return string.Join(Environment.NewLine, Messages); }
        }

        public void Dispose()
        {
            _stop = true;
            _watcher.Join();
        }
    }

    /// <summary>
    /// Reaches the forms' private members, which are what a user clicks and reads.
    /// </summary>
    static class Private
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Field(object target, string name)
        {
            return FieldInfo(target, name).GetValue(target);
        }

        private static FieldInfo FieldInfo(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, Any) == null)
                type = type.BaseType;
            return type.GetField(name, Any);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)Field(target, name);
        }

        public static void SetField(object target, string name, object value)
        {
            FieldInfo(target, name).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, Any).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Raises a control's handler as a click does: handler(sender, EventArgs.Empty).
        /// </summary>
        public static void Click(object form, string handler, object sender = null)
        {
            Call(form, handler, sender, EventArgs.Empty);
        }
    }

    static class Files
    {
        /// <summary>
        /// A new empty folder under the system's temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "hfi-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The folder of the test run, where both programs' files are copied.
        /// </summary>
        public static string ProgramFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }

    static class Layout
    {
        /// <summary>
        /// Every visible control of form lies inside it and clear of the others.
        /// </summary>
        public static void AssertReadable(Form form)
        {
            Control[] shown = form.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
            Assert.All(shown, c => Assert.True(form.ClientRectangle.Contains(c.Bounds), c.Name));
            Assert.All(shown, c => Assert.DoesNotContain(shown, o => o != c && o.Bounds.IntersectsWith(c.Bounds)));
        }
    }
}
