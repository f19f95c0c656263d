using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Calendar
{
	/// <summary>
	/// The calendar view's choice of the calendar whose non-working days are shaded (opened by a
	/// double click on a day). Lists the file's named calendars, the project calendar marked as
	/// the Timescale dialog marks it; SelectedCalendar is the UniqueID of the one chosen.
	/// </summary>
	public class CalendarTimescale : Form
	{
		private ComboBox comboBoxCalendar;
		private Label labelCalendar;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// The UniqueID of each combo entry, in the same order.
		/// </summary>
		private ArrayList uniqueIDs = new ArrayList();

		public int SelectedCalendar;

		public CalendarTimescale(ArrayList Calendars, int ProjectCalendar, int CurrentCalendar)
		{
			InitializeComponent();
			SelectedCalendar = CurrentCalendar;
			Lang lang = Global.lang;
			if (lang != null)
			{
				Text = lang.ValueForKey("kFRMTimescale");
				labelCalendar.Text = lang.ValueForKey("kFRMTimescale_Nonwork_Calendar") + ":";
			}
			int selected = 0;
			if (Calendars != null)
			{
				foreach (MPXCalendar calendar in Calendars)
				{
					if (calendar == null || calendar.Name == null)
						continue;
					if (calendar.UniqueID == CurrentCalendar)
						selected = uniqueIDs.Count;
					comboBoxCalendar.Items.Add(calendar.Name.Trim() + (calendar.UniqueID == ProjectCalendar ? " (Project Calendar)" : ""));
					uniqueIDs.Add(calendar.UniqueID);
				}
			}
			if (comboBoxCalendar.Items.Count > 0)
				comboBoxCalendar.SelectedIndex = selected;
		}

		private void InitializeComponent()
		{
			comboBoxCalendar = new ComboBox();
			labelCalendar = new Label();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			labelCalendar.Location = new Point(12, 18);
			labelCalendar.Size = new Size(80, 21);
			labelCalendar.Text = "Calendar:";
			labelCalendar.TextAlign = ContentAlignment.MiddleLeft;

			comboBoxCalendar.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxCalendar.Location = new Point(96, 18);
			comboBoxCalendar.Size = new Size(220, 21);

			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(160, 60);
			buttonOK.Text = "OK";
			buttonOK.Click += new EventHandler(buttonOK_Click);

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(242, 60);
			buttonCancel.Text = "Cancel";

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(330, 96);
			Controls.Add(labelCalendar);
			Controls.Add(comboBoxCalendar);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Timescale";
			ResumeLayout(false);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (comboBoxCalendar.SelectedIndex >= 0)
				SelectedCalendar = (int)uniqueIDs[comboBoxCalendar.SelectedIndex];
		}
	}
}
