using System;
using System.Diagnostics;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Data from an exception table related to the acceded user_id
    /// </summary>
    public class Excepcion
    {
        /// <summary>
        /// Exceps Primary Key
        /// </summary>
        public int PKException { get; set; }
        /// <summary>
        /// Must be always filled
        /// </summary>
        public int EventID { get; set; }
        /// <summary>
        /// Exception Priority
        /// </summary>
        public int Priority { get; set; }
        /// <summary>
        /// Severity Grade
        /// </summary>
        public TraceEventType Severity { get; set; }
        /// <summary>
        /// Only an identifier
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// The date and time that Exception was inserted.
        /// </summary>
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Server's name when exception was inserted
        /// </summary>
        public string MachineName { get; set; }
        /// <summary>
        /// AppDomain Name, by default System.AppDomain.CurrentDomain.FriendlyName
        /// </summary>
        public string AppDomainName { get; set; }
        /// <summary>
        /// ProcessID, by default System.AppDomain.CurrentDomain.Id
        /// </summary>
        public string ProcessID { get; set; }
        /// <summary>
        /// ProcessName, by default System.Environment.CommandLine
        /// </summary>
        public string ProcessName { get; set; }
        /// <summary>
        /// ThreadName, by default System.Threading.Thread.CurrentThread.Name
        /// </summary>
        public string ThreadName { get; set; }
        /// <summary>
        /// User Message
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Parameter passed to the Business layer
        /// </summary>
        public string Parameter { get; set; }
        /// <summary>
        /// A free text field
        /// </summary>
        public string Observation { get; set; }
        /// <summary>
        /// The user number that caused this exception
        /// </summary>
        public int UserNumber { get; set; }
        /// <summary>
        /// The Number of the agent that caused this exception
        /// </summary>
        public int SystemNumber { get; set; }
        /// <summary>
        /// Leaves the ints at 0, the strings null, Timestamp at DateTime.MinValue and Severity at
        /// 0, which is not a named TraceEventType value.
        /// </summary>
        public Excepcion() { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="xPKException"></param>
        /// <param name="xEventID"></param>
        /// <param name="xPriority"></param>
        /// <param name="xSeverity"></param>
        /// <param name="xTitle"></param>
        /// <param name="xTimestamp"></param>
        /// <param name="xMachineName"></param>
        /// <param name="xAppDomainName"></param>
        /// <param name="xProcessID"></param>
        /// <param name="xProcessName"></param>
        /// <param name="xThreadName"></param>
        /// <param name="xMessage"></param>
        /// <param name="xParameter"></param>
        /// <param name="xObservation"></param>
        /// <param name="xUserNumber"></param>
        /// <param name="xSystemNumber"></param>
        public Excepcion(int xPKException, int xEventID, int xPriority, TraceEventType xSeverity, string xTitle, DateTime xTimestamp, string xMachineName, string xAppDomainName,
            string xProcessID, string xProcessName, string xThreadName, string xMessage, string xParameter, string xObservation, int xUserNumber, int xSystemNumber)
        {
            // Plain positional copy with no checks and no defaults. Nulls stay null, and the
            // AppDomain, process and thread fields are not filled from the environment.
            // Neighbouring parameters share a type (PKException, EventID, Priority; UserNumber,
            // SystemNumber), so swapped arguments still compile. EventID is not validated, so 0 is
            // accepted.
            this.PKException = xPKException;
            this.EventID = xEventID;
            this.Priority = xPriority;
            this.Severity = xSeverity;
            this.Title = xTitle;
            this.Timestamp = xTimestamp;
            this.MachineName = xMachineName;
            this.AppDomainName = xAppDomainName;
            this.ProcessID = xProcessID;
            this.ProcessName = xProcessName;
            this.ThreadName = xThreadName;
            this.Message = xMessage;
            this.Parameter = xParameter;
            this.Observation = xObservation;
            this.UserNumber = xUserNumber;
            this.SystemNumber = xSystemNumber;
        }
    }
}
