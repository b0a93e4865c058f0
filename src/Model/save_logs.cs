/*
 * Keeps a timestamped log file for one run of the program in the user's documents folder.
 * createLog must be called first, because it creates the buffer and sets the folder and file paths
 * that the other methods depend on. saveLog appends one line straight to the file. rememberLog
 * keeps lines in memory, and closeLog adds them to the file in a single write. Every failure is
 * shown as an error dialog on the splash screen instead of being thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Reflection;

namespace ControlCameraStabilization.Model
{
    public static class save_logs
	{
        public static Guid GUID;

        public static String PATH;

        public static String directory;

        /// <summary>
        /// This buffer stays null until createLog runs. A rememberLog call made before that throws,
        /// and the error dialog is shown.
        /// </summary>
        private static StringBuilder LogStringBuilder;

        /// <summary>
        /// Creates a log file and writes the first line
        /// </summary>
        public static void createLog()
		{
			try
			{
                LogStringBuilder = new StringBuilder();

                directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Log Files");
				if(!Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory);
				}

                GUID = Guid.NewGuid();

                string programName = "ZenviTia Control";
                // The file name includes the start time to the second, for example "<program>
                // yyyy-MM-dd HH-mm-ss.log". Dashes replace colons, which Windows file names do not
                // allow.
                var LogfileName = string.Format("{0} {1}.log", programName, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
                PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Log Files", LogfileName);

                if (!File.Exists(PATH))
				{
					using (File.Create(PATH)) { }
				}

                // The StreamWriter overwrites the file, so the start line is always the first line
                // of this run's log.
                using (var sw = new StreamWriter(PATH))
                {
                    sw.WriteLine(PrepareMessage(String.Format("{0} V {1} has been started.", programName, Assembly.GetExecutingAssembly().GetName().Version)));
                }
			}
			catch(Exception e)
			{
				App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand, e.ToString());
            }
        }

        static object writeFile_Lock = new object();

        /// <summary>
        /// Writes the next line
        /// </summary>
        /// <param name="message"></param>
        public static void saveLog(String message)
		{
			try
			{
                // The lock lets only one thread at a time check and append to the file within this
                // process.
                lock (writeFile_Lock)
                {
                    // Before createLog runs, directory is null, so Directory.Exists returns false.
                    // The message then appears as an error dialog instead of being logged.
                    if (!Directory.Exists(directory))
                    {
                        throw new FileNotFoundException(String.Format("The following folder does not exist: {0}", directory));
                    }
                    if (!File.Exists(PATH))
                    {
                        throw new FileNotFoundException(String.Format("The following file does not exist: {0}", PATH));
                    }

                    // If another handle has the file open, the message is dropped without any
                    // notice.
                    if (IsLocked()) return;

                    using (var sw = File.AppendText(PATH))
                    {
                        sw.WriteLine(PrepareMessage(message));
                    }
                }
			}
			catch(Exception e)
			{
				App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand, e.ToString());
            }
        }

        public static void rememberLog(String message)
        {
            try
            {
                LogStringBuilder.AppendLine(PrepareMessage(message));
            }
            catch (Exception e)
            {
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand, e.ToString());
            }
        }

        public static void closeLog()
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    throw new FileNotFoundException(String.Format("The following folder does not exist: {0}", directory));
                }
                if (!File.Exists(PATH))
                {
                    throw new FileNotFoundException(String.Format("The following file does not exist: {0}", PATH));
                }

                using (var sw = File.AppendText(PATH))
                {
                    // WriteLine on a StringBuilder writes its whole text followed by one more line
                    // break. The buffer is not cleared, so a second closeLog writes the same lines
                    // again.
                    sw.WriteLine(LogStringBuilder);
                }
            }
            catch (Exception e)
            {
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand, e.ToString());
            }
        }

        /// <summary>
        /// Prepare file message
        /// </summary>
        public static String PrepareMessage(String message)
        {
            // Each line gets a prefix in the form "yyyy-MM-dd HH:mm:ss.fff - ", giving local time
            // to the millisecond.
            return String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), message);
        }

        public static bool IsLocked()
        {
            try
            {
                // FileMode.Open with no access or share arguments asks for read/write access and
                // allows no sharing. Any other open handle, or a missing file, makes this throw,
                // and the method reports the file as locked.
                using (File.Open(PATH, FileMode.Open)){ }
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
