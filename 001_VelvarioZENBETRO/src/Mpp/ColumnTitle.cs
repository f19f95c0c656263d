using System;
using System.Collections;


namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// A column title built from a column ID and task/resource flag. It derives the base and custom
	/// names, the display text and a UID that tells the two name orders apart.
	/// </summary>
	[Serializable]
	public class ColumnTitle : IComparable
	{
		/// <summary>
		/// Added to UID when the custom name is shown first, so both orders of one column get
		/// distinct UIDs. ID 5 gives UID 4101.
		/// </summary>
		public const int CADD = 4096;
		public string Name;
		public string CustomName;
		public string DisplayName = "";
		internal bool IsResource;
		internal bool IsEnterprise;
		internal bool IsObsolete;
		internal bool IsExtra;
		public int ID;
		internal bool ShowNameFirst;
		internal bool IsNull;
		public int UID;
		public bool HasCustom;
		/// <summary>
		/// The custom lookup must be keyed by column ID, because Init calls custom.Contains(ID).
		/// </summary>
		/// <summary>
		/// A title that holds only a display text, so NamesComparer can compare any two texts the
		/// way column titles are compared.
		/// </summary>
		internal ColumnTitle(string displayName)
		{
			DisplayName = displayName;
		}
		internal ColumnTitle(ColumnTitles ct, int id, bool isResource, bool showNameFirst, SortedList custom)
		{
			Init(ct, id, isResource, showNameFirst, custom, null);
		}
		internal void Init(ColumnTitles ct, int id, bool isResource, bool showNameFirst, SortedList custom, SortedList extraColumns)
		{
			ID = id;
			IsResource = isResource;
			ShowNameFirst = showNameFirst;
			UID = ID;
			IsEnterprise = Enterprise(ID, isResource);
			IsObsolete = Obsolete(ID, IsResource);

			// IDs with bit 32768 set are extra columns. They get no base name, so Name stays null
			// unless set elsewhere.
			IsExtra = (ID & 32768) == 32768;
			IsNull = false;

			// Fetch the resource name
			if (IsResource)
			{
				if (!IsExtra)
				{
					// The static key table decides whether the ID is known. A null entry marks the
					// title as IsNull and leaves DisplayName empty.
					if (ColumnTitles.RESOURCE_COLUMNS_KEYS[ID] != null)
					{
						Name = ct.RESOURCE_COLUMNS[ID];
					}
					else
					{
						IsNull = true;
					}
				}
			}
				// Fetch the task name
			else
			{
				if (!IsExtra)
				{
					if (ColumnTitles.TASK_COLUMNS_KEYS[ID] != null)
					{
						Name = ct.TASK_COLUMNS[ID];
					}
					else
					{
						IsNull = true;
					}
				}
			}

			// --- Fetch the Custom Names (as defined in the project)

			// if we find it in the hashtable, use that name
			if (custom.Contains(ID))
			{
				CustomName = ((CustomField)custom[ID]).Name;
				if (CustomName != null && CustomName != string.Empty)
				{
					HasCustom = true;
				}
			}
				// if at this point we have no Custom Name, can't use an Enterpise 
				// nor a Obsolete column
			else
			{
				// Enterprise and obsolete IDs are only listed when the project gives them a custom
				// field.
				if (IsEnterprise || IsObsolete)
				{
					IsNull = true;
				}
			}


			// Titles marked IsNull keep DisplayName as "", and ToString and sorting see that empty
			// text.
			if (!IsNull)
			{
				// Create the Display Name
				if (HasCustom)
				{
					if (ShowNameFirst)
					{
						DisplayName = Name + " ( " + CustomName + " )";
					}
					else
					{
						DisplayName = CustomName + " ( " + Name + " )";
						UID += CADD;
					}
				}
				else // has no custom name
				{
					DisplayName = Name ?? string.Empty;
				}
			}
		}


		private bool Enterprise(int id, bool isResource)
		{
			if (!isResource)
			{
				return (id >= 599 && id <= 1117 || id >= 1129 && id <= 1138);
			}
			else
			{
				return (id >= 446 && id <= 685 || id >= 700 && id <= 718);
			}
		}

		private bool Obsolete(int id, bool isResource)
		{
			if (!isResource)
			{
				return (id == 1139 || id == 1140 || id == 119 || id == 1118 || id == 372 || id == 99 || id == 116);
			}
			else
			{
				return (id == 721 || id == 720 || id == 272);
			}
		}

		public override string ToString()
		{
			return DisplayName;
		}

		/// <summary>Compares the display text of this column title with the text of another object,
		/// ignoring case and ordering runs of digits by their length.
		/// </summary>
		/// <param name="obj">Object to compare this column title against</param>
		/// <returns>-1, 0 or 1</returns>
		public int CompareTo(System.Object obj)
		{
			// Compares the ToString of any object, so a null obj throws. Letters compare
			// case-insensitively.
			string A = this.ToString();
			string B = obj.ToString();
			int result = 0;
			int length = Math.Min(A.Length, B.Length);
			bool fix = false;

			// comparar até onde der texto.
			for (int i = 0; i < length; i++)
			{
				// After two different digits are met, scanning goes on while both sides still have
				// digits. The side whose digit run lasts longer is the larger number. The first
				// differing digit decides only when the runs end together.
				if (fix)
				{
					if (Char.IsDigit(A[i]) && Char.IsDigit(B[i]))
					{
						continue;
					}
					else
					{
						if (Char.IsDigit(A[i]))
						{
							result = 1;
						}
						if (Char.IsDigit(B[i]))
						{
							result = -1;
						}
						fix = false;
						break;
					}
				}

				if (Char.ToLower(A[i]) != Char.ToLower(B[i]))
				{
					result = (Char.ToLower(A[i]) < Char.ToLower(B[i])) ? -1 : 1;
					if (Char.IsDigit(A[i]) && Char.IsDigit(B[i]))
					{
						fix = true;
						continue;
					}
					else
					{
						break;
					}
				}
			}


			// Covers a digit run cut off by the shorter string. "Text9" against "Text10" first
			// sets 1 at '9' against '1'. B then has '0' left, so the result is -1 and "Text9"
			// sorts first.
			if (fix)
			{
				if (A.Length > length && Char.IsDigit(A[length]))
				{
					result = 1;
				}

				if (B.Length > length && Char.IsDigit(B[length]))
				{
					result = -1;
				}
			}

			// se as strings se comparar de maneira identica até onde possível, A é maior se tiver mais letras.
			if (result == 0)
			{
				if (A.Length > length)
				{
					result = 1;
				}

				if (B.Length > length)
				{
					result = -1;
				}
			}

			return result;
		}

	}
}
