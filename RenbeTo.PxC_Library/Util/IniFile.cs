using System;
using System.IO;

namespace RenbeTo.PxC_Library.Util
{
    /// <summary>
    /// Reads values from an INI file of [Section] headers and key=value lines. Section and key
    /// names are matched without regard to case.
    /// </summary>
    public class IniFile
    {
        private string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Returns the trimmed value of key in section, or "" when the file, the section or the key
        /// is absent.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(_path))
                return "";

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(_path))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (inSection && equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(equals + 1).Trim();
            }
            return "";
        }
    }
}
