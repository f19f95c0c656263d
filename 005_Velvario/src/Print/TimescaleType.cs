/*
 * Declares a two-member enumeration choosing between All and Dates.
 */
namespace Velvario.Print
{
    public enum TimescaleType
    {
        /// <summary>
        /// First member, so it equals zero and is the default value.
        /// </summary>
        All,
        Dates
    };
}
