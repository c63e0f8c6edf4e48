using Host;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// A logged-in robot of another protocol than the host's iPad one.
    /// </summary>
    public sealed class WebClient : Chat.Framework.WXSdk.WeixinBase
    {
        public WebClient(string weixinHao, string nick)
        {
            WeixinHao = weixinHao;
            User = new Chat.Framework.DBA.WXUser { Username = weixinHao, Nick = nick };
        }
    }

    /// <summary>
    /// The stand-in host on a data folder of its own, started as the program starts it.
    /// </summary>
    public sealed class TestHost : IDisposable
    {
        public string DataFolder { get; }
        public BotHost Host { get; private set; }

        private readonly Dictionary<string, string> settings;

        /// <param name="settings">host.settings values to take the place of, besides the data folder.</param>
        public TestHost(string dataFolder = null, Dictionary<string, string> settings = null)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
            this.settings = settings ?? new Dictionary<string, string>();
            this.settings["data"] = DataFolder;
            Host = new BotHost(null, this.settings);
            Host.Start();
        }

        /// <summary>
        /// Runs host commands and returns what they printed, less the plug-ins' log lines (a
        /// plug-in whose CPS slots are unset logs that at every message).
        /// </summary>
        public List<string> Run(params string[] commands)
        {
            var before = Host.Output.Count;
            foreach (var command in commands) Host.Execute(command);
            return Host.Output.Skip(before).Where(l => !Host.Plugins.Any(p => l.StartsWith("[" + p.Name + "] "))).ToList();
        }

        /// <summary>
        /// Stops the plug-ins and starts them again on the same database.
        /// </summary>
        public void Restart()
        {
            Host.Execute("quit");
            Host.Dispose();
            Host = new BotHost(null, settings);
            Host.Start();
        }

        public T OnUi<T>(Func<T> func) => Host.OnUi(func);

        /// <summary>
        /// Runs Host.exe as a user does, under faketime at the given clock, on this host's data
        /// folder; "#wait n" waits n seconds before the next line. Returns what it printed.
        /// </summary>
        public List<string> RunProcess(string clock, params string[] lines)
        {
            Host.Execute("quit");
            Host.Dispose();
            var info = new System.Diagnostics.ProcessStartInfo("faketime", "'" + clock + "' mono " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.exe") + " data=" + DataFolder)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            var output = new List<string>();
            using (var process = System.Diagnostics.Process.Start(info))
            {
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
                process.BeginOutputReadLine();
                foreach (var line in lines.Concat(new[] { "quit" }))
                {
                    if (line.StartsWith("#wait ")) System.Threading.Thread.Sleep(int.Parse(line.Substring(6)) * 1000);
                    else process.StandardInput.WriteLine(line);
                }
                process.StandardInput.Close();
                process.WaitForExit(60000);
                process.WaitForExit();
            }
            Host = new BotHost(null, new Dictionary<string, string> { { "data", DataFolder } });
            Host.Start();
            return output;
        }

        public T OpenForm<T>() where T : Form
        {
            var form = OnUi(() => Application.OpenForms.OfType<T>().LastOrDefault());
            if (form == null) throw new InvalidOperationException("no window " + typeof(T).Name + ": " + string.Join(" / ", Host.Output.Skip(Math.Max(0, Host.Output.Count - 5))));
            return form;
        }

        public static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Sets a property through the window's property grid, as a user would.
        /// </summary>
        public void SetInGrid(Form form, string displayName, object value) => OnUi(() =>
        {
            var found = GridItem(form, displayName);
            found.Item2.PropertyDescriptor.SetValue(found.Item1.SelectedObject, value);
            found.Item1.Refresh();
            return 0;
        });

        /// <summary>
        /// The window's property grid that shows the property, and the property's row in it.
        /// </summary>
        private static Tuple<PropertyGrid, GridItem> GridItem(Form form, string displayName)
        {
            foreach (var grid in All(form).OfType<PropertyGrid>().Where(g => g.SelectedObject != null))
            {
                var root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                var item = Items(root).FirstOrDefault(i => i.Label == displayName);
                if (item != null) return Tuple.Create(grid, item);
            }
            throw new ArgumentException("no property " + displayName);
        }

        /// <summary>
        /// Clicks a control as a user would, without waiting for a dialog it opens to close.
        /// </summary>
        public void Click(Control control)
        {
            control.BeginInvoke(new Action(() =>
            {
                if (control is LinkLabel link)
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                else
                    OnClick(control);
            }));
            OnUi(() => 0);
        }

        private static void OnClick(Control control) =>
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Waits for a window of type T (a message box when T is Form and title is given) to open.
        /// </summary>
        public T WaitForm<T>(Func<T, bool> match = null) where T : Form
        {
            for (int i = 0; i < 100; i++)
            {
                var form = OnUi(() => Application.OpenForms.OfType<T>().LastOrDefault(f => match == null || match(f)));
                if (form != null) return form;
                System.Threading.Thread.Sleep(100);
            }
            throw new TimeoutException("no window " + typeof(T).Name);
        }

        /// <summary>
        /// Waits until the host has printed a line that starts so, as a window's work goes on
        /// after the dialog that started it has closed.
        /// </summary>
        public void WaitFor(string start) => WaitFor(l => l.StartsWith(start));

        /// <summary>
        /// Waits until the host has printed a line that matches.
        /// </summary>
        public void WaitFor(Func<string, bool> match)
        {
            for (int i = 0; i < 100 && !Host.Output.Any(match); i++) System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Closes the message box with the given title, as its OK button would.
        /// </summary>
        public void CloseMessageBox(string title)
        {
            var box = WaitForm<Form>(f => f.Text == title);
            OnUi(() => { box.Close(); return 0; });
            WaitHidden(box);
        }

        /// <summary>
        /// Answers the message box with the given title as its button would.
        /// </summary>
        public void AnswerMessageBox(string title, DialogResult answer)
        {
            var box = WaitForm<Form>(f => f.Text == title);
            OnUi(() => { box.DialogResult = answer; return 0; });
            WaitHidden(box);
        }

        /// <summary>
        /// Waits until the box is hidden, so that the code that showed it has gone on before the
        /// test does.
        /// </summary>
        private void WaitHidden(Form box)
        {
            for (int i = 0; i < 100 && OnUi(() => box.Visible); i++) System.Threading.Thread.Sleep(100);
        }

        public static T Find<T>(Control parent, string name) where T : Control => All(parent).OfType<T>().First(c => c.Name == name);

        /// <summary>
        /// Opens a property's editor from the window's grid, types the lines into it and clicks OK.
        /// </summary>
        public void EditInGrid(Form form, string displayName, string text)
        {
            var open = OnUi(() => Application.OpenForms.Cast<Form>().ToList());
            var edited = new System.Threading.ManualResetEvent(false);
            form.BeginInvoke(new Action(() =>
            {
                var found = GridItem(form, displayName);
                found.Item1.SelectedGridItem = found.Item2;
                // The row's "..." button opens the editor and sets the value it returns.
                OnClick(All(found.Item1).OfType<Button>().First(b => b.Visible));
                edited.Set();
            }));
            var dialog = WaitForm<Form>(f => !open.Contains(f));
            OnUi(() => { All(dialog).OfType<TextBox>().First().Text = text; return 0; });
            Click(All(dialog).OfType<Button>().First(b => b.DialogResult == DialogResult.OK));
            // The new value is set after the editor's dialog has closed.
            edited.WaitOne(10000);
        }

        private static IEnumerable<GridItem> Items(GridItem item) =>
            new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Items));

        public void Dispose()
        {
            if (!Host.Stopped) Host.Execute("quit");
            Host.Dispose();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
