using System;
using System.Reflection;
using System.Text;

namespace RenbeTo.PxC_Library.Util
{
    /// <summary>
    /// Builds the texts the programs show when they report an error.
    /// </summary>
    public static class EnvironmentInfo
    {
        /// <summary>
        /// The message of the exception followed by those of its inner exceptions, one a line.
        /// </summary>
        public static string GetErrorMessage(Exception ex)
        {
            StringBuilder text = new StringBuilder(ex.Message);
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                text.Append(Environment.NewLine).Append(inner.Message);
            return text.ToString();
        }

        /// <summary>
        /// The error messages, the exception type and stack trace, then the operating system,
        /// runtime, application name and version.
        /// </summary>
        public static string GetAllInformation(Exception ex)
        {
            Assembly application = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            AssemblyName name = application.GetName();

            StringBuilder text = new StringBuilder();
            text.AppendLine("Message: " + GetErrorMessage(ex));
            text.AppendLine("Type: " + ex.GetType().FullName);
            text.AppendLine("Stack trace: " + ex.StackTrace);
            text.AppendLine("Operating system: " + Environment.OSVersion);
            text.AppendLine("Runtime: " + Environment.Version);
            text.AppendLine("Application: " + name.Name);
            text.Append("Version: " + name.Version);
            return text.ToString();
        }
    }
}
