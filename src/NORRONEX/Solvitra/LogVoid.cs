namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Class for loggin nothing.
    /// </summary>
    public class LogVoid : ILog
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="text"></param>
        public void Write(string text)
        {
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="line"></param>
        public void WriteLine(string line)
        {
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void WriteLine()
        {
        }
    }
}
