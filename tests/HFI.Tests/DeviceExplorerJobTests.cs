/*
 * Drives the Device Explorer's main form as a user would, reaching its private controls through
 * Private and answering the dialogs it opens with a Dialogs watcher. Each test gets a fresh
 * temporary folder: XDG_CONFIG_HOME points there, so the saved device list stays per test, and
 * IBS_BUS_FILE names a bus.txt there whose lines are the modules that a bus read finds. The
 * constructor writes that file before the form starts. Bus reads finish asynchronously, so tests
 * pump the message loop until the form reports Idle again. Dispose clears the folder again.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RenbeTo.AboutForm;
using RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper;
using RenbeTo.Tools.HFI_DeviceExplorer;
using Xunit;

namespace HFI.Tests
{
    /// <summary>
    /// The jobs of the HFI Device Explorer, each run through its main form as a user runs it, with
    /// the driver stand-in's controller behind a device at 127.0.0.1.
    /// </summary>
    public class DeviceExplorerJobTests : IDisposable
    {
        /// <summary>
        /// An input module, an output module and a PCP module with 4 words of data.
        /// </summary>
        internal const string Bus = "00 01 C8 02\n00 02 C8 01\n00 03 42 C3\n";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and its own
        /// form.
        /// </summary>
        private readonly string _folder = Files.NewFolder();
        private FrmMain _form;

        public DeviceExplorerJobTests()
        {
            // Both variables must be set before Start, because the form loads its device list
            // while it is being created, as the restart test shows.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _folder);
            Environment.SetEnvironmentVariable("IBS_BUS_FILE", Path.Combine(_folder, "bus.txt"));
            File.WriteAllText(Path.Combine(_folder, "bus.txt"), Bus);
            _form = Start();
        }

        public void Dispose()
        {
            // Lets messages still queued for the form, such as the Dialogs watcher's BeginInvoke
            // callbacks, run before the form is disposed.
            Application.DoEvents();
            _form.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Directory.Delete(_folder, true);
        }

        private static FrmMain Start()
        {
            // Any message box the form shows while starting is answered with OK, so Show cannot
            // block the test.
            using (new Dialogs())
            {
                FrmMain form = new FrmMain();
                form.Show();
                return form;
            }
        }

        /// <summary>
        /// Private.Field walks up the base types until it finds the named field, so controls
        /// declared on a base form are found too.
        /// </summary>
        private T Control<T>(string name)
        {
            return Private.Field<T>(_form, name);
        }

        private ListBox Devices
        {
            get { return Control<ListBox>("lbxDeviceList"); }
        }

        /// <summary>
        /// Fills the device editor as a user does and clicks OK.
        /// </summary>
        private static Action<Form> EditDevice(string name, string address, string watchdog)
        {
            // The Dialogs watcher runs this action on the editor's own thread through BeginInvoke.
            // Clicking OK makes the editor validate the texts; with the watchdog "soon" the first
            // test sees an integer error and still finds the device listed.
            return editor =>
            {
                Private.Field<TextBox>(editor, "_txtDeviceName").Text = name;
                Private.Field<TextBox>(editor, "_txtIpAddress").Text = address;
                Private.Field<TextBox>(editor, "_tbxProcessDataWatchdog").Text = watchdog;
                Private.Field<RadioButton>(editor, "_rbtnPnPMode").Checked = true;
                Private.Field<Button>(editor, "_btnOk").PerformClick();
            };
        }

        private Dialogs AddDevice(string name, string address, string watchdog)
        {
            // The watcher is created before the click, so its snapshot of open forms leaves out
            // the editor and the editor gets filled. It is returned after disposal so the caller
            // can still read the messages it kept.
            Dialogs dialogs = new Dialogs { Fill = EditDevice(name, address, watchdog) };
            using (dialogs)
                Control<Button>("btnAddDevice").PerformClick();
            return dialogs;
        }

        private void PumpUntil(Func<bool> done)
        {
            Stopwatch time = Stopwatch.StartNew();
            // The wait gives up after 10000 ms without throwing, so a read that never ends shows
            // up as a failed assertion afterwards.
            while (!done() && time.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // One last pump runs handlers that were queued just as the condition became true.
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks Read Bus Configuration and waits until the read has ended; returns the texts the
        /// state box showed.
        /// </summary>
        private string[] ReadBusConfiguration()
        {
            GroupBox devices = Control<GroupBox>("gbxManageDevices");
            TextBox state = Control<TextBox>("txtDeviceState");
            // Every text seen while waiting is kept, so a test can prove that the box left Idle
            // during the read.
            var states = new System.Collections.Generic.List<string>();
            Control<Button>("btnReadConfiguration").PerformClick();
            PumpUntil(() =>
            {
                states.Add(state.Text);
                // Idle alone is not enough; the device group must also be enabled again, which
                // marks the end of the read.
                return devices.Enabled && state.Text == "Idle";
            });
            return states.ToArray();
        }

        private string[][] Rows
        {
            get
            {
                // SubItems includes the item's own text at index 0, so each row starts with the
                // module name; with nothing read the result is empty.
                return Control<ListView>("listView1").Items.Cast<ListViewItem>()
                    .Select(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
            }
        }

        [Fact]
        public void ManageDevices_ByButtonsMenusKeysAndDoubleClick()
        {
            Dialogs added = AddDevice("PLC", "127.0.0.1", "soon");
            Assert.Equal("The entered value \"Process Data Watchdog\" is not an integer", added.Text);
            Assert.Equal("PLC (127.0.0.1)", Devices.SelectedItem.ToString());

            // The double-click edits the selected device in place, so the list still holds one
            // device.
            using (new Dialogs { Fill = EditDevice("Line 2", "localhost", "250") })
                Private.Call(Devices, "OnDoubleClick", EventArgs.Empty);
            Device edited = (Device)Devices.Items[0];
            Assert.Equal("Line 2 (localhost)", edited.ToString());
            Assert.Equal(250, edited.ProcessDataWatchdogTime);
            Assert.True(edited.PlugPlaySetting);

            // Insert adds a new device after the edited one.
            using (new Dialogs { Fill = EditDevice("Spare", "127.0.0.2", "500") })
                Private.Call(_form, "lbxDeviceList_KeyDown", Devices, new KeyEventArgs(Keys.Insert));
            Assert.Equal(new[] { "Line 2 (localhost)", "Spare (127.0.0.2)" }, Devices.Items.Cast<object>().Select(d => d.ToString()));

            // Answering No to the delete question keeps both devices.
            using (new Dialogs { Answer = DialogResult.No })
                Control<MenuItem>("mnuDeleteDevice").PerformClick();
            Assert.Equal(2, Devices.Items.Count);
            using (Dialogs dialogs = new Dialogs { Answer = DialogResult.Yes })
            {
                // Delete asks with the device's name and removes it on Yes, after which the
                // remaining device is selected.
                Private.Call(_form, "lbxDeviceList_KeyDown", Devices, new KeyEventArgs(Keys.Delete));
                Assert.Equal("Do you want to delete Spare", dialogs.Text);
            }
            Assert.Equal("Line 2 (localhost)", Devices.SelectedItem.ToString());
            Assert.Equal(1, Devices.Items.Count);
        }

        [Fact]
        public void DeviceList_IsKeptAcrossRestarts()
        {
            AddDevice("PLC", "127.0.0.1", "300");
            // Closing the form saves the list to the configuration folder that the second form
            // reads.
            _form.Close();

            // Messages collects any box the new form shows; an empty list means it loaded the
            // saved list without complaint.
            using (Dialogs dialogs = new Dialogs())
            {
                _form = new FrmMain();
                _form.Show();
                Assert.Empty(dialogs.Messages);
            }
            Device kept = (Device)Devices.SelectedItem;
            Assert.Equal("PLC (127.0.0.1)", kept.ToString());
            Assert.Equal(300, kept.ProcessDataWatchdogTime);
        }

        [Fact]
        public void ReadBusConfiguration_ListsTheModulesAndWritesTheDeviceSettings()
        {
            AddDevice("PLC", "127.0.0.1", "500");
            TextWriter console = Console.Out;
            System.IO.StringWriter requests = new System.IO.StringWriter();
            // The requests sent to the controller are printed to the console, so the console is
            // redirected to capture them.
            Console.SetOut(requests);
            string[] states;
            try
            {
                states = ReadBusConfiguration();
            }
            finally
            {
                // Restored in finally so a failed read cannot leave later tests writing into this
                // writer.
                Console.SetOut(console);
            }

            Assert.Equal(new[]
            {
                new[] { "MODULE_1", "2", "0", "-", "8", "-" },
                new[] { "MODULE_2", "1", "-", "0", "8", "-" },
                new[] { "MODULE_3", "195", "2", "2", "8", "2" },
            }, Rows);
            Assert.Contains(states, s => s != "Idle" && s != "-");
            Assert.Equal("Idle", states.Last());
            // The first six printed lines are skipped. The last line ends with 00 00 01 F4, the
            // watchdog 500 written high byte first, as the rule tests show for
            // Int32ToByteArray(500, 4).
            Assert.Equal(new[]
            {
                "07 50 00 04 00 01 22 40 00 00 00 01",
                "07 50 00 04 00 01 22 75 00 00 00 00",
                "07 50 00 04 00 01 22 93 00 00 01 F4",
            }, requests.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(6));
        }

        [Fact]
        public void RenameModule_TheNewNameIsUsedInTheCsv()
        {
            AddDevice("PLC", "127.0.0.1", "500");
            ReadBusConfiguration();
            ListView modules = Control<ListView>("listView1");

            // A null label is what a cancelled edit passes; the last assertion shows that it
            // leaves MODULE_1's name unchanged.
            Private.Call(_form, "listView1_AfterLabelEdit", modules, new LabelEditEventArgs(2, "Drive"));
            Private.Call(_form, "listView1_AfterLabelEdit", modules, new LabelEditEventArgs(0, null));

            // The third module has both inputs and outputs, so its string has an _IN and an _OUT
            // line, both named after the new label.
            Assert.Equal("16\t'Drive_IN'\t1\t8\t0\t0\t2\t2\t'Drive'" + Environment.NewLine + "16\t'Drive_OUT'\t2\t8\t0\t0\t2\t2\t'Drive'",
                ((Module)modules.Items[2].Tag).GenerateString(false));
            Assert.Equal("16\t'MODULE_1_IN'\t1\t8\t0\t0\t0\t255\t'MODULE_1'", ((Module)modules.Items[0].Tag).GenerateString(false));
        }

        [Fact]
        public void CreateCsv_WritesTheFileTheCodeGeneratorReads()
        {
            // A bus terminal without process data first: it gets no line in the CSV.
            File.WriteAllText(Path.Combine(_folder, "bus.txt"), "00 01 00 08\n00 02 C8 02\n00 03 C8 01\n00 04 42 C3\n");
            AddDevice("PLC", "127.0.0.1", "500");
            ReadBusConfiguration();
            string csv = Path.Combine(_folder, "bus.csv");
            using (Dialogs dialogs = new Dialogs { FileName = csv })
            {
                Control<MenuItem>("menuItemCreateCSV").PerformClick();
                Assert.Equal("The file \"" + csv + "\" was successfully written!", dialogs.Text);
            }

            // Four variable lines plus one other line; the terminal without process data adds
            // nothing.
            Assert.Equal(5, File.ReadAllLines(csv).Length);
            // The file is read back with the code generator's own parser, using tab, semicolon and
            // single quote as it expects.
            Entries table = new Entries(Parsing.ReadCSV(new MemoryStream(File.ReadAllBytes(csv)), "\t", ";", "'"));
            Assert.True(Parsing.isFilterable(table));
            ArrayList variables = Parsing.toVariables(Parsing.Filter(table), ";");
            Assert.Equal(new[] { "MODULE_2_IN", "MODULE_3_OUT", "MODULE_4_IN", "MODULE_4_OUT" }, variables.Cast<Variable>().Select(v => v.PdName));
            // Only the module with PCP data has a partner, so Single also checks that there is
            // exactly one.
            Variable pcp = (Variable)Parsing.findPCPPartner(variables).Cast<Variable>().Single();
            Assert.Equal("MODULE_4", pcp.DeviceName);
            Assert.Equal(2, pcp.CR[0]);
        }

        [Fact]
        public void AboutDialog_ShowsNameAndVersionInAReadableLayout()
        {
            using (FrmAbout about = new FrmAbout())
            {
                about.Show();
                Assert.Equal("About HFI Device Explorer", about.Text);
                Assert.Equal("HFI Device Explorer" + Environment.NewLine + "Version : 3.00" + Environment.NewLine, Private.Field<Label>(about, "_lblSoftware").Text);
                Layout.AssertReadable(about);
            }
        }

        [Fact]
        public void WrongAddressOrName_IsReportedAndNothingIsRead()
        {
            // The address cannot be resolved, so the read is refused at once: the controls stay
            // enabled and no rows appear.
            AddDevice("PLC", "wrong name", "500");
            using (Dialogs dialogs = new Dialogs())
            {
                Control<Button>("btnReadConfiguration").PerformClick();
                Assert.StartsWith("IP-Address or DNS-Name \"wrong name\" is wrong!", dialogs.Text);
            }
            Assert.True(Control<GroupBox>("gbxManageDevices").Enabled);
            Assert.True(Control<Button>("btnReadConfiguration").Enabled);
            Assert.Empty(Rows);
        }

        [Fact]
        public void ControllerThatDoesNotAnswer_IsReportedAndTheReadEnds()
        {
            AddDevice("PLC", "127.0.0.1", "500");
            File.Delete(Path.Combine(_folder, "bus.txt"));
            using (Dialogs dialogs = new Dialogs())
            {
                // The read runs inside the watcher, so the error box is answered while PumpUntil
                // keeps the loop running, and the read still ends.
                ReadBusConfiguration();
                Assert.Equal("The driver interface can't connect to device 127.0.0.1", dialogs.Text);
            }
            Assert.True(Control<Button>("btnReadConfiguration").Enabled);
            Assert.Empty(Rows);
        }

        [Fact]
        public void UnhandledError_IsReportedWithTheEnvironmentAndEndsTheProgram()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                // The handler is called directly with a null sender. The report names the source
                // and carries the exception's message, and the form is hidden afterwards.
                Private.Call(_form, "Application_ThreadException", null, new ThreadExceptionEventArgs(new InvalidOperationException("lost")));
                Assert.StartsWith("Error Source = Application", dialogs.Text);
                Assert.Contains("lost", dialogs.Text);
            }
            Assert.False(_form.Visible);
        }
    }
}
