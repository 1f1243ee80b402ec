using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxteNor.CodeBuilder;
using Xunit;

namespace Tests
{
    /// <summary>Builder tests share one UI thread and run one at a time.</summary>
    [CollectionDefinition("Builder", DisableParallelization = true)]
    public class BuilderCollection { }

    /// <summary>
    /// Drives a code builder window on one UI thread: private handlers are called and private
    /// controls read by name, as the window's own events would.
    /// </summary>
    public static class Ui
    {
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath), "..", ".."));

        static Ui()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "bin", "registry"));
            Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs on the UI thread; message boxes shown meanwhile are closed and listed in Shown.</summary>
        public static T Run<T>(Func<T> action)
        {
            T result = default(T);
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                    closer.Tick += (s, e) => CloseMessageBoxes();
                    closer.Start();
                    try { result = action(); }
                    catch (Exception e) { error = e; }
                    finally { closer.Dispose(); done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new Exception("UI action failed", error);
            return result;
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        /// <summary>Caption and text of each message box closed so far.</summary>
        public static readonly List<string> Shown = new List<string>();

        static void CloseMessageBoxes()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Shown.Add(form.Text + ": " + (text == null ? "" : text.GetValue(form)));
                form.Close();
            }
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property != null)
                    return (T)property.GetValue(target, null);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    return method.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        static AppDomain as2Build;

        /// <summary>
        /// Runs the action in a domain that loads the AS2 build from its own folder, as that program
        /// runs: the ixteNor.dll there reads the AS2 skins beside it. The test assemblies are shadow
        /// copied, so that Mono binds their references afresh in that domain. The action captures nothing.
        /// </summary>
        public static void InAs2Build(CrossAppDomainDelegate action)
        {
            string bin = Path.Combine(Root, "bin");
            if (as2Build == null)
                as2Build = AppDomain.CreateDomain("AS2", null, new AppDomainSetup { ApplicationBase = bin, PrivateBinPath = "012_IxteNorCodeBuilder;Tests", ShadowCopyFiles = "true", ShadowCopyDirectories = Path.Combine(bin, "Tests") });
            as2Build.DoCallBack(new As2Call { Action = action }.Run);
        }

        /// <summary>A failure comes back as its text: xunit's exceptions cannot cross domains.</summary>
        [Serializable]
        class As2Call
        {
            public CrossAppDomainDelegate Action;
            public void Run()
            {
                try { Action(); }
                catch (Exception e) { throw new Exception(e.ToString()); }
            }
        }

        /// <summary>A shown code builder window with the deck opened as Browse opens it.</summary>
        public static MainForm Open(string deck)
        {
            MainForm form = new MainForm();
            form.Show();
            Call(form, "OpenPresentation", deck);
            return form;
        }

        /// <summary>Brings the control's tab forward and focuses it, as a user's click would: the handlers act on focused controls.</summary>
        public static T Focus<T>(Form form, string name) where T : Control
        {
            T control = Get<T>(form, name);
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            Application.DoEvents();
            control.Focus();
            Application.DoEvents();
            return control;
        }

        /// <summary>Answers the form's next file dialog with the path, typed and confirmed as a user would.</summary>
        public static void Answer(Form form, string dialog, string path)
        {
            FileDialog fd = Get<FileDialog>(form, dialog);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form shown = Get<Form>(fd, "form");
                if (shown == null || !shown.Visible)
                    return;
                timer.Dispose();
                Get<ComboBox>(fd, "fileNameComboBox").Text = path;
                Get<Button>(fd, "openSaveButton").PerformClick();
            };
            timer.Start();
        }

        /// <summary>The command line pane.</summary>
        public static string Code(Form form)
        {
            return Get<RichTextBox>(form, "richTextBoxConsoleCode").Text;
        }

        /// <summary>A control's event handler as the window wires it: (sender, EventArgs.Empty).</summary>
        public static void Click(object form, string handler, string sender = null)
        {
            Call(form, handler, sender == null ? form : Get<object>(form, sender), EventArgs.Empty);
        }
    }
}
