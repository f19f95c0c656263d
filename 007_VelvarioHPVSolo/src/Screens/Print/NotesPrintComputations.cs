using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.Reports.NewVisualReports;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Print
{
	/// <summary>
	/// The notes pages that follow a printed view: the tasks with notes, each as its ID and name
	/// over its notes, as many to a page as the page's height holds (a task whose notes are
	/// longer than a page gets a page of its own).
	/// </summary>
	public class NotesPrintComputations : IDisposable
	{
		public ArrayList PagesInfo = new ArrayList();

		public NotesPrintComputations(ArrayList tasks, Size UsefulPageSize, Point Zoom, Graphics g)
		{
			PageInfoNotes page = null;
			float used = 0;
			foreach (Task task in tasks)
			{
				float height = PageInfoNotes.Measure(g, task, UsefulPageSize.Width);
				if (page == null || (used + height > UsefulPageSize.Height && page.Tasks.Count > 0))
				{
					page = new PageInfoNotes();
					page.Zoom = Zoom;
					PagesInfo.Add(page);
					used = 0;
				}
				page.Tasks.Add(task);
				used += height;
			}
		}

		public void Dispose()
		{
			foreach (PageInfoNotes page in PagesInfo)
				page.Dispose();
			PagesInfo.Clear();
		}
	}

	/// <summary>
	/// One notes page: its tasks, drawn one below the other.
	/// </summary>
	public class PageInfoNotes : PageInfoBase, IDisposable
	{
		public ArrayList Tasks = new ArrayList();
		private static Font TitleFont = new Font("Arial", 9f, FontStyle.Bold);
		private static Font TextFont = new Font("Arial", 9f);

		public override bool IsBlank
		{
			get { return Tasks.Count == 0; }
			set { base.IsBlank = value; }
		}

		private static string Title(Task task)
		{
			return task.ID + "   " + task.Name;
		}

		/// <summary>
		/// The notes as plain text: the reader's text, or the RTF notes read through a rich text
		/// box.
		/// </summary>
		private static string Text(Task task)
		{
			if (task.NotesText != null && task.NotesText != "")
				return task.NotesText;
			string notes = task.Notes ?? "";
			if (notes.StartsWith(@"{\rtf"))
			{
				using (RichTextBox box = new RichTextBox())
				{
					box.Rtf = notes;
					return box.Text;
				}
			}
			return notes;
		}

		public static float Measure(Graphics g, Task task, int width)
		{
			return g.MeasureString(Title(task), TitleFont, width).Height + g.MeasureString(Text(task), TextFont, width).Height + 10;
		}

		public void Print(Graphics g, Rectangle area)
		{
			float y = area.Top;
			foreach (Task task in Tasks)
			{
				SizeF title = g.MeasureString(Title(task), TitleFont, area.Width);
				g.DrawString(Title(task), TitleFont, Brushes.Black, new RectangleF(area.Left, y, area.Width, title.Height));
				y += title.Height + 2;
				SizeF text = g.MeasureString(Text(task), TextFont, area.Width);
				g.DrawString(Text(task), TextFont, Brushes.Black, new RectangleF(area.Left, y, area.Width, Math.Min(text.Height, area.Bottom - y)));
				y += text.Height + 8;
			}
		}

		public void Dispose()
		{
			Tasks.Clear();
		}
	}
}
