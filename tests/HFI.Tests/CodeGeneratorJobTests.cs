/*
 * Drives the Code Generator's wizard form as a user would. Each test gets a new frmMain, reaches
 * its private controls by their field names through Private.Field, presses buttons with
 * PerformClick, and then checks the selected tab page, label texts, error texts and generated
 * code. The constructor deletes settings.ini and repoints the template setting before the form is
 * shown. Dispose pumps pending messages, disposes the current form and removes the settings file
 * and the scratch folder, so every test starts from default CSV settings. File and message dialogs
 * are handled inside Dialogs scopes: FileName is set before a read, and Text or Messages are
 * checked afterwards. The project job runs through Program.RunFromTestFolder, and the text it
 * returns is split into the messages that job printed.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RenbeTo.AboutForm;
using RenbeTo.HFI.Tools.CodeGenerator;
using RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper;
using Xunit;

namespace HFI.Tests
{
    /// <summary>
    /// The jobs of the HFI Code Generator, each run through its wizard as a user runs it.
    /// </summary>
    public class CodeGeneratorJobTests : IDisposable
    {
        /// <summary>
        /// What the Device Explorer exports for two I/O modules and a PCP module named Drive.
        /// </summary>
        internal const string DeviceExplorerCsv =
            "PDLen\tPdName\tPdDir\tPdLen\tPdBytePos\tPdBitPos\tPdAss\tParaChan\tDeviceName\n" +
            "16\t'MODULE_1_IN'\t1\t8\t0\t0\t0\t255\t'MODULE_1'\n" +
            "16\t'MODULE_2_OUT'\t2\t8\t0\t0\t0\t255\t'MODULE_2'\n" +
            "16\t'Drive_IN'\t1\t8\t0\t0\t2\t2\t'Drive'\n" +
            "16\t'Drive_OUT'\t2\t8\t0\t0\t2\t2\t'Drive'\n";

        /// <summary>
        /// Scratch folder for the CSV files and the generated project; Dispose deletes it with
        /// everything inside it.
        /// </summary>
        private readonly string _folder = Files.NewFolder();
        /// <summary>
        /// Not readonly because the settings and generation tests replace the wizard with a new
        /// one; Dispose disposes whichever form is current at the end.
        /// </summary>
        private frmMain _form;

        public CodeGeneratorJobTests()
        {
            // Removing the CSV settings file first means a setting saved by an earlier test is not
            // loaded into this wizard.
            File.Delete("settings.ini");
            // Done before the form exists, so the path has already changed whenever the wizard
            // reads it.
            PointSettingAtShippedTemplates();
            _form = StartWizard();
        }

        public void Dispose()
        {
            // Takes the quit message of Application.Exit, which would end the next dialog.
            Application.DoEvents();
            _form.Dispose();
            // Removes any settings this test saved, then the scratch folder and all its files.
            File.Delete("settings.ini");
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The wizard lists the templates beside the program, that is beside the test host here;
        /// the setting points it at the templates copied beside the tests instead.
        /// </summary>
        private static void PointSettingAtShippedTemplates()
        {
            // The trailing slash makes the startup folder a directory URI, which MakeRelativeUri
            // needs; for example, startup C:\a\bin and templates C:\a\tests\Templates give
            // ../tests/Templates.
            Uri startup = new Uri(Application.StartupPath.TrimEnd('/') + "/");
            // UnescapeDataString turns escapes such as %20 back into the characters of the folder
            // names, because the setting holds a plain path relative to the program folder.
            string templates = Uri.UnescapeDataString(startup.MakeRelativeUri(new Uri(Path.Combine(Files.ProgramFolder, "Templates"))).ToString());
            // Settings is internal to the generator assembly, so its Default instance is fetched
            // by reflection.
            object settings = typeof(frmMain).Assembly.GetType("RenbeTo.HFI.Tools.CodeGenerator.Properties.Settings").GetProperty("Default").GetValue(null);
            // The property has only a getter, so the value is written through the string indexer
            // Item; this changes the in-memory value for this process only, and nothing is saved.
            settings.GetType().GetProperty("Item", new[] { typeof(string) }).SetValue(settings, templates, new object[] { "SourcePath_PrjTemplates" });
        }

        private static frmMain StartWizard()
        {
            frmMain form = new frmMain();
            // Show raises the form's Load event before the first simulated click.
            form.Show();
            return form;
        }

        /// <summary>
        /// Returns the current form's private control stored in the field of that designer name,
        /// cast to T.
        /// </summary>
        private T Control<T>(string name) where T : Control
        {
            return Private.Field<T>(_form, name);
        }

        private int Page
        {
            // The current page is the selected tab index; the tests use 1 for the CSV read, 2 for
            // method and template, 3 for the project folder, 4 for generation and 5 for CSV
            // settings.
            get { return Control<TabControl>("tabctrlPages").SelectedIndex; }
        }

        private void Click(string button)
        {
            Control<Button>(button).PerformClick();
        }

        private string WriteFile(string name, string text)
        {
            // Written into the scratch folder, so Dispose removes it; a second write with the same
            // name overwrites the first.
            string path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        private void ReadCsv(string text)
        {
            // The file's path is given to the Dialogs scope as FileName before the read button is
            // clicked, and the scope ends right after the click.
            using (new Dialogs { FileName = WriteFile("bus.csv", text) })
                Click("btnCsvFileRead");
        }

        private void ChooseTemplate(string method, string template)
        {
            // The generation method is clicked first, then the template is picked by its position
            // in the list; a name that is not listed gives IndexOf -1, which clears the selection.
            Control<RadioButton>(method).PerformClick();
            ListBox templates = Control<ListBox>("lbxValidTemplates");
            templates.SelectedIndex = templates.Items.IndexOf(template);
        }

        /// <summary>
        /// Next stays on page 1 until a CSV file is read, and on page 2 until a template is chosen.
        /// A single-file job then skips page 3 in both directions, while a project job with
        /// connection text goes through it.
        /// </summary>
        [Fact]
        public void WizardNavigation_UnlocksEachPageByItsRule()
        {
            Click("btnNext");
            Assert.Equal(1, Page);
            Click("btnNext");
            Assert.Equal(1, Page);

            ReadCsv(DeviceExplorerCsv);
            Click("btnNext");
            Assert.Equal(2, Page);
            Click("btnNext");
            Assert.Equal(2, Page);

            ChooseTemplate("rbtnGenerateSingleFile", "HFI_CSharp");
            Click("btnNext");
            Assert.Equal(4, Page);
            Click("btnBack");
            Assert.Equal(2, Page);

            ChooseTemplate("rbtnGenerateProject", "HFI_CSharp");
            Control<TextBox>("txtControllerConnection").Text = "127.0.0.1";
            Click("btnNext");
            Assert.Equal(3, Page);
            Click("btnNext");
            Assert.Equal(4, Page);
            Click("btnBack");
            Assert.Equal(3, Page);

            // Cancel ends the wizard and leaves the form hidden; disposing it is left to Dispose.
            Click("btnCancel");
            Assert.False(_form.Visible);
        }

        /// <summary>
        /// Five rows are counted, the header line included, and four pass the filter. The two rows
        /// with channel 2 and device Drive give one PCP, hence 4 + 1 PCP.
        /// </summary>
        [Fact]
        public void ReadCsvFile_ShowsRowsReadKeptAndVariables()
        {
            Click("btnNext");
            ReadCsv(DeviceExplorerCsv);

            Assert.Equal("5", Control<Label>("lblCsvFileRead").Text);
            Assert.Equal("4", Control<Label>("lblCsvFileFilterable").Text);
            Assert.Equal("4 + 1 PCP", Control<Label>("lblCsvFileTransform").Text);

            // An extra output row with no device name and channel 255 adds a fifth variable but no
            // PCP.
            ReadCsv(DeviceExplorerCsv + "8\t'Valve'\t2\t8\t0\t0\t3\t255\t\n");
            Assert.Equal("5 + 1 PCP", Control<Label>("lblCsvFileTransform").Text);

            // A single row with PDLen 0 is dropped, leaving no variables and no PCP.
            ReadCsv(DeviceExplorerCsv.Split('\n')[0] + "\n0\t'Spare'\t1\t0\t0\t0\t4\t255\t''\n");
            Assert.Equal("0", Control<Label>("lblCsvFileFilterable").Text);
            Assert.Equal("0 + 0 PCP", Control<Label>("lblCsvFileTransform").Text);
        }

        /// <summary>
        /// CSV settings chosen on page 5 and confirmed with OK must come back in a new wizard and
        /// govern the next read. A damaged settings file must fall back to the tab defaults without
        /// showing a message.
        /// </summary>
        [Fact]
        public void CsvSettings_SavedAreLoadedAgainAndUsedToRead()
        {
            Click("btnNext");
            Click("btnCsvSettings");
            Assert.Equal(5, Page);
            Control<RadioButton>("rbtnCsvSet_CD_Comma").PerformClick();
            Control<RadioButton>("rbtnCsvSet_PD_VertLine").PerformClick();
            // Quote is clicked and then Apostroph, so the last choice is what is saved, and the
            // reload checks for Apostroph.
            Control<RadioButton>("rbtnCsvSet_TD_Quote").PerformClick();
            Control<RadioButton>("rbtnCsvSet_TD_Apostroph").PerformClick();
            Click("btnCsvSettingsOk");

            // A fresh wizard can only know the choices by reading settings.ini again.
            _form.Dispose();
            _form = StartWizard();
            Click("btnNext");
            Click("btnCsvSettings");
            Assert.True(Control<RadioButton>("rbtnCsvSet_CD_Comma").Checked);
            Assert.True(Control<RadioButton>("rbtnCsvSet_PD_VertLine").Checked);
            Assert.True(Control<RadioButton>("rbtnCsvSet_TD_Apostroph").Checked);

            Click("btnNext");
            Assert.Equal(1, Page);
            // Tabs become commas, and the Drive rows' channel column becomes 2|3, split on the
            // chosen vertical line; the counts must match the tab export.
            ReadCsv(DeviceExplorerCsv.Replace('\t', ',').Replace(",2,'Drive'", ",2|3,'Drive'"));
            Assert.Equal("4 + 1 PCP", Control<Label>("lblCsvFileTransform").Text);
            Assert.Equal("Drive_IN", ((Variable)Private.Field<ArrayList>(_form, "Vars")[0]).PdName);

            // Overwriting the file with text that is not settings checks both that loading it
            // shows no message and that the column delimiter returns to tabulator.
            File.WriteAllText("settings.ini", "damaged");
            using (Dialogs dialogs = new Dialogs())
            {
                Click("btnCsvSettings");
                Assert.Equal("", dialogs.Text);
            }
            Assert.True(Control<RadioButton>("rbtnCsvSet_CD_Tabulator").Checked);
            Click("btnNext");
            ReadCsv(DeviceExplorerCsv);
            Assert.Equal("4 + 1 PCP", Control<Label>("lblCsvFileTransform").Text);
        }

        /// <summary>
        /// After a read, the method page lists both shipped templates and fills in myController as
        /// the instance name. An empty instance name, or a project job without connection text,
        /// keeps Next on page 2 and puts an error on that text box.
        /// </summary>
        [Fact]
        public void ChooseMethodAndTemplate_ListsTemplatesAndMarksMissingEntries()
        {
            Click("btnNext");
            ReadCsv(DeviceExplorerCsv);
            Click("btnNext");

            ChooseTemplate("rbtnGenerateSingleFile", "HFI_VB");
            Assert.Equal(new[] { "HFI_CSharp", "HFI_VB" }, Control<ListBox>("lbxValidTemplates").Items.Cast<string>().OrderBy(t => t));
            TextBox instance = Control<TextBox>("txtControllerInstanceName");
            Assert.Equal("myController", instance.Text);

            ErrorProvider errors = Private.Field<ErrorProvider>(_form, "errorProvider1");
            instance.Text = "";
            Click("btnNext");
            Assert.Equal(2, Page);
            Assert.Equal("Missing instance name", errors.GetError(instance));

            ChooseTemplate("rbtnGenerateProject", "HFI_VB");
            Click("btnNext");
            Assert.Equal(2, Page);
            Assert.Equal("Missing connection information", errors.GetError(Control<TextBox>("txtControllerConnection")));
        }

        /// <summary>
        /// Runs a single-file job for the given template with controller name plc and returns the
        /// code shown in the result window. The finished job disposes the wizard, so a new one is
        /// started for the caller and for Dispose.
        /// </summary>
        private string GenerateVariables(string template)
        {
            Click("btnNext");
            ReadCsv(DeviceExplorerCsv);
            Click("btnNext");
            ChooseTemplate("rbtnGenerateSingleFile", template);
            Control<TextBox>("txtControllerInstanceName").Text = "plc";
            Click("btnNext");
            using (Dialogs dialogs = new Dialogs())
            {
                Click("btnNext");
                Assert.Equal("Generation successful.\n", dialogs.Text);
            }
            // Single throws unless exactly one result window is open, so this window is closed
            // before the next job.
            tbxGeneratedCode window = Application.OpenForms.OfType<tbxGeneratedCode>().Single();
            string code = window.Content.Text;
            window.Close();
            Assert.True(_form.IsDisposed);
            _form = StartWizard();
            return code;
        }

        /// <summary>
        /// Single-file output holds only the generated blocks, with no namespace or class around
        /// them: declarations, AddObject calls, and PCP objects with their handlers. The VB output
        /// binds the handlers with Handles rather than AddHandler.
        /// </summary>
        [Fact]
        public void GenerateVariables_ShowsTheBlocksOfTheCSharpAndTheVisualBasicTemplate()
        {
            string cs = GenerateVariables("HFI_CSharp");
            // The arguments are base address 0 from PdAss, Word from PDLen 16 under the default
            // compression, PdLen 8, and bit offset 0.
            Assert.Contains("private VarInput MODULE_1_IN  = new VarInput(0,PD_Length.Word,8,0);", cs);
            Assert.Contains("plc.AddObject(MODULE_2_OUT);", cs);
            // The PCP object takes the device name and channel 2 from the rows' ParaChan column.
            Assert.Contains("public PCP Drive        = new PCP(\"Drive\", 2);", cs);
            Assert.Contains("Drive.OnEnableReady += new EnableReadyHandler(Drive_OnEnableReady);", cs);
            Assert.Contains("private void Drive_OnException(Exception ExceptionData)", cs);
            Assert.DoesNotContain("namespace", cs);

            string vb = GenerateVariables("HFI_VB");
            Assert.Contains("Private MODULE_1_IN As VarInput = New VarInput(0,PD_Length.Word,8,0)", vb);
            Assert.Contains("plc.AddObject(MODULE_2_OUT)", vb);
            Assert.Contains("Private Sub Drive_OnEnableReady(ByVal Sender As Object) Handles Drive.OnEnableReady", vb);
            Assert.DoesNotContain(" AddHandler", vb);
            Assert.DoesNotContain("Public Class", vb);
        }

        [Fact]
        public void GenerateProject_CopiesLibrariesAndTemplateAndFillsTheParseFile()
        {
            // A file already in the target folder must bring the existing-folder message and be
            // gone afterwards, as the file list checks.
            string target = Path.Combine(_folder, "Project");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "old.txt"), "");

            // The messages come back joined by '|' in the order shown, with the form's state last.
            string[] messages = Program.RunFromTestFolder(nameof(GenerateVisualBasicProject), target).Split('|');

            Assert.StartsWith("Target project directory exist!", messages[0]);
            Assert.Equal("Generation successful.\n", messages[1]);
            // Launching the IDE was requested, and its failure is reported, but the wizard still
            // closes.
            Assert.StartsWith("Cannot start Visual Studio!", messages[2]);
            Assert.Equal("closed", messages[3]);
            Assert.Equal(new[] { "HFI_VB.sln", "Program.vb" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(f => f));
            Assert.True(File.Exists(Path.Combine(target, "Libraries", "README.txt")));
            string program = File.ReadAllText(Path.Combine(target, "Program.vb"));
            // The connection text fills the template's Connection line.
            Assert.Contains("    Private Connection As String = \"192.0.2.7\"", program);
            Assert.Contains("    Private MODULE_1_IN As VarInput = New VarInput(0,PD_Length.Word,8,0)", program);
            Assert.Contains("        myController.AddObject(Drive.ControllerConnection)", program);
            // No VB template marker may be left once the template is filled.
            Assert.DoesNotContain("'$", program);
        }

        /// <summary>
        /// The wizard run of GenerateProject_..., started from the tests' folder (see Program),
        /// since the Libraries folder is taken from beside the program. Prints the messages shown.
        /// </summary>
        internal static void GenerateVisualBasicProject(string target)
        {
            // A whole test instance is built so this run gets the same settings reset, template
            // path, wizard and cleanup as the other tests.
            using (CodeGeneratorJobTests wizard = new CodeGeneratorJobTests())
            {
                wizard.Click("btnNext");
                wizard.ReadCsv(DeviceExplorerCsv);
                wizard.Click("btnNext");
                wizard.ChooseTemplate("rbtnGenerateProject", "HFI_VB");
                wizard.Control<TextBox>("txtControllerConnection").Text = "192.0.2.7";
                wizard.Click("btnNext");
                wizard.Control<TextBox>("tbxProjectDirectory").Text = target;
                wizard.Click("btnNext");
                wizard.Control<CheckBox>("cbxGenerateLaunchIde").Checked = true;
                using (Dialogs dialogs = new Dialogs())
                {
                    wizard.Click("btnNext");
                    // The order written here, messages and then form state, is the order the
                    // calling test splits and checks.
                    Console.Write(string.Join("|", dialogs.Messages) + "|" + (wizard._form.IsDisposed ? "closed" : "open"));
                }
            }
        }

        /// <summary>
        /// The About box is checked without the wizard: its title, the two lines of its software
        /// label, and a readable layout.
        /// </summary>
        [Fact]
        public void AboutDialog_ShowsNameAndVersionInAReadableLayout()
        {
            using (frmAbout about = new frmAbout())
            {
                about.Show();
                Assert.Equal("About HFI Code Generator", about.Text);
                Assert.Equal("HFI Code Generator" + Environment.NewLine + "Version : 3.00" + Environment.NewLine, Private.Field<Label>(about, "lblSoftware").Text);
                Layout.AssertReadable(about);
            }
        }

        [Fact]
        public void UnhandledError_IsReportedWithTheEnvironmentAndEndsTheProgram()
        {
            // The outer exception wraps an inner one, so the report must show both messages on
            // separate lines, as EnvironmentInfo.GetErrorMessage joins them.
            Exception error = new InvalidOperationException("outer failure", new IOException("inner failure"));
            using (Dialogs dialogs = new Dialogs())
            {
                // The handler is private, so it is called by reflection with a null sender and the
                // event arguments that carry the error.
                Private.Call(_form, "Application_ThreadException", null, new ThreadExceptionEventArgs(error));
                Assert.StartsWith("Error Source = Application", dialogs.Text);
                Assert.Contains("outer failure" + Environment.NewLine + "inner failure", dialogs.Text);
                Assert.Contains("System.InvalidOperationException", dialogs.Text);
            }
            // After the report, the program ends and the wizard is no longer visible.
            Assert.False(_form.Visible);
        }
    }
}
