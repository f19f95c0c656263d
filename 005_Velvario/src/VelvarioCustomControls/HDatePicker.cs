using Velvario.ZENBETRO.Mpp;

namespace VelvarioCustomControls
{
    /// <summary>
    /// The print dialog's date box: this library's DatePicker, with the project file whose dates it edits.
    /// </summary>
    public class HDatePicker : Velvario.Print.DatePicker.DatePicker
    {
        public MPPFile MppFile { get; set; }
    }
}
