namespace Velvario.MPPPCL.src.support.Exceptions
{
    /// <summary>
    /// An error whose message is meant for the user; the preview stops and shows it.
    /// </summary>
    public class LocalizedException : System.Exception
    {
        public LocalizedException(string message) : base(message)
        {
        }
    }
}
