using System;
using System.IO;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    #region 	===============	 PUBLIC CLASS ===============

    /// <summary>
    /// Holds one subproject record that SetValue fills in piece by piece. Each call passes a type
    /// code selecting which part of the record to read from the byte block. CompareTo orders
    /// records by TaskUniqueId.
    /// </summary>
    [Serializable]
    public class SubprojectInfo : System.IComparable
    {
        /// <summary>
        /// Stays -1 until SetValue reads an id through case 2, or through case 3 when the type flag
        /// allows it.
        /// </summary>
        private int mTaskId = -1;
        internal bool validated = false;
        private string mSubprojectPath;
        private int mID;

        #region	===============	 Attributes ===============

        /// <summary>
        /// Set by SetValue case 4 from the file probes; the Exists property reads and writes this
        /// same field.
        /// </summary>
        public bool fileExists = false;
        private string mLocalPath;

        private string mRelativePath;

        /// <summary>
        /// Holds the last candidate path that case 4 probed: the first of subproject, relative and
        /// local path that exists, or the local path if none does.
        /// </summary>
        public string mPath;
        private byte mType;

        #endregion	

        #region	===============	 Internal Methods ===============


        /// <summary>
        /// Fill the subproject information
        /// </summary>

        internal void SetValue(int type, int offset, byte[] data, string ParentProject, string ParentProjectLocal)
        {

            // The cases depend on order: case 1 must run before cases 3 and 4, because both test
            // the type byte it stores. Type codes outside 1 to 4 change nothing.
            switch (type)
            {

                #region	===============	 Type ===============
                case 1:
                    this.mType = data[offset + 16];
                    break;

                #endregion	

                #region	===============	 Task Unique ID ===============
                case 2:
                    this.mTaskId = MPPUtility.getInt(data, offset + 0);
                    break;

                #endregion	

                #region	===============	 InternalID ===============
                case 3:
                    // Tests the bit with value 8. For example, mType 9 gives 9 & 8 = 8, so the id
                    // is read, while mType 5 gives 0 and mTaskId keeps its earlier value.
                    if ((this.Type & 8) > 0)
                    {
                        this.mTaskId = MPPUtility.getInt(data, offset + 0);
                    }
                    break;

                #endregion	

                #region	===============	 Subproject path ===============
                case 4:
                    if (mType != 0)
                    {

                        try
                        {
                            // The path string starts 22 bytes into the record.
                            mSubprojectPath = MPPUtility.getString(data, offset + 22);

                            // When the path contains "~", a second name stored further on replaces
                            // it. With offset 100 and a 10-character path, the cursor starts at
                            // 157, steps to 161 to read the size, and copies the name bytes from
                            // 167.
                            if (mSubprojectPath.IndexOf("~") >= 0)
                            {
                                int i;
                                i = offset + 22 + mSubprojectPath.Length + 25;
                                // Only the cursor movement matters here; the four bytes read are
                                // not stored.
                                MPPUtility.getInt(data, i);
                                i += 4;

                                var iNameSize = MPPUtility.getInt(data, i);
                                i += 6;

                                var name = new byte[iNameSize];

                                MPPUtility.getByteArray(data, i, iNameSize, name, 0);

                                mSubprojectPath = MPPUtility.getMyUnicodeString(name, 0);
                            }
                            // Create relative path

                            try
                            {

                                // Cleared first so that, if any step below throws, the relative
                                // path is an empty string. BrowsePath tests for exactly that
                                // value.
                                mRelativePath = "";

                                // Each directory gets a trailing backslash so that Uri treats the
                                // last segment as a folder. MakeRelativeUri then gives a
                                // folder-to-folder path.
                                string local = Path.GetDirectoryName(ParentProjectLocal) + "\\";
                                string project = Path.GetDirectoryName(ParentProject) + "\\";
                                string subproject = Path.GetDirectoryName(mSubprojectPath) + "\\";

                                if (local != string.Empty && project != string.Empty && subproject != string.Empty)
                                {

                                    Uri ProjectPath = new Uri("file://" + project, UriKind.Absolute);
                                    Uri SubprojectPath = new Uri("file://" + subproject, UriKind.Absolute);

                                    // Gives the path from the parent project's recorded folder to
                                    // the subproject's folder. For folders C:\a\b\ and C:\a\c\ the
                                    // result is ../c/.
                                    Uri relativeUri = ProjectPath.MakeRelativeUri(SubprojectPath);

                                    // A drive letter at index 1 means no relative form exists, for
                                    // example when the folders are on different drives. new
                                    // Uri("") throws a UriFormatException, which the catch
                                    // absorbs, so mRelativePath stays empty. A result shorter than
                                    // two characters also ends in the catch.
                                    if (relativeUri.OriginalString[1] == ':')
                                    {
                                        relativeUri = new Uri("");
                                    }

                                    // Applies the relative step to the folder where the parent
                                    // project actually sits now. This finds the subproject if both
                                    // files were moved together.
                                    Uri newrelativeUri = new Uri("file://" + local + relativeUri.OriginalString); // Combine Local Path / Relative Uri



                                    // LocalPath turns the file URI back into an operating-system
                                    // path, and the subproject's file name is appended to it.
                                    mRelativePath = newrelativeUri.LocalPath + Path.GetFileName(mSubprojectPath);

                                }
                            }
                            catch (Exception)
                            {
                            }

                            // Create local path

                            this.mLocalPath = Path.GetDirectoryName(ParentProjectLocal) + "\\" + Path.GetFileName(mSubprojectPath);
                            if (mLocalPath.StartsWith(@"http:\") || mLocalPath.StartsWith(@"https:\")) {
                                mLocalPath = mLocalPath.Replace(@"\", @"//");
                            }

                            // Probing order is the stored path first, then the relative path, then
                            // the local path. mPath keeps the first one that exists.
                            this.mPath = mSubprojectPath;

                            // Checks to see if file exists.
                            this.fileExists = System.IO.File.Exists(mPath);
                            // Attempt to load with Relative path if file not found
                            if (!fileExists)
                            {
                                // An empty relative path makes File.Exists return false, so the
                                // probe falls through to the local path.
                                this.mPath = mRelativePath;
                                fileExists = System.IO.File.Exists(mPath);
                            }

                            // Attempt to load by Local path if Subproject Path & Relative Local Path not valid
                            if (!fileExists)
                            {
                                // If this probe also fails, mPath is left as the local path and
                                // fileExists stays false.
                                this.mPath = mLocalPath;
                                fileExists = System.IO.File.Exists(mPath);
                            }
                        }
                        catch (Exception)
                        {
                            // Only these fields and fileExists are reset; mRelativePath and mPath
                            // keep whatever was assigned before the failure.
                            mSubprojectPath = "";
                            mLocalPath = "";

                            this.fileExists = false;
                        }

                    }
                    break;
                    #endregion	

            }





        }
        #endregion

        /// <summary>
        /// Case 3 of SetValue reads this property to test the flag bit.
        /// </summary>
        internal byte Type
        {
            get { return mType; }
            set { mType = value; }
        }

        #region	===============	 Properties ===============

        /// <summary>
        /// Get the TaskUniqueID
        /// 
        /// Type :private int get int = -1
        /// </summary>

        public int TaskUniqueId
        {
            get
            {
                return mTaskId;
            }

            set
            {
                mTaskId = value;
            }

        }

        /// <summary>
        ///  Whether the Subproject Exists
        /// 
        /// Type : bool
        /// Value : true or false
        /// </summary>
        public bool Exists
        {
            get { return fileExists; }
            set { fileExists = value; }
        }

        /// <summary>
        /// Gets the Subproject Path
        /// </summary>
        /// <returns>Subroject Path</returns>
        public string SubProjectPath
        {
            get { return this.mSubprojectPath; }
            set { this.mSubprojectPath = value; }
        }

        public string SubProjectRelativePath
        {
            get { return this.mRelativePath; }
            set { this.mRelativePath = value; }
        }

        public string SubProjectLocalPath
        {
            get
            {
                return this.mLocalPath;
            }
            set
            {
                this.mLocalPath = value;
            }
        }

        public int ID
        {
            get
            {
                return this.mID;
            }
            set
            {
                this.mID = value;
            }
        }

        /// <summary>
        /// Gives the path found on disk when one exists. Otherwise it gives the relative path if
        /// that is non-empty, else the local path. Before case 4 has run, mRelativePath is null,
        /// which is not string.Empty, so null is returned.
        /// </summary>
        public string BrowsePath
        {
            get
            {
                if (fileExists == true)
                    return this.mPath;
                else
                {
                    if (this.mRelativePath != string.Empty)
                        return this.mRelativePath;
                    else
                        return this.mLocalPath;
                }
            }
        }
        #endregion

        public int CompareTo(Object obj)
        {
            // Returns the difference of the two ids: 5 against 3 gives 2, so this record sorts
            // after the other. An argument that is not a SubprojectInfo throws
            // InvalidCastException, and null throws NullReferenceException.
            return this.TaskUniqueId - ((SubprojectInfo)obj).TaskUniqueId;
        }
    }
    #endregion	

    #region 	===============	 PUBLIC CLASS - ResourcePoolInfo ===============
    /// <summary>
    /// Groups the resource pool's paths, its existence flags, the loaded pool file, and the task
    /// and assignment lists taken from that pool.
    /// </summary>
    [Serializable]
    public class ResourcePoolInfo
    {
        #region	===============	 Attributes ===============
        private bool mIsResourcePoolLoaded;
        private string mResourcePoolPath;
        private string mResourcePoolRelativePath;

        private string mResourcePoolLocalPath;
        private string mResourcePoolBrowsePath;
        private bool mFileExistsAtLocalPath;
        private bool mFileExists;
        /// <summary>
        /// Created with the object, so the list is never null unless a caller assigns null through
        /// the setter.
        /// </summary>
        private System.Collections.ArrayList mAllTasks = new System.Collections.ArrayList();

        private System.Collections.ArrayList mAllAssignments = new System.Collections.ArrayList();
        private MPPFile mRPFile;
        private int mIncrementor;
        private int mID;

        #endregion	

        #region	===============	 Properties ===============

        /// <summary>
        /// Whether the ResourcePool has been loaded
        /// </summary>
        public Boolean IsResourcePoolLoaded
        {
            get { return mIsResourcePoolLoaded; }
            set { mIsResourcePoolLoaded = value; }
        }

        internal String ResourcePoolPath
        {
            get { return mResourcePoolPath; }
            set { mResourcePoolPath = value; }
        }

        internal String ResourcePoolRelativePath
        {
            get { return mResourcePoolRelativePath; }
            set { mResourcePoolRelativePath = value; }
        }

        /// <summary>
        /// Location of .MPP file
        /// </summary>
        public String ResourcePoolLocalPath
        {
            get { return mResourcePoolLocalPath; }
            set { mResourcePoolLocalPath = value; }
        }

        /// <summary>
        /// Status of that the Object Exist at Local Path
        /// </summary>
        internal Boolean FileExistsAtLocalPath
        {
            get { return mFileExistsAtLocalPath; }
            set { mFileExistsAtLocalPath = value; }
        }

        /// <summary>
        /// All Tasks Copied from Remote Resource Pool
        /// </summary>
        internal ArrayList AllTasks
        {
            get { return mAllTasks; }
            set { mAllTasks = value; }
        }

        /// <summary>
        /// All Assignments Copied From Remote Resource Pool
        /// </summary>
        internal ArrayList AllAssignments
        {
            get { return mAllAssignments; }
            set { mAllAssignments = value; }
        }

        /// <summary>
        /// Resource Pool RPFile Object
        /// </summary>
        public MPPFile RPFile
        {
            get { return mRPFile; }
            set { mRPFile = value; }
        }

        internal int Incrementor
        {
            get { return mIncrementor; }
            set { mIncrementor = value; }
        }

        internal int ID
        {
            get
            {
                return this.mID;
            }
            set
            {
                this.mID = value;
            }
        }



        /// <summary>
        /// Read-only; it returns the browse path fixed by the constructor.
        /// </summary>
        public string BrowsePath
        {
            get
            {
                return this.mResourcePoolBrowsePath;
            }
        }
        #endregion

        #region	===============	 Constuctors ===============

        /// <summary>
        /// Takes all paths and the existence flag from the caller. The only disk check is on the
        /// local path, done once here through FileInfo; afterwards only the setter changes that
        /// flag. A null or empty local path makes the FileInfo constructor throw.
        /// </summary>
        internal ResourcePoolInfo(String sPath, String sRelativePath, String sLocalPath, String sBrowsePath, Boolean bFileExists, int iID)
        {
            // Path
            mResourcePoolPath = sPath;
            // Relative Path
            mResourcePoolRelativePath = sRelativePath;
            // Local Path
            mResourcePoolLocalPath = sLocalPath;
            // BrowsePath
            mResourcePoolBrowsePath = sBrowsePath;
            // Check to see if Local Path exists
            mFileExistsAtLocalPath = new System.IO.FileInfo(mResourcePoolLocalPath).Exists;
            // Check to see if File Exits
            mFileExists = bFileExists;

            mID = iID;
        }

        #endregion
    }

    #endregion	

}
