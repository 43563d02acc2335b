/*
 * Rewrites a C# or Visual Basic source template by replacing each marker line with generated code
 * for process-data variables and PCP objects. ModifyCodeFile gets the finished text as a memory
 * stream from GetSourceFileWithCodeContent and then overwrites a target file that already exists.
 * GetReplacedFileContent copies the template line by line, ParseLine finds markers, and
 * GenerateCode sends each marker name to one CG_ writer. Before each dispatch, GenerateCode sorts
 * IoDevices and PcpDevices and rewrites their names in place into identifiers, so the writers read
 * the names from the Variable objects. The file type, the open reader, the duplicate-name list and
 * the padding width are fields carried from call to call, so one instance handles one conversion
 * at a time.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper
{
    /// <summary>
    /// Fills the code-generator markers in a C# or Visual Basic template with declarations,
    /// registrations and event handlers for process-data and PCP objects, then writes the result
    /// over an existing target file. Set IoDevices and PcpDevices before calling ModifyCodeFile,
    /// because GenerateCode sorts and enumerates both lists for every marker.
    /// </summary>
    public class CopyTemplate
    {
        /// <summary>
        /// The member names double as file extensions: ModifyCodeFile and
        /// GetSourceFileWithCodeContent append "." plus ToString(), so cs reads and writes ".cs"
        /// files. undef gives ".undef", and ParseLine then finds no markers in it.
        /// </summary>
        public enum FileType
        {
            undef = 0,
            cs = 1,
            vb = 2
        }

        #region Variables

        private const string IdStartChar_CS = @"/*$";
        private const string IdEndChar_CS   = @"$*/";

        /// <summary>
        /// Visual Basic markers start with an apostrophe, e.g. "'$AddOutputs$'", so the VB compiler
        /// reads everything from the marker on as a line comment.
        /// </summary>
        private const string IdStartChar_VB = @"'$";
        private const string IdEndChar_VB   = @"$'";

        /// <summary>
        /// Set by GetSourceFileWithCodeContent and read by ParseLine and by every writer to choose
        /// between C# and VB syntax.
        /// </summary>
        private FileType _fileType;
        // Variablen für das Lesen der Original-Datei
        private FileStream _fsSource;
        /// <summary>
        /// Opened by GetSourceFileWithCodeContent and read by GetReplacedFileContent through this
        /// field. It is null after a failed open, which GetReplacedFileContent treats as no
        /// content.
        /// </summary>
        private StreamReader _srSource;
        /// <summary>
        /// Names already emitted in the current section. GenerateCode fills it with PCP device
        /// names to make them unique. CG_CreateInputs, CG_CreateOutputs, CG_AddInputs and
        /// CG_AddOutputs each replace it with a fresh list to detect repeated PdName values.
        /// </summary>
        private VarList _existingVariableNames;

        private string _sourceFileName = "";
        private string _fileExtension  = "";
        /// <summary>
        /// Widest variable name seen, used by CalculateSpace to align the text after names into one
        /// column. Only GenerateCode raises it and nothing lowers it, so it keeps the maximum over
        /// all markers this instance has processed.
        /// </summary>
        private int _varNameMaxLength   = 0;

        #endregion
        #region Properties

        /// <summary>
        /// Emitted verbatim as the receiver of the AddObject calls. Its length can also widen the
        /// padding after the type names in the declaration sections.
        /// </summary>
        public string ControllerName
        {
            get; set;
        }

        /// <summary>
        /// Process-data entries, enumerated as Variable; each becomes a VarInput or VarOutput
        /// depending on PdDir. GenerateCode sorts this list and rewrites PdName and DeviceName on
        /// its elements in place.
        /// </summary>
        public ArrayList IoDevices
        {
            get; set;
        }

        /// <summary>
        /// PCP entries, enumerated as Variable; each yields one PCP object per CR. GenerateCode
        /// sorts this list and rewrites DeviceName in place to a unique identifier.
        /// </summary>
        public ArrayList PcpDevices
        {
            get; set;
        }

        /// <summary>
        /// Chooses which length member of Variable sets the PD_Length size in
        /// InitVariableParameter: PDLen when true, PdLen when false.
        /// </summary>
        public bool MinimasterCompression
        {
            get; set;
        }

        public string ControllerConnection
        {
            get; set;
        }

        /// <summary>
        /// When true, GetReplacedFileContent drops every line that is not a marker and frames each
        /// generated section with blank lines. GenerateCode also skips the Connection marker, so
        /// the output holds only generated declarations and calls.
        /// </summary>
        public bool OnlyGenerateVariables
        {
            get; set;
        }

        #endregion
        #region CopyTemplate()

        /// <summary>
        /// The defaults select compressed lengths, a full file rewrite and a local connection
        /// address. IoDevices and PcpDevices stay null until the caller sets them.
        /// </summary>
        public CopyTemplate()
        {
            ControllerName         = "";
            MinimasterCompression  = true;
            OnlyGenerateVariables  = false;
            ControllerConnection   = "127.0.0.1";
        }

        #endregion

        #region Main

        /// <summary>
        /// Returns true only when the target file already existed and was overwritten. A missing
        /// target or an unreadable template returns false. Both file names are passed without
        /// extension, which is derived from type.
        /// </summary>
        public bool ModifyCodeFile(FileType type, string sourceFile ,string targetFile)
        {
            bool RetVal = false;

            // Den gesamten Inhalt der Quelldatei (mit Codestellen)inklusive Code holen   
            MemoryStream SourceStream = GetSourceFileWithCodeContent(type, sourceFile);
            // Null means the template could not be opened; GetSourceFileWithCodeContent has
            // already shown the error message.
            if (SourceStream == null)
                return RetVal;
            SourceStream.Seek(0, System.IO.SeekOrigin.Begin);

            string FileExtension = "." + type.ToString();
            
            // Zieldatei an den Quelldaten schreiben
            string TargetFileName = targetFile + FileExtension;
            // The target is only replaced, never created, so a new target file has to exist
            // beforehand.
            if (System.IO.File.Exists(TargetFileName))
            {
                // OpenWrite keeps the old contents and starts writing at offset 0, so the new
                // bytes overwrite the file from its beginning.
                System.IO.FileStream fs = System.IO.File.OpenWrite(TargetFileName);
                // GetBuffer returns the stream's whole internal array, which is usually longer
                // than the data, so only Length bytes are written.
                fs.Write(SourceStream.GetBuffer(), 0, (int)SourceStream.Length);
                // Cuts off whatever remained of a longer previous file; without this, a shorter
                // result would keep the old file's tail.
                fs.SetLength(SourceStream.Length);
                fs.Flush();
                fs.Close();
                RetVal = true;
            }

            // Speicherstream schließen
            SourceStream.Close();

            return RetVal;
        }

        /// <summary>
        /// Creates Memory Stream with source code File how to read the original file
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sourceFile"></param>
        public MemoryStream GetSourceFileWithCodeContent(FileType type, string sourceFile)
        {
            // ParseLine and the CG_ writers read these three fields later through the same
            // instance, so they are set before any line is read.
            _sourceFileName = sourceFile;
            _fileType       = type;
            _fileExtension  = "." + type;
            
            // File Streams für die Originaldatei öffnen
            try
            {
                // The template path is sourceFile plus the extension; for example, "Main" with
                // FileType.cs opens "Main.cs".
                _fsSource = new FileStream(_sourceFileName + _fileExtension, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                _srSource = new StreamReader(_fsSource);
            }
            catch (Exception)
            {
                // Close all stream
                if (_srSource != null)
                {
                    // The fields may still hold streams from an earlier call or from a
                    // half-finished open. Both are closed and set to null so that
                    // GetReplacedFileContent sees no reader.
                    _srSource.Close();
                }
                if (_fsSource != null)
                {
                    _fsSource.Close();
                }
                _srSource = null;
                _fsSource = null;

                // Execution continues after the message. The null reader then makes
                // GetReplacedFileContent return null, which is the caller's failure signal.
                MessageBox.Show("File open error " + _sourceFileName + _fileExtension, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Den gesamten Inhalt der Quelldatei inklusive Replace Code holen   
            MemoryStream SourceStream;
            // The finally block closes the template file whether generation succeeds or throws,
            // for example when short.Parse meets an address that is not a number.
            try
            {
                SourceStream = GetReplacedFileContent();
            }
            finally
            {
                // Close all stream
                if (_srSource != null)
                {
                    _srSource.Close();
                }
                if (_fsSource != null)
                {
                    _fsSource.Close();
                }
            }

            // Null after an open failure; otherwise a memory stream positioned at its end, which
            // the caller reads and closes.
            return SourceStream;
        }

        /// <summary>
        /// Copies the template line by line and replaces each marker line with the code
        /// GenerateCode writes for it. The marker line itself is never copied, so a marker with an
        /// unknown name simply disappears. Returns null when no reader is open.
        /// </summary>
        private MemoryStream GetReplacedFileContent()
        {
            MemoryStream msSource = new MemoryStream();

            // Memory Streams für die Orginaldaten erstellen
            StreamWriter SourceWriter = new StreamWriter(msSource);

            // A null reader means the open in GetSourceFileWithCodeContent failed.
            if (_srSource == null) return null;
            
            string ActualLine;
            // ReadLine strips each line ending and WriteLine adds Environment.NewLine, so the
            // output uses the platform's line endings whatever the template used.
            while ((ActualLine = _srSource.ReadLine()) != null)
            {
                int CodePosition;
                string CodeType;
                // StartComment der Quelldatei gefunden?
                if (ParseLine(ActualLine, out CodePosition, out CodeType))
                {
                    // In variables-only mode every section gets a blank line before and after it,
                    // because the template lines that would otherwise separate the sections are
                    // dropped.
                    if (OnlyGenerateVariables)
                        SourceWriter.WriteLine();

                    // Code einfügen
                    GenerateCode(CodeType, CodePosition, ActualLine, SourceWriter);

                    if (OnlyGenerateVariables)
                        SourceWriter.WriteLine();
                }
                else
                { // Die Zeile unverändert ausgeben
                    // Non-marker lines are copied unchanged, except in variables-only mode.
                    if (!OnlyGenerateVariables)
                        SourceWriter.WriteLine(ActualLine);
                }
            }
            
            // Schreibpuffer der Dateien auf den Stream übertragen
            SourceWriter.Flush();

            // The writer is flushed but not closed, because closing a StreamWriter also closes the
            // MemoryStream it wraps, and ModifyCodeFile still has to read that stream.
            return msSource;
        }

        /// <summary>
        /// Returns values of the codetype and the replace position
        /// </summary>
        /// <param name="Line"></param>
        /// <param name="Position"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool ParseLine(string Line, out int Position, out string Value)
        {
            int StartMarker;
            int EndMarker;
            int startMarkerLen;
            char[] CodeTyp = new char[0];
            // Callers look at these defaults, column 0 and an empty name, only when the method
            // returns false.
            Position = 0;
            Value = "";
            
            // get indicators
            if (_fileType == FileType.cs)
            {
                // IndexOf finds the first occurrence of each marker, so a line carries at most one
                // marker. Both markers must be present, with the end marker after the start
                // marker.
                StartMarker = Line.IndexOf(IdStartChar_CS);
                EndMarker   = Line.IndexOf(IdEndChar_CS);
                startMarkerLen = IdStartChar_CS.Length;
            }
            else if (_fileType == FileType.vb)
            {
                StartMarker = Line.IndexOf(IdStartChar_VB);
                EndMarker   = Line.IndexOf(IdEndChar_VB); 
                startMarkerLen = IdStartChar_VB.Length;
            }
            else
            {
                // Any other file type has no markers, so every line of the template is copied
                // unchanged.
                return false;
            }

            // Valid codegenerator token found?
            if ((StartMarker >= 0) && (EndMarker > 0) && (StartMarker < EndMarker))
            {
                Position = StartMarker;
                CodeTyp = new char[EndMarker - StartMarker - startMarkerLen];
                Line.CopyTo(StartMarker + startMarkerLen, CodeTyp, 0, EndMarker - StartMarker - startMarkerLen);
                Value = new string(CodeTyp);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs once per marker. It re-sorts both lists, rewrites their names in place into
        /// identifiers, raises the alignment width, and then calls the writer named by CodeType.
        /// The rewritten names stay on the Variable objects, so later sections and the caller see
        /// them. Always returns true.
        /// </summary>
        private bool GenerateCode(string CodeType, int CodePosition, string ActualLine, StreamWriter DestinationStream)
        {
            // Set IO-Device sort direction
            Variable.PCPSort = false;
            // Each list is sorted right after Variable.PCPSort is set: false for IoDevices, true
            // for PcpDevices. The flag is static, so its last value, true, stays set after this
            // method.
            IoDevices.Sort();
            // Set PCP-Device sort direction
            Variable.PCPSort = true;
            PcpDevices.Sort();

            // Create list, who have to check for doubled named variables
            // For example virtual and none virutal link between two communication ranges
            _existingVariableNames = new VarList();

            // Calc max variable name length for output alignment
            foreach (Variable Var in IoDevices)
            {
                // Variable name from device name and CR, if no device name exist
                string varName = "PCP_" + Var.CR[0]; // IO dev uses only CR[0]
                // An IO entry without a device name gets one from its first CR; CR 4, for example,
                // gives "PCP_4". The process-data writers name their fields by PdName, not by this
                // value.
                if (Var.DeviceName == "")
                    Var.DeviceName = varName;

                // test first char if it is a digit
                if (Char.IsDigit(Var.PdName[0]))
                {
                    // A leading digit gets an underscore so the result is a valid identifier, e.g.
                    // "1Temp" becomes "_1Temp".
                    Var.PdName = "_" + Var.PdName;
                }
                // remove not allowed chars
                for (int i = 0; i < Var.PdName.Length; i++)
                {
                    // Drops every character except letters, digits, underscore, hyphen and space.
                    // i steps back after each Remove so the character that moves into position i
                    // is tested too. Hyphens and spaces survive only to be replaced by underscores
                    // below. Example: "1 Temp-Sensor#" becomes "_1 Temp-Sensor#", then "_1
                    // Temp-Sensor", then "_1_Temp_Sensor".
                    if (!Char.IsLetterOrDigit(Var.PdName, i) && (Var.PdName[i] != '_') && (Var.PdName[i] != '-') && (Var.PdName[i] != ' '))
                    {
                        Var.PdName = Var.PdName.Remove(i, 1);
                        i--;
                    }
                }
                // replace not allowed chars   
                if (Var.PdName.IndexOf("/") != -1)
                {
                    Var.PdName = Var.PdName.Replace("/", "_");
                }   
                if (Var.PdName.IndexOf(" ") != -1)
                {
                    Var.PdName = Var.PdName.Replace(" ", "_");
                }
                if (Var.PdName.IndexOf("-") != -1)
                {
                    Var.PdName = Var.PdName.Replace("-", "_"); 
                }
                
                // set max length
                if (Var.PdName.Length > _varNameMaxLength)
                    _varNameMaxLength = Var.PdName.Length;
            }
            // PCP names go through the same rewrite. The digit test is guarded here because an
            // empty DeviceName is allowed; the writers turn an empty name into "PCP_" plus the CR
            // number.
            foreach (Variable Var in PcpDevices)
            {
                // test first char if it is a digit
                if ((Var.DeviceName != "") && Char.IsDigit(Var.DeviceName[0]))
                {
                    Var.DeviceName = "_" + Var.DeviceName;
                }
                // remove not allowed chars
                for (int i = 0; i < Var.DeviceName.Length; i++)
                {
                    if (!Char.IsLetterOrDigit(Var.DeviceName, i) && (Var.DeviceName[i] != '_') && (Var.DeviceName[i] != '-') && (Var.DeviceName[i] != ' '))
                    {
                        Var.DeviceName = Var.DeviceName.Remove(i, 1);
                        i--;
                    }
                }
                // replace not allowed chars   
                if (Var.DeviceName.IndexOf("/") != -1)
                {
                    Var.DeviceName = Var.DeviceName.Replace("/", "_");
                }
                if (Var.DeviceName.IndexOf(" ") != -1)
                {
                    Var.DeviceName = Var.DeviceName.Replace(" ", "_");
                }
                if (Var.DeviceName.IndexOf("-") != -1)
                {
                    Var.DeviceName = Var.DeviceName.Replace("-", "_");
                }

                // A duplicate gets "_CR" plus its first CR number appended until the name is
                // unused. Example: two devices named "Drive" with first CRs 3 and 7 become "Drive"
                // and "Drive_CR7"; if "Drive_CR7" were also taken, the result would be
                // "Drive_CR7_CR7". A second device with an empty name becomes "_CR" plus its CR
                // number.
                if (_existingVariableNames.Exist(Var.DeviceName))
                {
                    do
                    {
                        // add CR-Nr for unique device-names
                        Var.DeviceName = Var.DeviceName + "_CR" + Var.CR[0].ToString();
                    }  while (_existingVariableNames.Exist(Var.DeviceName));
                }
                // Every PCP name is registered, including an empty one, so the check above sees
                // all earlier devices for this marker.
                _existingVariableNames.AddVar(Var.DeviceName);

                // set max length
                if (Var.DeviceName.Length > _varNameMaxLength)
                    _varNameMaxLength = Var.DeviceName.Length;
            }

            // write result to destination file
            switch (CodeType)
            {
                // CodeType is compared exactly, including case and spaces. A name not in this list
                // writes nothing, and since the marker line is not copied either, it vanishes from
                // the output.
                case "CreateInputs"      :CG_CreateInputs      (CodePosition, DestinationStream); break;
                case "CreateOutputs"     :CG_CreateOutputs     (CodePosition, DestinationStream); break;
                case "CreatePCP_Objects"  :CG_CreatePCP_Objects (CodePosition, DestinationStream); break;
                // Skipped in variables-only mode, so that mode's output contains no connection
                // string.
                case "Connection"        :if (OnlyGenerateVariables == false) CG_ConnectionString  (CodePosition, ActualLine, DestinationStream); break;
                case "AddInputs"         :CG_AddInputs         (CodePosition, DestinationStream); break;
                case "AddOutputs"        :CG_AddOutputs        (CodePosition, DestinationStream); break;
                case "AddPCP_Objects"     :CG_AddPCP_Objects    (CodePosition, DestinationStream); break;
                case "CreatePCP_Callbacks":CG_CreatePCP_Callbacks(CodePosition, DestinationStream); break;
                case "CreatePCP_Events"   :CG_CreatePCP_Events  (CodePosition, DestinationStream); break;
            }

            return true;
        }

        private bool CG_CreateInputs(int CodePosition, StreamWriter DestinationStream)
        {
            short  BaseAddress;
            string Size;
            short  Length;
            short  BitOffset;
            bool   ByteArray;

            bool   existMultipleVariables   = false;
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);
            // A fresh list for this section, so duplicates are counted only among the input
            // declarations.
            _existingVariableNames = new VarList();

            if (DestinationStream == null)
                return false;

            OpenRegion(CodeIndention, "*** Create input variables", DestinationStream);
            foreach (Variable Var in IoDevices)
            {
                // Entries whose PdAss is "@" are skipped; short.Parse in InitVariableParameter
                // would throw on that address.
                if ((Var.PdDir == Direction.In) && (Var.PdAss != "@"))
                {
                    InitVariableParameter(Var, out BaseAddress, out Size, out Length, out BitOffset, out ByteArray);

                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);
                    // A repeated name is prefixed with the comment sign before the indentation, so
                    // the duplicate line starts at column 0 and only the first declaration of that
                    // name stays active.
                    if (_existingVariableNames.Exist(Var.PdName))
                    {
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("//");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("'");
                        }
                        existMultipleVariables = true;
                    }
                    // The indentation is the marker's column in spaces, so the section starts
                    // where the marker stood.
                    Line.Append(CodeIndention);
                    if (_fileType == FileType.cs)
                    {
                        Line.Append("private");
                        Line.Append(" ");
                        Line.Append("VarInput");
                        // Pads "VarInput" to the length of ControllerName when that is longer; a
                        // 12-character name, for example, adds 12 - 8 = 4 spaces, and shorter
                        // names add none.
                        Line.Append(CalcPreVarSpaces("VarInput", this.ControllerName, "VarInput"));
                        Line.Append(" ");
                        Line.Append(Var.PdName);
                        // Pads the name to _varNameMaxLength so the "= new" parts line up; a name
                        // at or over that width gets no padding.
                        Line.Append(CalculateSpace(_varNameMaxLength, Var.PdName.Length));
                        Line.Append(" = new ");
                    }
                    if (_fileType == FileType.vb)
                    {
                        // VB declarations are written without alignment padding.
                        Line.Append("Private ");
                        Line.Append(Var.PdName);
                        Line.Append(" As VarInput");
                        Line.Append(" = New ");
                    }
                    Line.Append("VarInput(");
                    Line.Append(BaseAddress);
                    Line.Append(",");
                    Line.Append(Size);
                    // Sizes with no PD_Length member use the two-argument byte-count constructor;
                    // a 24-bit entry, for example, gives "VarInput(10,3)". All other sizes also
                    // pass the bit length and bit offset, e.g. "VarInput(10,PD_Length.Word,16,0)".
                    if (ByteArray)
                    {
                        if (_fileType == FileType.cs)
                        {
                            Line.Append(");");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append(")");
                        }
                    }
                    else
                    {
                        Line.Append(",");
                        Line.Append(Length);
                        Line.Append(",");
                        Line.Append(BitOffset);
                        if (_fileType == FileType.cs)
                        {
                            Line.Append(");");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append(")");
                        }
                    }
                    DestinationStream.WriteLine(Line);

                    // The name is registered after writing, so the first occurrence stays active
                    // and only later ones are commented out.
                    _existingVariableNames.AddVar(Var.PdName);
                }
            }

            if (existMultipleVariables == true)
            {
                DestinationStream.WriteLine();
                // The note uses the file's comment sign so it stays a comment in either language,
                // and it appears once, after all entries.
                DestinationStream.WriteLine(CodeIndention + (_fileType == FileType.vb ? "'" : "//") + " TODO: VarInput Variable-Name found multiple times. Commented out the duplicate entries");
            }

            CloseRegion(CodeIndention, DestinationStream);

            return true;
        }   

        /// <summary>
        /// Same layout and duplicate handling as CG_CreateInputs, but for entries whose PdDir is
        /// Out, declaring VarOutput fields.
        /// </summary>
        private bool CG_CreateOutputs(int CodePosition, StreamWriter DestinationStream)
        {
            short BaseAddress;
            string Size;
            short Length;
            short BitOffset;
            bool   ByteArray;

            bool   existMultipleVariables   = false;
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);
            // Fresh list, so an output may share a name with an input without being commented out
            // in this section.
            _existingVariableNames = new VarList();

            if (DestinationStream == null)
                return false;

            OpenRegion(CodeIndention, "*** Create output variables", DestinationStream);
            foreach (Variable Var in IoDevices)
            {
                if ((Var.PdDir == Direction.Out) && (Var.PdAss != "@"))
                {
                    InitVariableParameter(Var, out BaseAddress, out Size, out Length, out BitOffset, out ByteArray);

                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);
                    if (_existingVariableNames.Exist(Var.PdName))
                    {
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("//");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("'");
                        }
                        existMultipleVariables = true;
                    }
                    Line.Append(CodeIndention);
                    if (_fileType == FileType.cs)
                    {
                        Line.Append("private");
                        Line.Append(" ");
                        Line.Append("VarOutput");
                        Line.Append(CalcPreVarSpaces("VarOutput", this.ControllerName, "VarOutput"));
                        Line.Append(" ");
                        Line.Append(Var.PdName);
                        Line.Append(CalculateSpace(_varNameMaxLength, Var.PdName.Length));
                        Line.Append(" = new ");
                    }
                    if (_fileType == FileType.vb)
                    {
                        Line.Append("Private ");
                        Line.Append(Var.PdName);
                        Line.Append(" As VarOutput");
                        Line.Append(" = New ");
                    }
                    Line.Append("VarOutput(");
                    Line.Append(BaseAddress);
                    Line.Append(",");
                    Line.Append(Size);
                    if (ByteArray)
                    {
                        if (_fileType == FileType.cs)
                        {
                            Line.Append(");");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append(")");
                        }
                    }
                    else
                    {
                        Line.Append(",");
                        Line.Append(Length);
                        Line.Append(",");
                        Line.Append(BitOffset);
                        if (_fileType == FileType.cs)
                        {
                            Line.Append(");");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append(")");
                        }
                    }
                    DestinationStream.WriteLine(Line);

                    _existingVariableNames.AddVar(Var.PdName);
                }
            }

            if (existMultipleVariables == true)
            {
                DestinationStream.WriteLine();
                DestinationStream.WriteLine(CodeIndention + (_fileType == FileType.vb ? "'" : "//") + " TODO: VarOutput Variable-Name found multiple times. Commented out the duplicate entries");
            }

            CloseRegion(CodeIndention, DestinationStream);

            return true;
        }  

        /// <summary>
        /// Writes one PCP field for each CR of every PCP entry. The field name is the device name,
        /// with "_CR" plus the CR number from its second CR on, or "PCP_" plus the CR number when
        /// the device name is empty.
        /// </summary>
        private bool CG_CreatePCP_Objects(int CodePosition, StreamWriter DestinationStream)
        {
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);

            OpenRegion(CodeIndention, "*** Create PCP variables", DestinationStream);
            foreach (Variable Var in PcpDevices)
            {
                for (int i = 0; i < Var.nCRs; i++)
                {
                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);

                    int crNr = Var.CR[i];
                    // The same naming rule is repeated in CG_AddPCP_Objects,
                    // CG_CreatePCP_Callbacks and CG_CreatePCP_Events. All four must agree so the
                    // generated fields, registrations, subscriptions and handler stubs refer to
                    // the same names.
                    string CRName = "PCP_" + crNr;
                    if (Var.DeviceName != "")
                        CRName = Var.DeviceName + (i > 0 ? "_CR" + crNr : "");

                    Line.Append(CodeIndention);
                    if (_fileType == FileType.cs)
                    {
                        Line.Append("public PCP");
                    }
                    if (_fileType == FileType.vb)
                    {
                        // VB declares the field WithEvents, which the Handles clauses of the VB
                        // stubs from CG_CreatePCP_Events require.
                        Line.Append("Public WithEvents");
                    }
                    Line.Append(CalcPreVarSpaces("PCP", this.ControllerName, "PCP"));
                    Line.Append(" ");
                    Line.Append(CRName);
                    Line.Append(CalculateSpace(_varNameMaxLength, CRName.Length));
                    if (_fileType == FileType.cs)
                    {
                        Line.Append(" = new ");
                    }
                    if (_fileType == FileType.vb)
                    {
                        Line.Append(" As PCP = New ");
                    }

                    // Example for device "Drive" at its second CR, 5: "public PCP Drive_CR5 = new
                    // PCP("Drive", 5);" (padding omitted).
                    Line.Append("PCP(\"");
                    // An empty device name is written as the text null inside quotes, so the
                    // constructor receives the string "null" rather than a null reference.
                    if (Var.DeviceName == "")
                    {
                        Line.Append("null");
                    }
                    else
                    {
                        Line.Append(Var.DeviceName);
                    }
                    Line.Append("\", ");
                    Line.Append(Var.CR[i].ToString());
                    if (_fileType == FileType.cs)
                    {
                        Line.Append(");");
                    }
                    if (_fileType == FileType.vb)
                    {
                        Line.Append(")");
                    }

                    DestinationStream.WriteLine(Line);
                }
            }
            CloseRegion(CodeIndention, DestinationStream);
            return true;
        }

        private bool CG_ConnectionString(int CodePosition, string ActualLine, StreamWriter DestinationStream)
        {
            StringBuilder Line = new StringBuilder();
            
            // Zeile Komplett löschen
            if (Line.Length > 0) 
                Line.Remove(0, Line.Length);

            Line.Append(ActualLine, 0, CodePosition);
            Line.Append("\"");
            Line.Append(ControllerConnection);
            Line.Append("\"");
            if (_fileType == FileType.cs)
            {
                Line.Append(";");
            }
            DestinationStream.WriteLine(Line);
            return true;
        }

        /// <summary>
        /// Writes one AddObject call on ControllerName per input entry, with the same filter and
        /// duplicate rule as CG_CreateInputs, e.g. "Ctrl.AddObject(Temp);". A call is commented out
        /// when its PdName repeats an earlier one.
        /// </summary>
        private bool CG_AddInputs(int CodePosition, StreamWriter DestinationStream)
        {
            bool existMultipleVariables = false;
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);
            _existingVariableNames = new VarList();

            if (DestinationStream == null)
                return false;

            if (_fileType == FileType.cs)
            {
                OpenRegion (CodeIndention, "*** Add Input variables", DestinationStream);
            }

            // VB gets a comment line instead of a region around these calls.
            if (_fileType == FileType.vb)
            {
                DestinationStream.WriteLine(CodeIndention + "'*** Add Input variables");
            }

            foreach (Variable Var in IoDevices)
            {
                if ((Var.PdDir == Direction.In) && (Var.PdAss != "@"))
                {
                    // Zeile Komplett löschen
                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);

                    if (_existingVariableNames.Exist(Var.PdName))
                    {
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("//");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("'");
                        }
                        existMultipleVariables = true;
                    }
                    Line.Append(CodeIndention);
                    Line.Append(ControllerName);
                    Line.Append(".AddObject(");
                    Line.Append(Var.PdName);
                    Line.Append(")");
                    if (_fileType == FileType.cs)
                    {
                        Line.Append(";");
                    }
                    DestinationStream.WriteLine(Line);
                    
                    _existingVariableNames.AddVar(Var.PdName);
                }
            }

            if (existMultipleVariables == true)
            {
                DestinationStream.WriteLine();
                DestinationStream.WriteLine(CodeIndention + (_fileType == FileType.vb ? "'" : "//") + " TODO: VarInput Variable-Name found multiple times. Commented out the duplicate entries");
            }

            if (_fileType == FileType.cs)
            {
                CloseRegion(CodeIndention, DestinationStream);
            }
            return true;
        }   

        /// <summary>
        /// Counterpart of CG_AddInputs for output entries; it keeps its own duplicate list,
        /// separate from the one for inputs.
        /// </summary>
        private bool CG_AddOutputs(int CodePosition, StreamWriter DestinationStream)
        {
            bool existMultipleVariables = false;
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);
            _existingVariableNames = new VarList();

            if (DestinationStream == null)
                return false;

            if (_fileType == FileType.cs)
            {
                OpenRegion(CodeIndention, "*** Add output variables", DestinationStream);
            }

            if (_fileType == FileType.vb)
            {
                DestinationStream.WriteLine(CodeIndention + "'*** Add output variables");
            }

            foreach (Variable Var in IoDevices)
            {
                if ((Var.PdDir == Direction.Out) && (Var.PdAss != "@"))
                {
                   // Zeile Komplett löschen
                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);

                    if (_existingVariableNames.Exist(Var.PdName))
                    {
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("//");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("'");
                        }
                        existMultipleVariables = true;
                    }
                    Line.Append(CodeIndention);
                    Line.Append(ControllerName);
                    Line.Append(".AddObject(");
                    Line.Append(Var.PdName);
                    Line.Append(")");
                    if (_fileType == FileType.cs)
                    {
                        Line.Append(";");
                    }
                    DestinationStream.WriteLine(Line);
                    
                    _existingVariableNames.AddVar(Var.PdName);
                }
            }

            if (existMultipleVariables == true)
            {
                DestinationStream.WriteLine();
                DestinationStream.WriteLine(CodeIndention + (_fileType == FileType.vb ? "'" : "//") + " TODO: VarOutput Variable-Name found multiple times. Commented out the duplicate entries");
            }

            if (_fileType == FileType.cs)
            {
                CloseRegion(CodeIndention, DestinationStream);
            }
            
            return true;
        }

        /// <summary>
        /// Registers each PCP object by passing its ControllerConnection member to AddObject, one
        /// call per CR.
        /// </summary>
        private bool CG_AddPCP_Objects(int CodePosition, StreamWriter DestinationStream)
        {
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);

            if (_fileType == FileType.cs)
            {
                OpenRegion(CodeIndention, "*** Add PCP variables", DestinationStream);
            }
            if (_fileType == FileType.vb)
            {
                DestinationStream.WriteLine(CodeIndention + "'*** Add PCP variables");
            }

            foreach (Variable Var in PcpDevices)
            {
                for (int i = 0; i < Var.nCRs; i++)
                {
                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);

                    int crNr = Var.CR[i];
                    string CRName = "PCP_" + crNr;
                    if (Var.DeviceName != "")
                        CRName = Var.DeviceName + (i > 0 ? "_CR" + crNr : "");

                    // Example: "Ctrl.AddObject(Drive_CR5.ControllerConnection);" in C#; VB gets
                    // the same line without the semicolon.
                    Line.Append(CodeIndention);
                    Line.Append(ControllerName);
                    Line.Append(".AddObject(");
                    Line.Append(CRName);
                    Line.Append(".ControllerConnection)");
                    if (_fileType == FileType.cs)
                    {
                        Line.Append(";");
                    }

                    DestinationStream.WriteLine(Line);
                }
            }
            if (_fileType == FileType.cs)
            {
                CloseRegion(CodeIndention, DestinationStream);
            }
            return true;
        }

        /// <summary>
        /// Writes four event subscriptions per PCP object, each followed by a blank line. The
        /// handler names are the object name plus a fixed suffix that CG_CreatePCP_Events also uses
        /// for its stubs, e.g. "Drive.OnEnableReady += new
        /// EnableReadyHandler(Drive_OnEnableReady);".
        /// </summary>
        private bool CG_CreatePCP_Callbacks(int CodePosition, StreamWriter DestinationStream)
        {
            string CodeIndention = new string(' ', CodePosition);
            
            string CodeEnable       = String.Empty;
            string CodeReadConfirm  = String.Empty;
            string CodeWriteConfirm = String.Empty;
            string CodeError        = String.Empty;

            if (_fileType == FileType.cs)
            {
                OpenRegion(CodeIndention, "*** Create PCP callbacks", DestinationStream);

                // Format strings in which {0} is the indentation and {1} the object name;
                // WriteLine(format, arg0, arg1) fills them in.
                CodeEnable       = "{0}{1}.OnEnableReady += new EnableReadyHandler({1}_OnEnableReady);";
                CodeReadConfirm  = "{0}{1}.OnReadConfirmationReceived += new ReadConfirmationReceiveHandler({1}_ReadConfirmationReceived);";
                CodeWriteConfirm = "{0}{1}.OnWriteConfirmationReceived += new WriteConfirmationReceiveHandler({1}_WriteConfirmationReceived);";
                CodeError        = "{0}{1}.OnException += new ExceptionHandler({1}_OnException);";
            }

            if (_fileType == FileType.vb)
            {
                // VB gets a comment header instead of a region around the subscriptions. The VB
                // event stubs subscribe with a Handles clause, so these lines are comments.
                DestinationStream.WriteLine(CodeIndention + "'*** Events from the PCP ");

                CodeEnable       = "{0}'AddHandler {1}.OnEnableReady, New EnableReadyHandler(AddressOf {1}_OnEnableReady)";
                CodeReadConfirm  = "{0}'AddHandler {1}.OnReadConfirmationReceived, New ReadConfirmationReceiveHandler(AddressOf {1}_ReadConfirmationReceived)";
                CodeWriteConfirm = "{0}'AddHandler {1}.OnWriteConfirmationReceived, New WriteConfirmationReceiveHandler(AddressOf {1}_WriteConfirmationReceived)";
                CodeError        = "{0}'AddHandler {1}.OnException, New ExceptionHandler(AddressOf {1}_OnException)";
            }

            foreach (Variable Var in PcpDevices)
            {
                for (int i = 0; i < Var.nCRs; i++)
                {
                    int crNr = Var.CR[i];
                    string CRName = "PCP_" + crNr;
                    if (Var.DeviceName != "")
                        CRName = Var.DeviceName + (i > 0 ? "_CR" + crNr : "");

                    // The same four lines repeat for each CR; only the object name changes.
                    DestinationStream.WriteLine(CodeEnable, CodeIndention, CRName);
                    DestinationStream.WriteLine();
                    
                    DestinationStream.WriteLine(CodeReadConfirm, CodeIndention, CRName);
                    DestinationStream.WriteLine();
                    
                    DestinationStream.WriteLine(CodeWriteConfirm, CodeIndention, CRName);
                    DestinationStream.WriteLine();
                    
                    DestinationStream.WriteLine(CodeError, CodeIndention, CRName);
                    DestinationStream.WriteLine();
                }
            }

            if (_fileType == FileType.cs)
            {
                CloseRegion(CodeIndention, DestinationStream);
            }
            return true;
        }

        private bool CG_CreatePCP_Events(int CodePosition, StreamWriter DestinationStream)
        {
            StringBuilder Line = new StringBuilder();
            string CodeIndention = new string(' ', CodePosition);

            if (_fileType == FileType.cs)
            {
                OpenRegion(CodeIndention, "*** Create PCP events", DestinationStream);
            }
            if (_fileType == FileType.vb)
            {
                DestinationStream.WriteLine(CodeIndention + "'*** Create PCP events");
            }

            foreach (Variable Var in PcpDevices)
            {
                for (int i = 0; i < Var.nCRs; i++)
                {
                    if (Line.Length > 0) 
                        Line.Remove(0, Line.Length);

                    int crNr = Var.CR[i];
                    string CRName = "PCP_" + crNr;
                    if (Var.DeviceName != "")
                        CRName = Var.DeviceName + (i > 0 ? "_CR" + crNr : "");

                    Line.Append(CodeIndention); // Codeeinrückung
                    if (_fileType == FileType.cs)
                    {
                        Line.Append("// ");
                    }
                    if (_fileType == FileType.vb)
                    {
                        Line.Append("'");
                    }
                    Line.Append("Callbacks from ");
                    Line.Append(CRName);
                    // The header names the object, so the four stubs of each CR form a visible
                    // group.
                    DestinationStream.WriteLine(Line);
                    DestinationStream.WriteLine();

                        // Each stub starts from an empty builder. Doc-comment lines go straight to
                        // the stream, while the signature is assembled in Line.
                        if (Line.Length > 0) 
                            Line.Remove(0, Line.Length);
                        
                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "/// <summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// Called, when enabling the pcp object succeeded.");
                            DestinationStream.WriteLine(CodeIndention + "/// After this event you can use it.");
                            DestinationStream.WriteLine(CodeIndention + "/// </summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Sender\"></param>");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "' Called, when enabling the pcp object succeeded.");
                            DestinationStream.WriteLine(CodeIndention + "' After this event you can use it.");
                        }

                        Line.Append(CodeIndention);
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("private void ");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("Private Sub ");
                        }
                        Line.Append(CRName);
                        Line.Append("_OnEnableReady(");
                        if (_fileType == FileType.cs)
                        {
                            // C# signatures must be compatible with the delegates created in
                            // CG_CreatePCP_Callbacks, because its += lines build those delegates
                            // from these method names.
                            Line.Append("object Sender)");
                        }
                        if (_fileType == FileType.vb)
                        {
                            // The VB stubs subscribe through a Handles clause; CG_CreatePCP_Callbacks
                            // writes its AddHandler lines as comments.
                            Line.Append("ByVal Sender As Object) Handles ");
                            Line.Append(CRName);
                            Line.Append(".OnEnableReady");
                        }
                        DestinationStream.WriteLine(Line);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "{");
                            DestinationStream.WriteLine(CodeIndention + "   // TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "}");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "   ' TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "End Sub");
                        }
                        DestinationStream.WriteLine();

                    {
                        if (Line.Length > 0) 
                            Line.Remove(0, Line.Length);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "/// <summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// Called for each successfull read confirmation.");
                            DestinationStream.WriteLine(CodeIndention + "/// </summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Sender\"></param>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Data\"></param>");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "' Called for each successfull read confirmation.");
                        }

                        Line.Append(CodeIndention);
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("private void ");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("Private Sub ");
                        }
                        Line.Append(CRName);
                        Line.Append("_ReadConfirmationReceived(");
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("object Sender, byte[] Data)");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("ByVal Sender As Object, ByVal Data As Byte()) Handles ");
                            Line.Append(CRName);
                            Line.Append(".OnReadConfirmationReceived");
                        }
                        DestinationStream.WriteLine(Line);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "{");
                            DestinationStream.WriteLine(CodeIndention + "   // TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "}");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "   ' TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "End Sub");
                        }
                        DestinationStream.WriteLine();
                    }

                    {
                        if (Line.Length > 0) 
                            Line.Remove(0, Line.Length);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "/// <summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// Called for each successfull write confirmation.");
                            DestinationStream.WriteLine(CodeIndention + "/// </summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Sender\"></param>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Data\"></param>");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "' Called for each successfull write confirmation.");
                        }

                        Line.Append(CodeIndention);
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("private void ");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("Private Sub ");
                        }
                        Line.Append(CRName);
                        Line.Append("_WriteConfirmationReceived(");
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("object Sender)");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("ByVal Sender As Object) Handles ");
                            Line.Append(CRName);
                            Line.Append(".OnWriteConfirmationReceived");
                        }
                        DestinationStream.WriteLine(Line);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "{");
                            DestinationStream.WriteLine(CodeIndention + "   // TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "}");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "   ' TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "End Sub");
                        }
                        DestinationStream.WriteLine();
                    }

                    {
                        if (Line.Length > 0) 
                            Line.Remove(0, Line.Length);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "/// <summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// Called whenever an error occurs in the pcp object.");
                            DestinationStream.WriteLine(CodeIndention + "/// </summary>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Sender\"></param>");
                            DestinationStream.WriteLine(CodeIndention + "/// <param name=\"Diagnostic\"></param>");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "' Called whenever an error occurs in the pcp object.");
                        }

                        Line.Append(CodeIndention);
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("private void ");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("Private Sub ");
                        }
                        Line.Append(CRName);
                        Line.Append("_OnException(");
                        if (_fileType == FileType.cs)
                        {
                            Line.Append("Exception ExceptionData)");
                        }
                        if (_fileType == FileType.vb)
                        {
                            Line.Append("ByVal ExceptionData As Exception) Handles ");
                            Line.Append(CRName);
                            Line.Append(".OnException");
                        }
                        DestinationStream.WriteLine(Line);

                        if (_fileType == FileType.cs)
                        {
                            DestinationStream.WriteLine(CodeIndention + "{");
                            DestinationStream.WriteLine(CodeIndention + "   // Shows each diagnostic message");
                            // The generated body enqueues into ExceptionList, a member this class
                            // never emits, so the template around the marker has to declare it.
                            DestinationStream.WriteLine(CodeIndention + "   ExceptionList.Enqueue(ExceptionData);");
                            DestinationStream.WriteLine();
                            DestinationStream.WriteLine(CodeIndention + "   // TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "}");
                        }
                        if (_fileType == FileType.vb)
                        {
                            DestinationStream.WriteLine(CodeIndention + "   ' Shows each diagnostic message");
                            DestinationStream.WriteLine(CodeIndention + "   ExceptionList.Enqueue(ExceptionData)");
                            DestinationStream.WriteLine();
                            DestinationStream.WriteLine(CodeIndention + "   ' TODO insert your code here");
                            DestinationStream.WriteLine(CodeIndention + "End Sub");
                        }
                    }
                    // Two blank lines separate the stubs of one object from those of the next.
                    DestinationStream.WriteLine();
                    DestinationStream.WriteLine();
                }
            }
            if (_fileType == FileType.cs)
            {
                CloseRegion(CodeIndention, DestinationStream);
            }
            return true;
        }

        #endregion

        #region Subfunctions

        /// <summary>
        /// Returns the spaces that widen a name of length current to hastobe; 10 and 6, for
        /// example, give four spaces. Equal or longer names get an empty string, never a negative
        /// count.
        /// </summary>
        private string CalculateSpace(int hastobe, int current)
        {
            if (hastobe - current > 0)
                return new string(' ', hastobe - current);
            return "";
        }

        /// <summary>
        /// Pads A to the longest of A, B and C. Every caller passes the type name as both A and C,
        /// so only B, the controller name, can widen it: ("VarInput", a 12-character name,
        /// "VarInput") gives 12 - 8 = 4 spaces.
        /// </summary>
        private string CalcPreVarSpaces (string A, string B, string C)
        {
            int length = A.Length;
            length = B.Length > length ? B.Length : length;
            length = C.Length > length ? C.Length : length;

            if (length > A.Length)
            {
                int whitespace = length - A.Length;
                return new string (' ', whitespace);
            }
            return "";
        }
        
        /// <summary>
        /// Derives the constructor arguments for one process-data entry: a PD_Length size or a byte
        /// count, the bit length, and a base address and bit offset from PdAss. Addresses take the
        /// form "base" or "base.bit", with several joined by ";". short.Parse throws
        /// FormatException or OverflowException on a part that is not a 16-bit integer.
        /// </summary>
        private void InitVariableParameter(Variable Var,
                                            out short BaseAddress,
                                            out string Size,
                                            out short Length,
                                            out short BitOffset,
                                            out bool ByteArray)
        {
            // i counts the address parts and j indexes the part being parsed.
            int i = 1;
            int j = 0;
            // Starts as the unsupported marker, so every path through the switch leaves a value.
            Size     = "UNSUPPORTED";
            short[] baseAddresses;
            short[] bitOffsets;
            string[] addresses;

            //  UINT8 = 1
            //  UINT16 = 2
            //  UINT32 = 4
            //  UINT64 = 8
            int pdLength = (MinimasterCompression == true ? Var.PDLen : Var.PdLen);
            // Integer division to bytes: 0 to 15 bits give Byte, 16 to 23 Word, 32 to 39 DWord and
            // 64 to 71 LWord. Any other byte count, such as 3 from 24 bits, is marked unsupported
            // and handled below.
            int byteLength = pdLength / 8;
            switch (byteLength)
            {
                case 0:
                case 1:
                    Size = "PD_Length.Byte";
                    break;
                case 2:
                    Size = "PD_Length.Word";
                    break;
                case 4:
                    Size = "PD_Length.DWord";
                    break;
                case 8:
                    Size = "PD_Length.LWord";
                    break;
                default:
                    // Only the UNSUPPORTED prefix matters later; the text in parentheses is
                    // overwritten below.
                    Size = Size + "(" + Var.PDLen + ")";
                    break;
            }
            // The bit length passed to the constructor always comes from PdLen, whatever
            // MinimasterCompression says.
            Length = (short)Var.PdLen;
            
            // multible addresse
            if (Var.PdAss.IndexOf(";") != -1)
            {
                // i starts at 1 and gains one per semicolon, which matches the number of parts
                // Split returns; "10.3;12", for example, gives 2.
                for (int k = 0; k < Var.PdAss.Length; k++)
                {
                    if (Var.PdAss[k] == ';')
                        i++;
                }

                baseAddresses = new short[i];
                bitOffsets = new short[i];

                addresses = Var.PdAss.Split(';');
                foreach (string str in addresses)
                {
                    // Example: "10.3;12" yields base addresses 10 and 12 with bit offsets 3 and 0.
                    // A part with more than one dot uses only its first two pieces.
                    string[] addressParts = str.Split('.');
                    if (addressParts.Length != 1)
                    {
                        baseAddresses[j] = short.Parse(addressParts[0]);
                        bitOffsets[j] = short.Parse(addressParts[1]);
                    }
                    else
                    {
                        bitOffsets[j] = 0;
                        baseAddresses[j] = short.Parse(addressParts[0]);
                    }
                    j++;
                }
            }
            else
            {
                // A single address fills one-element arrays, so both branches leave index 0 set
                // for the assignment at the end.
                bitOffsets = new short[1];
                baseAddresses = new short[1];
                string[] addressParts = Var.PdAss.Split('.');
                if (addressParts.Length != 1)
                {
                    baseAddresses[0] = short.Parse(addressParts[0]);
                    bitOffsets[0] = short.Parse(addressParts[1]);
                }
                else
                {
                    bitOffsets[0] = 0;
                    baseAddresses[0] = short.Parse(addressParts[0]);
                }
            }

            // For unsupported sizes the constructor gets a byte count from PDLen, e.g. "3" for 24
            // bits. ByteArray then selects the two-argument form in the writers.
            if (Size.StartsWith("UNSUPPORTED"))
            {
                Size = "" + (Var.PDLen / 8);
                ByteArray = true;
            }
            else
            {
                ByteArray = false;
            }

            // Only the first address pair is returned; any further parts are parsed and then
            // discarded.
            BaseAddress = baseAddresses[0];
            BitOffset = bitOffsets[0];
        }

        /// <summary>
        /// Writes a region start and a blank line in the file's syntax, e.g. "#region *** Create
        /// PCP variables" in C#. VB's #Region needs its description in quotes. Other file types get
        /// nothing.
        /// </summary>
        private void OpenRegion(string CodeIndention, string RegionDescription, StreamWriter DestinationStream)
        {
            if (_fileType == FileType.cs)
            {
                DestinationStream.WriteLine(CodeIndention + "#region " + RegionDescription);
                DestinationStream.WriteLine();
            }
            if (_fileType == FileType.vb)
            {
                DestinationStream.WriteLine(CodeIndention + "#Region \"" + RegionDescription + "\"");
                DestinationStream.WriteLine();
            }
        }

        /// <summary>
        /// Closes what OpenRegion opened, with a blank line before the end marker; callers pass the
        /// same indentation to both.
        /// </summary>
        private void CloseRegion(string CodeIndention, StreamWriter DestinationStream)
        {
            if (_fileType == FileType.cs)
            {
                DestinationStream.WriteLine();
                DestinationStream.WriteLine(CodeIndention + "#endregion");
            }
            if (_fileType == FileType.vb)
            {
                DestinationStream.WriteLine();
                DestinationStream.WriteLine(CodeIndention + "#End Region");
            }
            
        }

        #endregion
    }
}
