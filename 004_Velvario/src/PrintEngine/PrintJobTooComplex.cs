namespace Velvario.PrintEngine
{
    /// <summary>
    /// Thrown while pages are laid out when a job would need more pages than can be printed.
    /// </summary>
    public class PrintJobTooComplex : System.Exception
    {
        public PrintJobTooComplex() : base("The print job is too complex: it needs too many pages.")
        {
        }
    }
}
