using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// One column of a view table: the field it shows, its width in characters, the alignment of
	/// its title and data (1 left, 2 centre, 3 right), an optional title of its own and whether
	/// the text wraps. A null or empty Title means the field's standard title is shown.
	/// </summary>
	[Serializable]
	public class Column
	{
		private Table m_parent;
		private int m_fieldType;
		private int m_width;
		private int m_alignTitle;
		private int m_alignData;
		private string m_title;
		private bool m_textWrapping;

		/// <summary>
		/// An empty column of the given table, filled in by the file readers and the column
		/// dialogs. It is not added to the table.
		/// </summary>
		public Column(Table parent)
		{
			this.m_parent = parent;
		}

		public Column(Table parent, int fieldType, int width, int alignTitle, int alignData, string title, bool textWrapping)
		{
			this.m_parent = parent;
			this.m_fieldType = fieldType;
			this.m_width = width;
			this.m_alignTitle = alignTitle;
			this.m_alignData = alignData;
			this.m_title = title;
			this.m_textWrapping = textWrapping;
		}

		public Table Parent
		{
			get { return this.m_parent; }
			set { this.m_parent = value; }
		}

		public int FieldType
		{
			get { return this.m_fieldType; }
			set { this.m_fieldType = value; }
		}

		public int Width
		{
			get { return this.m_width; }
			set { this.m_width = value; }
		}

		public int AlignTitle
		{
			get { return this.m_alignTitle; }
			set { this.m_alignTitle = value; }
		}

		public int AlignData
		{
			get { return this.m_alignData; }
			set { this.m_alignData = value; }
		}

		public string Title
		{
			get { return this.m_title; }
			set { this.m_title = value; }
		}

		public bool TextWrapping
		{
			get { return this.m_textWrapping; }
			set { this.m_textWrapping = value; }
		}
	}
}
