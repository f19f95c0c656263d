using System;

namespace VelvarioCustomControls
{
    /// <summary>
    /// Number box of the print dialogs, in float amounts: Amount, its limits and the step are the
    /// NumericUpDown's Value, Minimum, Maximum and Increment. A fractional step shows as many
    /// decimals as it has. Typed text is committed when focus leaves (SoloNumericUpDown).
    /// </summary>
    public class HSimpleUpAndDown : Velvario.Print.SoloNumericUpDown
    {
        /// <summary>
        /// Raised after Amount changes; a delegate field, since the dialogs' designer code
        /// assigns it.
        /// </summary>
        public new Action<object, EventArgs> ValueChanged;

        public float Amount
        {
            get { return (float)Value; }
            set { Value = Math.Min(Maximum, Math.Max(Minimum, (decimal)value)); }
        }

        public float MinimumAmount
        {
            get { return (float)Minimum; }
            set { Minimum = (decimal)value; }
        }

        public float MaximumAmount
        {
            get { return (float)Maximum; }
            set { Maximum = (decimal)value; }
        }

        public float IncrementValue
        {
            get { return (float)Increment; }
            set
            {
                Increment = (decimal)value;
                int places = 0;
                for (decimal v = Increment; v != decimal.Truncate(v) && places < 4; v *= 10) places++;
                DecimalPlaces = Math.Max(DecimalPlaces, places);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            ValueChanged?.Invoke(this, e);
        }
    }
}
