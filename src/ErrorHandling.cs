/*
 * Reports an exception to the user in an error message box, then writes its details to the trace
 * listeners. LogException titles the box with the entry assembly's description and passes the
 * exception to WriteToLogFile. That method traces a timestamp, the message and the stack trace,
 * then walks the inner-exception chain.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System;
using System.Linq;

namespace PelsaVik.ShiftSimulator.Utils.Config
{
    public static class ErrorHandling
    {
        public static void LogException(IWin32Window owner, Exception ex)
        {
            // A null exception shows no box and logs nothing.
            if (ex != null)
            {
                // The entry assembly must carry an AssemblyDescriptionAttribute, since First
                // throws when none is found.
                var caption = (AssemblyDescriptionAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true).First();
                if (owner == null)
                {
                    MessageBox.Show(ex.Message, caption.Description, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(owner, ex.Message, caption.Description, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                WriteToLogFile(ex);
            }
        }

        internal static void WriteToLogFile(Exception ex)
        {
            var log = new StringBuilder();
            log.AppendLine(Environment.NewLine + DateTime.Now.ToString());
            log.AppendLine(string.Format("Exception: {0}", ex.Message));
            log.AppendLine(string.Format("Stack Trace: {0}", ex.StackTrace));

            Trace.WriteLine(log.ToString());
            WriteInnerExceptionIntoLog(ex);
        }

        private static void WriteInnerExceptionIntoLog(Exception ex)
        {
            if (ex == null)
            {
                return;
            }
            var exInner = ex.InnerException;
            if(exInner != null)
            {
                Trace.WriteLine("Inner Exception: " + exInner.Message);
                // Recursion ends at the innermost exception; only the inner messages are traced,
                // not their stack traces.
                WriteInnerExceptionIntoLog(exInner);
            }
        }
    }
}
