// Stand-in for the Windows event log (System.Diagnostics.EventLog), which this machine lacks: .NET's
// EventLog.WriteEntry throws PlatformNotSupportedException off Windows. Only the member LogGenie calls
// is here. Compiled as source into Seven.Front.Settings.Globals, so it takes the place of the
// framework's type there. Each entry is appended as one line to EventLog.log beside the program.
#pragma warning disable CS0436 // this file replaces the framework's EventLog on purpose
using System;
using System.IO;

namespace System.Diagnostics
{
    public static class EventLog
    {
        private static readonly object Lock = new object();

        public static void WriteEntry(string source, string message)
        {
            string line = string.Join(" | ", DateTime.Now.ToString("s"), source, (message ?? "").Replace(Environment.NewLine, " "));
            lock (Lock)
                File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "EventLog.log"), line + Environment.NewLine);
        }
    }
}
