/*
 * Records errors through the Enterprise Library Logger and trace lines into a text file. The three
 * ErrorLogSave overloads each fill a LogEntry in the General category from their arguments or the
 * environment and write it. If that fails, the exception message goes to the Windows event log
 * instead. LogIntoFile appends one line per call under a shared lock. Once the file reaches the
 * configured size, it is first rotated into the backup folder, and that rotation removes backups
 * created more than five days earlier.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using System.Threading;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Helper Class for record errors and logs into diferents source.
    /// </summary>
    public class LogGenie
    {
        #region private constant information used parameters of the log

        private const string CATEGORIA = "General";
        private const string THREADNAME = "Principal";
        private const string KBYTESLOG = "kbyteslog";
        private const string BACKUP_PATCH = "backup_patch";

        #endregion

        /// <summary>
        /// Serializes the size check, rotation and append across threads in this process, so two
        /// writers cannot both move the same file.
        /// </summary>
        private static readonly object LogLock = new object();

        /// <summary>
        /// Save Exception into database using Industrial enterpriselibary
        /// </summary>
        /// <param name="xExcepcion"></param>
        public static void ErrorLogSave(Excepcion xExcepcion)
        {
            try
            {
                LogEntry theEntry = new LogEntry();
                theEntry.Categories.Add(CATEGORIA);
                theEntry.EventId = xExcepcion.EventID;
                theEntry.Priority = xExcepcion.Priority;
                theEntry.Severity = xExcepcion.Severity;
                theEntry.Title = xExcepcion.Title;
                theEntry.TimeStamp = xExcepcion.Timestamp;
                theEntry.MachineName = xExcepcion.MachineName;
                theEntry.AppDomainName = xExcepcion.AppDomainName;
                // An empty or null ProcessID falls back to the current thread's name; an empty
                // ProcessName falls back to the process command line.
                theEntry.ProcessId = !string.IsNullOrEmpty(xExcepcion.ProcessID) ? xExcepcion.ProcessID : Thread.CurrentThread.Name;
                theEntry.ProcessName = !string.IsNullOrEmpty(xExcepcion.ProcessName) ? xExcepcion.ProcessName : Environment.CommandLine;
                theEntry.ManagedThreadName = THREADNAME;
                // The Excepcion thread name is stored as Win32ThreadId, while ManagedThreadName is
                // always the fixed constant.
                theEntry.Win32ThreadId = xExcepcion.ThreadName;
                theEntry.Message = xExcepcion.Message;

                Logger.Write(theEntry);
            }
            catch(Exception ex)
            {
                // The entry is not retried; only the failure's message reaches the event log.
                EventLog.WriteEntry("Helper.ErrorLogSave", ex.Message);
            }
           }

        /// <summary>
        /// Save a exception from the site
        /// </summary>
        /// <param name="xMensaje"></param>
        /// <param name="xUserId"></param>
        public static void ErrorLogSave(string xMensaje, int xUserId)
        {
            try
            {
                LogEntry theEntry = new LogEntry();
                theEntry.Categories.Add(CATEGORIA);
                theEntry.Title = "Exception";
                // Timestamp and machine name come from the moment and host of this call.
                theEntry.TimeStamp = DateTime.Now;
                theEntry.MachineName = System.Environment.MachineName;
                theEntry.ManagedThreadName = THREADNAME;
                theEntry.Message = xMensaje;
                theEntry.ProcessId = Thread.CurrentThread.Name;
                theEntry.ProcessName = Environment.CommandLine;

                Logger.Write(theEntry);
            }
            catch (Exception ex)
            {

                EventLog.WriteEntry("Helper.ErrorLogSave", ex.Message);
            }  
        }

        /// <summary>
        /// Save the exception using Enterprise Library
        /// </summary>
        /// <param name="xTitulo"></param>
        /// <param name="xUsuario"></param>
        /// <param name="xMesange"></param>
        /// <param name="xType"></param>
        public static void ErrorLogSave(string xTitulo, int xUsuario, String xMesange, TraceEventType xType)
        {
            try
            {
                // The outer empty catch swallows anything the event-log fallback throws, so this
                // overload never lets an exception escape.
                try
                {
                    LogEntry theEntry = new LogEntry();
                    // Clearing first leaves General as the only category.
                    theEntry.Categories.Clear();
                    theEntry.Categories.Add(CATEGORIA);
                    theEntry.Title = xTitulo;
                    // Priority is fixed at 16 for every entry from this overload.
                    theEntry.Priority = 16;
                    theEntry.MachineName = System.Environment.MachineName;
                    theEntry.TimeStamp = DateTime.Now;
                    theEntry.Severity = xType;
                    theEntry.Message = xMesange;
                    theEntry.ManagedThreadName = THREADNAME;
                    theEntry.ProcessId = Thread.CurrentThread.Name; 
                    theEntry.ProcessName = Environment.CommandLine;
  
                    Logger.Write(theEntry);
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry("Helper.ErrorLogSave", ex.Message);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Suffix that keeps backup names apart. It cycles from 1 to 99999 and is changed only
        /// inside BackUpFile, which runs under LogLock.
        /// </summary>
        private static int Consecutivo = 1;

        /// <summary>
        /// Log into txt file
        /// </summary>
        /// <param name="xMensage"></param>
        /// <param name="xRutaLog"></param>
        /// <param name="xEscribeLog"></param>
        public static void LogIntoFile(string xMensage, string xRutaLog, bool xEscribeLog)
        {

            try
            {
                 /**************************** DESCRIPTION **************************************************
                 - This method is responsable for the storage of logs if the var "EnableTrace" is activated
                 - for file storage it probes patch looking for the file, if the file size reaches the 
                   "kbyteslog" parameter a backup is done to the "backup_patch" folder, where backup
                   files older than five days are automatically deleted.
                 ******************************************************************************************/  
                if (string.IsNullOrEmpty(xRutaLog))
                    xRutaLog = ConfigurationManager.AppSettings["log_patch"];

                // Writing happens only when the caller asks for it and the EnableTrace setting
                // converts to true. A missing setting converts to false, and a value other than
                // true or false throws and lands in the general catch.
                if (xEscribeLog)
                    xEscribeLog = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableTrace"]);

                if (xEscribeLog)
                {
                        lock(LogLock)
                        {
                            if (File.Exists(xRutaLog))
                           {
                            FileInfo theSourceFile = new FileInfo(xRutaLog);
                              // Size is compared in whole kilobytes by integer division. With
                              // kbyteslog 2, a 2047-byte file gives 1 and stays, while a 2048-byte
                              // file gives 2 and is rotated. A missing setting converts to 0, so
                              // any existing file is rotated.
                              if ((theSourceFile.Length / 1024) >= Convert.ToInt32(ConfigurationManager.AppSettings[KBYTESLOG]))
                                BackUpFile(xRutaLog);
                          }

                        // After a rotation the file is gone, so AppendText below starts a new one;
                        // the folder is created first if it is missing.
                        FileInfo fi = new FileInfo(xRutaLog);
                        if (!Directory.Exists(fi.DirectoryName) && fi.DirectoryName != null)
                            Directory.CreateDirectory(fi.DirectoryName);

                        using (StreamWriter w = File.AppendText(xRutaLog))
                        {
                            WriteTrace(xMensage, w);
                            w.Close();
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                // IO failures, such as a file held by another process, are dropped, and the
                // message is not written anywhere.
                ex.ToString();
            }
            catch (Exception ex)
            {
                // Other failures, including bad settings, are reported to the event log and not
                // rethrown.
                EventLog.WriteEntry("Helper.ErrorLogSave.IOException", ex.Message);
            }
        }

        /// <summary>
        /// Flushes after each line so the text reaches the file before the writer is disposed; any
        /// failure goes back to LogIntoFile.
        /// </summary>
        private static void WriteTrace(string logMessage, TextWriter w)
        {
            try
            {
                w.WriteLine(logMessage);
                w.Flush();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes files in the backup folder whose creation date falls before today minus five
        /// days, comparing dates only. Run on the 10th, the cutoff is the 5th, so a file created on
        /// the 4th is removed and one from the 5th is kept. Each deletion is logged to the event
        /// log before and after.
        /// </summary>
        private static void TraceBackUp_Delete(string PatchBackUp)
        {
            /*--- REMOVIENDO ARCHIVOS QUE YA CUMPLIERON MAS DE 5 DIAS ---*/
            try
            {
                if (!string.IsNullOrEmpty(PatchBackUp))
                {

                    /*--- Obteniendo la lista de archivos en la carpeta de backup ---*/
            string[] files = Directory.GetFiles(PatchBackUp);
            string LogBackupPath = PatchBackUp;
            
             if (Directory.Exists(LogBackupPath))
             {
                 // An empty folder only produces an event-log note.
                 if (files.Length  > 0) //---> hay archivos para procesar
                       {
                            foreach (string file in files) //--> Recorrido para evaluar los archivos a eliminar
                            {
                                 //--> si el archivo conserva mas de 5 dias de creacion entonces es eliminado.
                                 if (File.GetCreationTime(file).Date < DateTime.Now.AddDays(-5).Date) 
                                 {
                                   EventLog.WriteEntry("Handler.DeleteBackUp", string.Format("Este archivo sera Eliminado {0} Fecha de creacion {1}", file, File.GetCreationTime(file).Date));
  
                                   File.Delete(file);

                                   EventLog.WriteEntry("Handler.DeleteBackUp", string.Format("Archivo {0} fue eliminado", file));

                                 }
                              }
                        }
                        else
                        {
                           EventLog.WriteEntry("Handler.DeleteBackUp", string.Format("No hay archivos para eliminar")); 
                        }
                      }
                    else
                    {
                        EventLog.WriteEntry("Handler.DeleteBackUp", string.Format("El directorio {0} No existe", LogBackupPath)); 
                    }
                 }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Moves the current log into the backup_patch folder under a new name, creating the folder
        /// when needed, then prunes old backups. The counter advances only after both steps
        /// succeed. Any failure is rethrown to LogIntoFile, which still holds the lock.
        /// </summary>
        private static void BackUpFile(string xPatchLog)
        {
            try
            {
                // --> encarga de generar un consecutivo dentro de un rango de 100000
                if (Consecutivo >= 100000) 
                    Consecutivo = 1;
               

                String fileNameWithOutExt = Path.GetFileNameWithoutExtension(xPatchLog);
                // The name is built from unpadded fields. Base name trace, day 3, month 12 and
                // counter 7 give trace_312 followed by the year, then an underscore with hour,
                // minute, second and millisecond run together, then _7.bak. The original extension
                // is dropped.
                string FileName = fileNameWithOutExt + "_" + DateTime.Now.Day + DateTime.Now.Month + DateTime.Now.Year + "_" + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond + "_" + Consecutivo + ".bak"; 

                string strPathLog = ConfigurationManager.AppSettings[BACKUP_PATCH];
                string LocalSource = Path.Combine(ConfigurationManager.AppSettings[BACKUP_PATCH], FileName);

                if (!Directory.Exists(strPathLog))
                    Directory.CreateDirectory(strPathLog);

                // File.Move removes the source, which lets LogIntoFile start a fresh file
                // afterwards.
                File.Move(xPatchLog, LocalSource);

                TraceBackUp_Delete(strPathLog);

              Consecutivo++;
            }
            catch
            {
                throw;
            }
        }

  
    }
}
