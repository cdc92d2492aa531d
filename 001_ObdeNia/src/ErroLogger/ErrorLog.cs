/*
 * Records unhandled exceptions in a text log and tells the user about them. Creating an ErrorLog
 * subscribes it to the Windows Forms UI-thread exception event and the app-domain
 * unhandled-exception event. Both handlers pass the exception to LogException, which calls Write
 * and then WriteRaw to append an entry, and then shows a message box with the log path. WriteRaw
 * and Write are static and can also be called directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace ObdeNia.ErroLogger
{
    public class ErrorLog
    {
        /// <summary>
        /// Handlers are attached here, so an instance must exist before any exception it should
        /// catch is raised.
        /// </summary>
        public ErrorLog()
        {
            
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogException((Exception)e.ExceptionObject);
        }

        void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            LogException(e.Exception);
        }

        private void LogException(Exception e)
        {
            // Writing happens before the message is built, so the box can show where the entry
            // went.
            string fileName = Write(e);
            string message = "V aplikaci došlo k chybě.\n" + e.Message;
            message += "\n\nSoubor obsahující diagnostická data\n";
            // WriteRaw returns null when the file could not be written, and the message then says
            // the file was not saved.
            if (String.IsNullOrEmpty(fileName))
                message += "Nebyl uložen";
            else
                message += fileName;
            message += "\n\nUkončete práci s aplikací a spusťte ji znovu.";
            
            MessageBox.Show(message,"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            
        }


        /// <summary>
        /// Appends an entry to the error log in the user's documents folder.
        /// Contains Date, application and system information and the given data.
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns>null if failed</returns>
        public static string WriteRaw(String rawData)
        {

            // Every entry goes to the same file in the user's Personal (Documents) folder.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CydevioSystem.txt");
            try
            {
                // Append creates the file if it is missing, and ReadWrite sharing lets other
                // handles keep it open.
                using (FileStream fileStream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {

                    StreamWriter writer = new StreamWriter(fileStream);
                    // In this custom format "/" is replaced by the current culture's date
                    // separator, so a Czech culture gives "05.03.2024".
                    writer.WriteLine("Date:                " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    writer.WriteLine("Application          " + System.Windows.Forms.Application.ProductName);
                    writer.WriteLine("Application version: " + System.Windows.Forms.Application.ProductVersion);
                    writer.WriteLine("Platform:            " + Environment.OSVersion.VersionString);
                    writer.WriteLine("Processor count:     " + Environment.ProcessorCount);
                    writer.WriteLine("Memory:              " + Environment.WorkingSet);
                    writer.WriteLine("Culture:             " + CultureInfo.CurrentCulture.Name);
                    writer.WriteLine("Monitor count:       " + SystemInformation.MonitorCount.ToString());
                    writer.WriteLine("Monitor resolution:  " + SystemInformation.PrimaryMonitorSize.ToString());
                    writer.WriteLine(rawData);
                    writer.WriteLine(new string('-', 70));
                    // The writer is never disposed, so this flush is what pushes its buffered text
                    // into the stream before it closes.
                    writer.Flush();
                    fileStream.Flush();
                    fileStream.Close();
                }
            }
            catch { path = null; }

            return path;
        }
        public static string Write(Exception ex)
        {
            // ToString includes the exception type, message, stack trace and any inner exceptions.
            return WriteRaw("Message: " + ex.ToString());
        }

    }
}
