namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Texts of the trace files: the first line of a trace, a step ({0} date, {1} module, {2} class,
    /// {3} method, {4} text) and an error ({0} method, {1} exception).
    /// </summary>
    public class MssgTrace
    {
        public const string Trace_Fist_Line = "========================================================================";
        public const string Trace_Message = "{0:yyyy-MM-dd HH:mm:ss.fff} | {1} | {2} | {3} | {4}";
        public const string Trace_Message_Error = "Error en {0}: {1}";
    }
}
