using System.IO;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Class for writing log files.
    /// </summary>
    public class LogFile : ILog, System.IDisposable
    {
        StreamWriter _sw;

        /// <summary>
        /// Constructor for log file.
        /// </summary>
        /// <param name="filename">Name of the file, where we want to write log.</param>
        public LogFile(string filename)
        {
            // CreateText replaces any existing file at this path and writes UTF-8; it throws if
            // the path is invalid or the folder does not exist. Each write reaches the file at
            // once, so no text is lost if the log is never disposed.
            _sw = File.CreateText(filename);
            _sw.AutoFlush = true;
        }

        /// <summary>
        /// Write text to the file.
        /// </summary>
        /// <param name="text"></param>
        public void Write(string text)
        {
            _sw.Write(text);
        }

        /// <summary>
        /// Write text and new line to the file.
        /// </summary>
        /// <param name="line"></param>
        public void WriteLine(string line)
        {
            // StreamWriter ends the line with Environment.NewLine, which is "\r\n" on Windows, the
            // same break the text box uses.
            _sw.WriteLine(line);
        }

        /// <summary>
        /// Write new line to the file.
        /// </summary>
        public void WriteLine()
        {
            _sw.WriteLine();
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public void Dispose()
        {
            _sw.Dispose();
        }
    }
}
