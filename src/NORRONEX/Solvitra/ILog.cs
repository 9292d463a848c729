/*
 * Declares the text sink that DataXY.Log writes each point to.
 */
namespace NORRONEX.Solvitra
{
    public interface ILog
    {
        void Write(string text);
        void WriteLine(string line);
        void WriteLine();
    }
}
