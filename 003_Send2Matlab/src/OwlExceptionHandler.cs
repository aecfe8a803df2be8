using System;
using System.Threading;
using System.Windows.Forms;

namespace OwlMessaging
{
    /// <summary>
    /// The program's handler for unhandled exceptions: shows the error instead of ending the program silently.
    /// </summary>
    public class OwlExceptionHandler
    {
        private static readonly OwlExceptionHandler instance = new OwlExceptionHandler();

        public static OwlExceptionHandler GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Installs the handler for the Windows Forms thread given (the UI thread) and for the program's other threads.
        /// </summary>
        public void ExecExceptionHandler(Thread thread)
        {
            if (thread == Thread.CurrentThread)
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);
            }
            Application.ThreadException += (sender, e) => ShowError(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => ShowError(e.ExceptionObject as Exception);
        }

        private static void ShowError(Exception ex)
        {
            MessageBox.Show("予期しない内部エラーが発生しました。\n" + (ex == null ? "" : ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
