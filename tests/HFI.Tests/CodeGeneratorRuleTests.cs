/*
 * Checks the parsing and generation rules directly, without the wizard. Read turns CSV text into
 * an Entries table through Parsing.ReadCSV. Generate passes that table through Filter, toVariables
 * and findPCPPartner into a CopyTemplate that fills only the variable blocks of a shipped
 * template. The tests feed a few rows after the export's header and compare whole generated lines,
 * so the padding of names to a common width is checked too. IniFile is tested against a temporary
 * file.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper;
using RenbeTo.PxC_Library.Util;
using Xunit;

namespace HFI.Tests
{
    /// <summary>
    /// The rules the Code Generator's jobs rest on: reading and filtering the CSV file, and the
    /// code generated from it into the shipped templates.
    /// </summary>
    public class CodeGeneratorRuleTests
    {
        private const string Header = "PDLen\tPdName\tPdDir\tPdLen\tPdBytePos\tPdBitPos\tPdAss\tParaChan\tDeviceName\n";

        /// <summary>
        /// Defaults to the export's tab columns and apostrophe text delimiter; channels are split
        /// on ';', the same separator Generate passes to toVariables.
        /// </summary>
        private static Entries Read(string csv, string coldiv = "\t", string textdiv = "'")
        {
            return new Entries(Parsing.ReadCSV(new MemoryStream(Encoding.UTF8.GetBytes(csv)), coldiv, ";", textdiv));
        }

        /// <summary>
        /// Reads csv as the wizard does and generates its variables into a shipped template.
        /// </summary>
        internal static string Generate(string csv, string template, CopyTemplate.FileType type, bool compression = true)
        {
            // Runs the same chain as the wizard: filter the rows, turn them into variables, then
            // derive the PCP devices from those variables.
            ArrayList variables = Parsing.toVariables(Parsing.Filter(Read(csv)), ";");
            CopyTemplate generator = new CopyTemplate();
            generator.ControllerName = "plc";
            generator.IoDevices = variables;
            generator.PcpDevices = Parsing.findPCPPartner(variables);
            generator.MinimasterCompression = compression;
            generator.OnlyGenerateVariables = true;
            MemoryStream code = generator.GetSourceFileWithCodeContent(type, Path.Combine(Files.ProgramFolder, "Templates", template, "Program"));
            return Encoding.UTF8.GetString(code.ToArray());
        }

        [Fact]
        public void DuplicateNames_AreCommentedOutWhereDeclaredAndAdded()
        {
            string csv = Header + "8\t'Sensor'\t1\t8\t0\t0\t0\t255\t''\n8\t'Sensor'\t1\t8\t0\t0\t1\t255\t''\n";

            string cs = Generate(csv, "HFI_CSharp", CopyTemplate.FileType.cs);
            Assert.Contains("\n        private VarInput Sensor = new VarInput(0,PD_Length.Byte,8,0);", cs);
            Assert.Contains("\n//        private VarInput Sensor = new VarInput(1,PD_Length.Byte,8,0);", cs);
            Assert.Contains("\n//            plc.AddObject(Sensor);", cs);
            Assert.Contains("// TODO: VarInput Variable-Name found multiple times. Commented out the duplicate entries", cs);

            string vb = Generate(csv, "HFI_VB", CopyTemplate.FileType.vb);
            Assert.Contains("\n'    Private Sensor As VarInput = New VarInput(1,PD_Length.Byte,8,0)", vb);
            Assert.DoesNotContain("//", vb);
        }

        [Fact]
        public void Names_BecomeIdentifiersAndClashingPcpNamesGetTheirChannel()
        {
            // The name 1 Motor-A/B becomes _1_Motor_AB: the space and '-' become '_', '/' is
            // dropped, and the leading digit gets '_' in front. Two PCP devices both named Drive
            // are told apart by adding _CR and the second one's channel, 5.
            string csv = Header +
                "16\t'1 Motor-A/B'\t1\t16\t0\t0\t0\t255\t''\n" +
                "16\t'Drive_IN'\t1\t16\t0\t0\t2\t2\t'Drive'\n" +
                "16\t'Pump_IN'\t1\t16\t0\t0\t4\t5\t'Drive'\n";

            string cs = Generate(csv, "HFI_CSharp", CopyTemplate.FileType.cs);

            Assert.Contains("private VarInput _1_Motor_AB = new VarInput(0,PD_Length.Word,16,0);", cs);
            Assert.Contains("public PCP Drive       = new PCP(\"Drive\", 2);", cs);
            Assert.Contains("public PCP Drive_CR5   = new PCP(\"Drive_CR5\", 5);", cs);
            Assert.Contains("private void Drive_CR5_OnException(Exception ExceptionData)", cs);

            // In VB the PCP is declared WithEvents, which its Handles clauses require.
            string vb = Generate(Header + "16\t'Drive_IN'\t1\t16\t0\t0\t2\t2\t'ConveyorDrive'\n", "HFI_VB", CopyTemplate.FileType.vb);
            Assert.Contains("Public WithEvents ConveyorDrive As PCP = New PCP(\"ConveyorDrive\", 2)", vb);
        }

        [Fact]
        public void Size_ComesFromPDLenWithCompressionElseFromPdLen_AndOtherSizesAreByteArrays()
        {
            // Word has PDLen 16 and PdLen 8. Block and Input have 48 in both columns and are
            // declared with their address and a byte count of 6, that is 48 / 8.
            string csv = Header + "16\t'Word'\t2\t8\t0\t0\t0\t255\t''\n48\t'Block'\t2\t48\t0\t0\t2\t255\t''\n48\t'Input'\t1\t48\t0\t0\t4\t255\t''\n";

            string compressed = Generate(csv, "HFI_CSharp", CopyTemplate.FileType.cs);
            Assert.Contains("Word  = new VarOutput(0,PD_Length.Word,8,0);", compressed);
            Assert.Contains("Block = new VarOutput(2,6);", compressed);
            // With compression off, the size comes from PdLen 8, so Word is declared as Byte.
            Assert.Contains("Word  = new VarOutput(0,PD_Length.Byte,8,0);", Generate(csv, "HFI_CSharp", CopyTemplate.FileType.cs, false));
            string vb = Generate(csv, "HFI_VB", CopyTemplate.FileType.vb);
            Assert.Contains("Private Input As VarInput = New VarInput(4,6)" + Environment.NewLine, vb);
            Assert.Contains("Private Block As VarOutput = New VarOutput(2,6)" + Environment.NewLine, vb);
        }

        [Fact]
        public void Addresses_GiveBaseAndBitOffsetAndSortAsNumbers()
        {
            // PdAss 3.2 gives base 3 and bit offset 2, and 3.10 gives base 3 and bit offset 10.
            // The offsets are compared as numbers, so Early comes before Late, although 3.10 would
            // come first as text.
            string csv = Header + "1\t'Late'\t1\t1\t0\t0\t3.10\t255\t''\n1\t'Early'\t1\t1\t0\t0\t3.2\t255\t''\n";

            string cs = Generate(csv, "HFI_CSharp", CopyTemplate.FileType.cs);

            Assert.Contains("Early = new VarInput(3,PD_Length.Byte,1,2);", cs);
            Assert.Contains("Late  = new VarInput(3,PD_Length.Byte,1,10);", cs);
            Assert.True(cs.IndexOf("Early =") < cs.IndexOf("Late  ="));
        }

        [Fact]
        public void Filter_DropsRowsWithoutLengthOrAddress_AndNeedsEveryColumn()
        {
            // Of three rows, one is kept, one is dropped for PDLen 0, and one is dropped for the
            // non-numeric address @.
            Entries table = Read(Header +
                "8\t'Kept'\t1\t8\t0\t0\t0\t255\t''\n" +
                "0\t'NoLength'\t1\t8\t0\t0\t1\t255\t''\n" +
                "8\t'NoAddress'\t1\t8\t0\t0\t@\t255\t''\n");

            Assert.True(Parsing.isFilterable(table));
            Entries kept = Parsing.Filter(table);
            Assert.Equal(1, kept.Count);
            Assert.Equal("Kept", kept.GetAt(0).GetProperty("PdName"));
            // Without the DeviceName column, the table cannot be filtered at all.
            Assert.False(Parsing.isFilterable(Read(Header.Replace("\tDeviceName", "") + "8\t'x'\t1\t8\t0\t0\t0\t255\n")));
        }

        [Fact]
        public void ReadCsv_HonoursTextAndColumnDelimiters_AndTheChannelSplit()
        {
            // With the apostrophe as text delimiter, the comma inside 'a,b' is kept and the quotes
            // are removed; with no text delimiter, the same line splits into three raw fields.
            object[][] quoted = Parsing.ReadCSV(new MemoryStream(Encoding.UTF8.GetBytes("'a,b',c\n")), ",", ";", "'");
            Assert.Equal(new object[] { "a,b", "c" }, quoted[0]);
            object[][] unquoted = Parsing.ReadCSV(new MemoryStream(Encoding.UTF8.GetBytes("'a,b',c\n")), ",", ";", "");
            Assert.Equal(new object[] { "'a", "b'", "c" }, unquoted[0]);

            // ParaChan 7|9 is split on '|': the first channel, 7, lands in CR[0], and nCRs is
            // expected to be 1.
            Entries table = Parsing.Filter(Read(Header + "8\t'Drive'\t1\t8\t0\t0\t0\t7|9\t'Drive'\n"));
            Variable drive = (Variable)Parsing.toVariables(table, "|")[0];
            Assert.Equal(7, drive.CR[0]);
            Assert.Equal(1, drive.nCRs);
        }

        [Fact]
        public void IniFile_FindsKeysOfTheirSectionWithoutRegardToCase()
        {
            string path = Path.GetTempFileName();
            // The spaces around first are trimmed on read. Key exists only under Other, so asking
            // for it under Project gives "".
            File.WriteAllText(path, "[Project]\nName = first \n[Other]\nKey=other\n");
            IniFile ini = new IniFile(path);

            Assert.Equal("first", ini.IniReadValue("project", "NAME"));
            Assert.Equal("", ini.IniReadValue("Project", "Key"));
            Assert.Equal("", ini.IniReadValue("Missing", "Name"));
            // Once the file is deleted, every lookup returns "".
            File.Delete(path);
            Assert.Equal("", ini.IniReadValue("Project", "Name"));
        }
    }
}
