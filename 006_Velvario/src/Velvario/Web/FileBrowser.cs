/*
 * Lists configured file shares, their subfolders and .mpp files in two web tables: one for column
 * headers and one with a clickable row per entry. SetLevel reads the ServerLink settings, works
 * out what Item points at, and assigns DataSource. That setter rebuilds both tables at once
 * through BindData. A file path sets Open and FileName instead and binds an empty list. SetLevel
 * returns AccessType's per-share status list for the root "/", and the text null for any other
 * path.
 */
using System;
using System.Configuration;
using System.Collections;
using System.IO;
using System.Web.UI;
using Velvario.ZENBETRO.Mpp;
using System.Drawing;
using System.Web.UI.WebControls;
using Table = System.Web.UI.WebControls.Table;

namespace Velvario.Web
{
	public class FileBrowser
	{
		private const int ICON_WIDTH = 18;
		private const int SIZE_WIDTH = 80;
        private const int TABLE_WIDTH = 400;
        private const int TABLE_ROWS = 11;
        private const int ROW_HEIGHT = 18;
        private const int HEADER_HEIGHT = 20;

        public FileInfo	FileName;
        public bool		Open;
        
        /// <summary>
        /// Each entry must be a DirectoryInfo or a FileInfo, because BindData casts anything that
        /// is not a DirectoryInfo to FileInfo.
        /// </summary>
        protected ArrayList mDataSource;
		protected Table	mTableHeader;
		protected Table	mTableBrowser;
		protected bool mShowFolders;
		protected bool mShowImage;
		protected bool mShowSize;
		protected Lang mLang;

        public ArrayList DataSource
        {
            // Assigning rebuilds both tables immediately, so the constructor must already have
            // supplied them. A null list throws once BindData enumerates it.
            set
            {
                mDataSource = value;
                BindData();
            }
        }

		/// <summary>
		/// Shows the icon and size columns, which leaves the name column 400 - 18 - 80 = 302 pixels
		/// wide.
		/// </summary>
		public FileBrowser(Table TableHeader, Table TableBrowser,Lang lang)
		{
			mLang = lang;
			Init(TableHeader, TableBrowser, true, true, true);
		}

        public FileBrowser(Table TableHeader, Table TableBrowser, bool ShowFolders,
        bool ShowImage, bool ShowSize, Lang lang)
        {
			mLang = lang;
            Init(TableHeader, TableBrowser, ShowFolders,
            ShowImage, ShowSize);
        }


        protected void Init(Table TableHeader, Table TableBrowser, bool ShowFolders,
        bool ShowImage, bool ShowSize)
        {
            mTableHeader = TableHeader;
            mTableBrowser = TableBrowser;
            mShowFolders = ShowFolders;
            mShowImage = ShowImage;
            mShowSize = ShowSize;
        }

		public string SetLevel(string Item)
		{
            ArrayList mShares = new ArrayList();
            bool mIsValid = false;
            int i = 1;
            string value;
            do
            {
                value = ConfigurationSettings.AppSettings["ServerLink" + i.ToString()];
                if (value != null)
                {
                    value = (value.IndexOf("file://") == 0 ?
                        value.Substring(7) : value);
                    mShares.Add(value);
                }
                i++;
            }
            while ( value != null );

            // Existence is tested only for a path that starts with a share and stays inside it
            // after normalisation. Any other path leaves mIsValid false and binds an empty list.
            if (Item != "/")
			{
				string mRoute = "";
				foreach(string key in mShares)
				{
					if (Item.IndexOf(key) == 0 && IsWithinShare(Item, key))
					{
						mRoute = value;
						break;
					}
				}
				if (mRoute != string.Empty)
				{
					mIsValid = File.Exists(Item) || Directory.Exists(Item);
					FileAttributes _attr = mIsValid ? File.GetAttributes(Item) : 0;
				}
			}
			{
				ArrayList mFiles = new ArrayList(); 
				if (Item == "/") 
				{
					foreach(string key in mShares)
					{
						mFiles.Add(new DirectoryInfo(key));
					}
				}
				else if (mIsValid) 
				{
					// A folder lists its subfolders first, then only its *.mpp files.
					if ((File.GetAttributes(Item) & FileAttributes.Directory) == FileAttributes.Directory)
					{
						string[] _folders = System.IO.Directory.GetDirectories(Item);
						foreach(string _directory in _folders)
						{
							mFiles.Add(new DirectoryInfo(_directory));
						}
						DirectoryInfo mDirInfo = new DirectoryInfo(Item);
						FileInfo[] _files = mDirInfo.GetFiles("*.mpp");
						foreach(FileInfo _current in _files)
						{
							mFiles.Add(_current);
						}
					}
                    else
                    {
                        // An existing path that is not a directory counts as the chosen file.
                        Open       = true;
                        FileName   = new FileInfo(Item);
                    }                    
				}
                if (!Open)
                {
				    this.DataSource = mFiles;
                }
                else
                {
                    this.DataSource = new ArrayList();
                }
                return AccessType(mShares, Item);
			}
		}

		protected void BindData()
		{
            // 11 rows of 18 pixels make the browser 198 pixels high.
            int mHeight = FileBrowser.ROW_HEIGHT * FileBrowser.TABLE_ROWS;
			int mColFilename = FileBrowser.TABLE_WIDTH - 
			(mShowImage ? FileBrowser.ICON_WIDTH : 0) - 
			(mShowSize ? FileBrowser.SIZE_WIDTH : 0);
				
			mTableHeader.Width = new System.Web.UI.WebControls.Unit(FileBrowser.TABLE_WIDTH-2);
			mTableHeader.Height = new System.Web.UI.WebControls.Unit(FileBrowser.HEADER_HEIGHT);
			mTableBrowser.Width = new System.Web.UI.WebControls.Unit(FileBrowser.TABLE_WIDTH);
			mTableBrowser.Height = new System.Web.UI.WebControls.Unit(mHeight);
			mTableBrowser.BackColor = System.Drawing.Color.White;

			mTableHeader.Rows.Clear();
			mTableBrowser.Rows.Clear();

			TableRow mRow = new TableRow();
			mRow.Font.Name = "Microsoft Sans Serif";
			mRow.Font.Size  = new System.Web.UI.WebControls.FontUnit (Utils.CorrectNumber("8.25") + "pt");
				
			TableCell mColBrowser = new TableCell();
			mColBrowser.Text = Utils.LangValue(mLang, "kFRMMPPFolders_Name");
			mColBrowser.CssClass = "Column";
			mRow.Cells.Add(mColBrowser);
				
			//control del SIZE
			if (mShowSize)
			{
				mColBrowser = new TableCell();
				mColBrowser.Text = Utils.LangValue(mLang,"kFRMMPPFolders_Size");
				mColBrowser.Width = new System.Web.UI.WebControls.Unit(FileBrowser.SIZE_WIDTH);
				mColBrowser.CssClass = "Column";
				mRow.Cells.Add(mColBrowser);
			}
    
			mTableHeader.Rows.Add(mRow);
				
			mTableBrowser.CssClass =  "Content";

			foreach( object _item in mDataSource)
			{
				DirectoryInfo _directoryInfo;
					
				string _name, _size;
				bool _isDirectory;
					
				if (_item is DirectoryInfo)
				{
					_directoryInfo = (DirectoryInfo)_item;
					_name = _directoryInfo.FullName;
					_size = "";
					_isDirectory = true;
				}
				else
				{
					FileInfo _fi = (FileInfo)_item;
					_name = _fi.FullName;
					// Integer division, so 1500 bytes show as 1 KB and anything under 1024 bytes
					// shows as 0 KB.
					long tamano = _fi.Length/ 1024; // //tamano de archivo (Kbytes)
					_size = tamano+" KB";
					_isDirectory = false;
				}
					
				mRow = new TableRow();
                // The index is the number of rows already added, so IDs run Row0, Row1 and so on.
                // Each ID matches the number passed to SelectRow and Submit.
                mRow.ID = "Row" + mTableBrowser.Rows.Count;
                mRow.Attributes.Add("onclick","SelectRow( " + mTableBrowser.Rows.Count + " );");
                // Backslashes are doubled before quotes are escaped, so C:\a'b becomes C:\\a\'b
                // inside the single-quoted script string. The reverse order would double the
                // backslash put before the quote and end the string early.
                mRow.Attributes.Add("ondblclick","Submit(escape('" + 
                    _name.Replace("\\", "\\\\").Replace("'", "\\'") + "')," 
                    + mTableBrowser.Rows.Count + ");");
                mRow.Style.Add("CURSOR","default");
                mRow.Font.Name	= "Microsoft Sans Serif";
                mRow.Font.Size  = new System.Web.UI.WebControls.FontUnit (Utils.CorrectNumber("8.25") + "pt");
                mRow.Height  = new System.Web.UI.WebControls.Unit (FileBrowser.ROW_HEIGHT);
					
				/// mImage control
				if (mShowImage)
				{
					mColBrowser = new TableCell();
					System.Web.UI.WebControls.Image Img = new System.Web.UI.WebControls.Image();
					Img.ImageUrl = "Images/" + (_isDirectory ? "Folder.ico" : "HPVFile.ico");
					Img.Width = new System.Web.UI.WebControls.Unit(16);
					Img.Height = new System.Web.UI.WebControls.Unit(16);
					mColBrowser.Controls.Add(Img);
					mColBrowser.Width = new System.Web.UI.WebControls.Unit(FileBrowser.ICON_WIDTH);
					mRow.Cells.Add(mColBrowser);
				}
					
				/// controld del NAME
				mColBrowser = new TableCell();
				// Only the text after the last path separator is shown, cut to fit the name column
				// width.
				mColBrowser.Text = Utils.TruncatedString(_name.Substring(_name.LastIndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) + 1), mColFilename, false);
				mColBrowser.Attributes.Add("UNSELECTABLE","on");
				mRow.Cells.Add(mColBrowser);
				
				/// control del SIZE
				if (mShowSize)
				{
					mColBrowser = new TableCell();
					mColBrowser.Text=_size;
					mColBrowser.Width = new System.Web.UI.WebControls.Unit(FileBrowser.SIZE_WIDTH);
					mRow.Cells.Add(mColBrowser);
				}
					
				mTableBrowser.Rows.Add(mRow);
			}
				
			mRow =new TableRow();
			// A closing row is always added. With no entries it holds one 198-pixel cell, so the
			// empty browser keeps its height.
			if (mTableBrowser.Rows.Count == 0)
			{
				mColBrowser = new TableCell();
				mColBrowser.Height = new System.Web.UI.WebControls.Unit (mHeight);
				mRow.Cells.Add(mColBrowser);
			}
			mTableBrowser.Rows.Add(mRow);
		}


		/// <summary>
		/// Both paths are made absolute, stripped of trailing separators and compared without case.
		/// With share C:\Data, C:\Data\x passes and C:\DataOld\x fails; C:\Data\..\Other resolves
		/// to C:\Other and also fails.
		/// </summary>
		private static bool IsWithinShare(string Item, string share)
		{
			char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			string root = Path.GetFullPath(share).TrimEnd(separators);
			string full = Path.GetFullPath(Item).TrimEnd(separators);
			return full.Equals(root, StringComparison.OrdinalIgnoreCase) ||
				full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// For "/" with at least one share, returns one code per share in settings order, such as
		/// [0,1,2]. The code is 0 for a reachable folder, 1 when listing a network share is
		/// refused, and 2 when the folder is missing or listing fails otherwise.
		/// </summary>
		private string AccessType(System.Collections.ArrayList mShares, string Item)
		{
            string info = "null";
			
			if (Item == "/" && mShares.Count > 0)
			{
				System.Text.StringBuilder mSB = new System.Text.StringBuilder();
				mSB.Append("[");
				
				foreach ( string cad in mShares)
				{
					// Network paths are checked at the \\server\share level. In \\srv\share\sub
					// the backslashes at index 5 and 11 are found and \\srv\share is kept; without
					// a further backslash the whole path is used.
					if (cad.StartsWith("\\\\"))
					{
						int ncad = cad.IndexOf("\\",2);
						ncad = cad.IndexOf("\\",ncad + 1);
						string ncad2;
						ncad2 = ( ncad == -1 ? cad :  cad.Substring(0,ncad));
						if (System.IO.Directory.Exists(ncad2))
						{
							try
							{
								string[] directories = System.IO.Directory.GetDirectories(ncad2);
								mSB.Append("0,");
							}
							catch(Exception Ex)
							{
								if (Ex is System.UnauthorizedAccessException) 
									mSB.Append("1,");
								else 
									mSB.Append("2,");
							}
						}
						else
						{
							mSB.Append("2,");
						}
					}
					else 
					{
						mSB.Append(System.IO.Directory.Exists(cad) ? "0," : "2,");
					}
				}
				// Removes the trailing comma. The Count check above ensures at least one code was
				// appended, so the opening bracket is never removed.
				mSB.Remove(mSB.Length - 1, 1);
				mSB.Append("]");
				info = mSB.ToString();
			}
			return info;
		}
	}
}
