using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Asks the user for the values of a filter's prompt rows ("is greater than the date you
	/// enter") before the filter is applied, and writes the answers into those FilterValues. A
	/// filter without prompts needs no answer: ShowDialog then returns OK at once.
	/// </summary>
	public class FilterValues : Form
	{
		private readonly MPPFile mFile;
		private readonly ArrayList mValues = new ArrayList();
		private readonly ArrayList mBoxes = new ArrayList();

		public FilterValues(Filter filter, MPPFile file)
		{
			mFile = file;
			foreach (Filter.Row row in filter.Rows)
			{
				foreach (FilterValue value in row.Values)
				{
					if (value.ValueType == FilterValue.ValueTypes.READ)
					{
						mValues.Add(value);
					}
				}
			}

			Text = filter.Name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			int top = 12;
			foreach (FilterValue value in mValues)
			{
				Label label = new Label();
				label.Text = value.Text;
				label.SetBounds(12, top, 360, 16);
				TextBox box = new TextBox();
				box.SetBounds(12, top + 18, 360, 20);
				Controls.Add(label);
				Controls.Add(box);
				mBoxes.Add(box);
				top += 46;
			}
			Button ok = new Button();
			ok.Text = (file != null && file.Lang != null) ? file.Lang.ValueForKey("kOK") : "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(216, top, 75, 23);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = (file != null && file.Lang != null) ? file.Lang.ValueForKey("kCancel") : "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(297, top, 75, 23);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(384, top + 35);
		}

		/// <summary>
		/// Shows the questions, unless the filter has none.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			if (mValues.Count == 0)
			{
				return DialogResult.OK;
			}
			return base.ShowDialog();
		}

		private void ok_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < mValues.Count; i++)
			{
				FilterValue value = (FilterValue)mValues[i];
				value.Value = ToValue(value.DataType, ((TextBox)mBoxes[i]).Text.Trim());
			}
		}

		/// <summary>
		/// Turns an answer into a value of the kind the filter compares for the data type; an
		/// answer that cannot be read gives no value, and the row then lets nothing pass.
		/// </summary>
		private object ToValue(FilterValue.DataTypes type, string text)
		{
			CultureInfo culture = (mFile != null && mFile.Lang != null && mFile.Lang.FileCulture != null) ? mFile.Lang.FileCulture : CultureInfo.CurrentCulture;
			try
			{
				switch (type)
				{
					case FilterValue.DataTypes.BOOL:
						string lower = text.ToLower(culture);
						return (lower == "yes" || lower == "true" || lower == "1") ? 1 : 0;
					case FilterValue.DataTypes.COST:
						// Costs are kept in hundredths, as the file stores them.
						return double.Parse(text, culture) * 100;
					case FilterValue.DataTypes.DATE:
					case FilterValue.DataTypes.TIME:
						return DateTime.Parse(text, culture);
					case FilterValue.DataTypes.DURATION:
						return new MPPDuration(mFile, text);
					case FilterValue.DataTypes.WORK:
						return new MPPWork(mFile, text);
					case FilterValue.DataTypes.PERCENT:
					case FilterValue.DataTypes.INT:
					case FilterValue.DataTypes.SHORT:
					case FilterValue.DataTypes.ENUMERATION:
					case FilterValue.DataTypes.ENUM_TYPE:
						return int.Parse(text.TrimEnd('%', ' '), culture);
					default:
						return text;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
