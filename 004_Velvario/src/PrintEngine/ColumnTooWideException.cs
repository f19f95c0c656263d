/*
 * Exception with a fixed message advising narrower columns or landscape page orientation.
 */
namespace Velvario.PrintEngine
{
    public class ColumnTooWideException : System.Exception
    {
        public ColumnTooWideException() : base("Column too wide. Try to:\n* reduce the width of the columns\n* change the page orientation to landscape")
        {
        }
    }
}
