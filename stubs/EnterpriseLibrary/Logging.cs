// Stand-in for Enterprise Library's logging block (Microsoft.Practices.EnterpriseLibrary.Logging),
// which is not served for .NET: LogEntry keeps the members LogGenie sets, and Logger.Write appends
// each entry as one line to a text log, whose path comes from the app setting "enterprise_log"
// or, without it, is SevenFront.log beside the program.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public ICollection<string> Categories = new List<string>();
        public int EventId;
        public int Priority;
        public TraceEventType Severity;
        public string Title;
        public DateTime TimeStamp;
        public string MachineName;
        public string AppDomainName;
        public string ProcessId;
        public string ProcessName;
        public string ManagedThreadName;
        public string Win32ThreadId;
        public string Message;
    }

    public static class Logger
    {
        private static readonly object Lock = new object();

        public static void Write(LogEntry entry)
        {
            string path = ConfigurationManager.AppSettings["enterprise_log"];
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppContext.BaseDirectory, "SevenFront.log");
            string line = string.Join(" | ", entry.TimeStamp.ToString("s"), string.Join(",", entry.Categories),
                entry.Severity, entry.Priority, entry.EventId, entry.Title, entry.MachineName, entry.ProcessId,
                entry.ManagedThreadName, (entry.Message ?? "").Replace(Environment.NewLine, " "));
            lock (Lock)
                File.AppendAllText(path, line + Environment.NewLine);
        }
    }
}
