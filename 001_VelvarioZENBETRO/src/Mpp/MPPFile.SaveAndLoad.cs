/*
 * Saves a project and opens saved copies, in three ways: as an HPP file, a whole MPPFile written
 * with BinaryFormatter and read back through a binder that admits only listed types; as MS Project
 * XML through XMLConvertor; and as an MS Project file. For the MS Project file, PrepareSave or
 * SaveMPPFile first serialize a project into the smpp memory stream. SaveMPP and SaveMPPToStream
 * then take a fresh copy of it with LoadMPPFile, fill that copy from this project, and write it
 * out. The binary blocks they write come from the start*.dat files in AppPath, which SetStartup
 * reads into entriesData, so these must sit next to the program.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velvario.ZENBETRO.Mpp
{
    public partial class MPPFile
    {
        /// <summary>
        /// Add and remove swap the dg delegate without a lock: each loop builds a new delegate list
        /// from the value last seen and installs it only if dg still holds that value. If another
        /// thread changed dg in between, CompareExchange returns the newer list and the loop tries
        /// again with it.
        /// </summary>
        public event MPPFile.LoadProgressChangedDelegate LoadProgressChanged
        {
            add
            {
                MPPFile.LoadProgressChangedDelegate current = this.dg;
                MPPFile.LoadProgressChangedDelegate expected;
                do
                {
                    expected = current;
                    MPPFile.LoadProgressChangedDelegate combined = (MPPFile.LoadProgressChangedDelegate)System.Delegate.Combine(expected, value);
                    // CompareExchange returns what dg held before the call, so the loop ends only
                    // when that is the same object it started from, that is, when the swap
                    // happened.
                    current = System.Threading.Interlocked.CompareExchange<MPPFile.LoadProgressChangedDelegate>(ref this.dg, combined, expected);
                }
                while (current != (object)expected);
            }
            remove
            {
                MPPFile.LoadProgressChangedDelegate current = this.dg;
                MPPFile.LoadProgressChangedDelegate expected;
                do
                {
                    expected = current;
                    MPPFile.LoadProgressChangedDelegate remaining = (MPPFile.LoadProgressChangedDelegate)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<MPPFile.LoadProgressChangedDelegate>(ref this.dg, remaining, expected);
                }
                while (current != (object)expected);
            }
        }

        /// <summary>
        /// Opens the file only as far as the password check in Reprocess does: it reads CompObj for
        /// the format, the properties for that format, and the 98-style protection data. A path
        /// that does not exist gives false without opening anything.
        /// </summary>
        public static bool RequiresPassword(string sFile)
        {
            bool retVal = false;
            if (System.IO.File.Exists(sFile))
            {
                System.IO.FileStream stream = new System.IO.FileStream(sFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                Velvario.ZENBETRO.poifs.filesystem.POIFSFileSystem fs = new Velvario.ZENBETRO.poifs.filesystem.POIFSFileSystem(stream);
                Velvario.ZENBETRO.poifs.filesystem.DirectoryEntry dirNode = fs.Root;
                Velvario.ZENBETRO.poifs.filesystem.DocumentInputStream compobjIn = new Velvario.ZENBETRO.poifs.filesystem.DocumentInputStream((Velvario.ZENBETRO.poifs.filesystem.DocumentEntry)dirNode.getEntry("\u0001CompObj"));
                CompObj compObj = new CompObj(compobjIn);
                FileProps propsManager = new FileProps(dirNode, compObj.FileFormat);
                MPPPassProtection98 passProt98 = new MPPPassProtection98(propsManager.PasswordFlag, propsManager.PassProtectedData, propsManager.WriteReservationData);
                // This is the same test CheckPassword uses to decide whether a password is needed,
                // so a true here means Reprocess will refuse the file without PasswordProtection
                // set.
                if (passProt98.IsPasswordProtected)
                {
                    retVal = true;
                }

                stream.Close();
            }

            return retVal;
        }

        /// <summary>
        /// dg is read into the call directly, so a handler removed on another thread between the
        /// null test and the call can still be run once.
        /// </summary>
        protected virtual void OnLoadProgressChanged(int e)
        {
            if (this.dg != null)
            {
                this.dg(e);
            }
        }

        /// <summary>
        /// Public entry for the progress that Reprocess reports, 1 at the start and 100 at the end,
        /// and that the readers can report in between.
        /// </summary>
        public void RaiseLoadProgressChanged(int e)
        {
            this.OnLoadProgressChanged(e);
        }

        /// <summary>
        ///     Loads an HPP file from a given stream.
        /// </summary>
        /// <param name="stream">The file stream to read.</param>
        /// <returns>A MPPFile object.</returns>
        public static MPPFile LoadHPP(System.IO.Stream stream)
        {
            // Checked before the formatter runs, so a closed or write-only stream fails here with
            // the parameter's name rather than inside the deserializer.
            if (stream == null || !stream.CanRead)
            {
                throw new System.ArgumentException("Stream is null or can't be read.", "stream");
            }

            MPPFile mpp;

            IFormatter serializer = new BinaryFormatter();
            // The binder sees every type name the stream asks for before any object of that type
            // is made.
            serializer.Binder = new HPPBinder();
            mpp = (MPPFile)serializer.Deserialize(stream);

            // The stream is closed only after a successful read; an exception from Deserialize
            // leaves it to the caller.
            stream.Close();
            return mpp;
        }

        /// <summary>
        ///     Lets LoadHPP create only the types that SaveHPP writes: the project's own classes
        ///     (not its delegates or data sets), enums, and the collections, culture and drawing
        ///     values that they hold. Any other type in the file stops the load.
        /// </summary>
        private sealed class HPPBinder : SerializationBinder
        {
            /// <summary>
            /// Compared against Type.FullName after a generic type has been reduced to its
            /// definition, which is why the generic entries carry their arity suffixes such as `1
            /// and `2 and the nested +KeyList and +ValueList names.
            /// </summary>
            private static readonly string[] FrameworkTypes =
            {
                "System.Collections.ArrayList", "System.Collections.Hashtable", "System.Collections.SortedList",
                "System.Collections.SortedList+KeyList", "System.Collections.SortedList+ValueList", "System.Collections.Comparer",
                "System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.KeyValuePair`2",
                "System.Collections.Generic.SortedList`2", "System.Collections.Generic.SortedList`2+KeyList", "System.Collections.Generic.SortedList`2+ValueList",
                "System.Collections.Generic.GenericComparer`1", "System.Collections.Generic.GenericEqualityComparer`1",
                "System.Guid", "System.IO.MemoryStream", "System.Drawing.Color", "System.Drawing.Point", "System.Drawing.Font"
            };

            public override System.Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set, a name that cannot be resolved throws here instead of
                // giving null to Allowed.
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName, true);
                if (!Allowed(type))
                {
                    throw new SerializationException("The file holds a type that an HPP file does not: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Works from the outside in. An array is judged by its element type. A generic type is
            /// judged by each type argument and then by its definition. For example,
            /// List&lt;Task&gt; passes because Task is in this assembly and List`1 is listed, while
            /// a Dictionary`2 whose value type is from an unlisted assembly fails at that argument.
            /// </summary>
            private static bool Allowed(System.Type type)
            {
                if (type.IsArray)
                {
                    return Allowed(type.GetElementType());
                }

                if (type.IsEnum || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(System.DateTime))
                {
                    return true;
                }

                if (type.IsGenericType)
                {
                    foreach (System.Type argument in type.GetGenericArguments())
                    {
                        if (!Allowed(argument))
                        {
                            return false;
                        }
                    }

                    // From here on the open definition is tested, so a listed generic such as
                    // List`1 is admitted with any argument types that passed above.
                    type = type.GetGenericTypeDefinition();
                }

                if (type.Assembly == typeof(MPPFile).Assembly)
                {
                    // Types of this assembly pass unless they serialize themselves through
                    // ISerializable.
                    return !typeof(ISerializable).IsAssignableFrom(type);
                }

                // Outside this assembly, only System.Globalization types that come from the core
                // library, or types named in FrameworkTypes, are admitted.
                return type.Namespace == "System.Globalization" && type.Assembly == typeof(object).Assembly || System.Array.IndexOf(FrameworkTypes, type.FullName) >= 0;
            }
        }

        /// <summary>
        ///     Loads an HPP file from disk.
        /// </summary>
        /// <param name="Path">The path to the file to load.</param>
        /// <returns>A new MPPFile object based on the given file's content.</returns>
        public static MPPFile LoadHPP(string Path)
        {
            if (string.IsNullOrEmpty(Path))
            {
                throw new System.ArgumentNullException("Path");
            }

            // The stream is handed to the other overload, which closes it after a successful read.
            System.IO.Stream stream = new System.IO.FileStream(Path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            return LoadHPP(stream);
        }

        public void SaveMPPToStream(System.IO.Stream stream)
        {
            this.SaveMPPToStream(stream, false);
        }

        public void SaveMPPToStream(System.IO.Stream stream, bool resetDefaults)
        {
            string pathToSave = AppPath + @"\Save.xml";
            // UseNewSave follows only whether Save.xml exists in AppPath; its content is not read
            // here.
            UseNewSave = System.IO.File.Exists(pathToSave);
            // Needs smpp to be filled by PrepareSave or SaveMPPFile first; the copy is what is
            // filled and written, so this project itself is not changed by the Set steps below.
            MPPFile tempMPP = LoadMPPFile();
            SetMPP(tempMPP);

            // SetStartup must run before the Set steps, because it fills entriesData, which
            // SetTasks, SetResources and SetAssignments take.
            SetStartup();
            if (resetDefaults)
            {
                // Views[DefaultViewName] throws KeyNotFoundException when no view has that name.
                tempMPP.ActiveViewData = Views[DefaultViewName];
                tempMPP.DefaultViewName = DefaultViewName;
                tempMPP.DefaultFilterName = DefaultFilterName;
            }

            tempMPP.SetTasks(entriesData);
            tempMPP.SetResources(entriesData);
            tempMPP.SetAssignments(entriesData);
            tempMPP.SetProps();
            tempMPP.SetFilters();
            tempMPP.SetDefaults();
            tempMPP.SetProps2();
            tempMPP.SetViews();
            tempMPP.SetComments();
            tempMPP.SetCalendars();
            tempMPP.SetTables();
            // Writes the copy's POIFS file system, the one its own read filled, with the blocks
            // changed by the steps above.
            tempMPP.fs.writeFilesystem(stream);
        }

        /// <summary>
        /// Only entries1 reaches LoadEntries, with the directory TBkndTask and its Var2Data and
        /// VarMeta documents. entries2 goes in empty, and the lists built after it are not added to
        /// either list.
        /// </summary>
        internal void LoadTaskVarEntries()
        {
            System.Collections.SortedList entries1 = new System.Collections.SortedList();
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            al = new System.Collections.ArrayList();
            entries1.Add("TBkndTask", al);
            al.Add("Var2Data");
            al.Add("VarMeta");
            System.Collections.SortedList entries2 = new System.Collections.SortedList();
            al = new System.Collections.ArrayList();
            al = new System.Collections.ArrayList();
            al.Add("FixedData");
            al.Add("FixedMeta");
            al.Add("Var2Data");
            al.Add("VarMeta");
            al = new System.Collections.ArrayList();
            al.Add("Var2Data");
            this.LoadEntries(entries1, entries2);
        }

        /// <summary>
        /// Writes every document named in the two lists, entries1 as project 1 and entries2 as
        /// project 2, each list's key being the directory. LoadEntries reads them back in the same
        /// order.
        /// </summary>
        internal void SaveEntries(System.Collections.SortedList entries1, System.Collections.SortedList entries2)
        {
            foreach (System.Collections.DictionaryEntry de in entries1)
            {
                foreach (string name in (System.Collections.ArrayList)de.Value)
                {
                    SaveDocumentEntry(1, (string)de.Key, name);
                }
            }

            foreach (System.Collections.DictionaryEntry de in entries2)
            {
                foreach (string name in (System.Collections.ArrayList)de.Value)
                {
                    SaveDocumentEntry(2, (string)de.Key, name);
                }
            }
        }

        internal void LoadEntries(System.Collections.SortedList entries1, System.Collections.SortedList entries2)
        {
            foreach (System.Collections.DictionaryEntry de in entries1)
            {
                foreach (string name in (System.Collections.ArrayList)de.Value)
                {
                    LoadDocumentEntry(1, (string)de.Key, name);
                }
            }

            foreach (System.Collections.DictionaryEntry de in entries2)
            {
                foreach (string name in (System.Collections.ArrayList)de.Value)
                {
                    LoadDocumentEntry(2, (string)de.Key, name);
                }
            }
        }

        internal void SaveDocumentEntry(int project, string directory, string document)
        {
            byte[] data = GetEntry(project, directory, document);
            // The file name joins project number, directory and document with no separators, for
            // example 1TBkndTaskVarMeta for project 1.
            Velvario.ZENBETRO.util.Debugging.DumpBinaryToFile(data, "c:\\temp\\" + project + directory + document);
        }

        internal void LoadDocumentEntry(int project, string directory, string document)
        {
            // Reads a file named with a 1_ prefix before the same joined name, for example
            // 1_1TBkndTaskVarMeta, so it reads files other than the ones SaveDocumentEntry writes.
            System.IO.FileStream stream = new System.IO.FileStream("c:\\temp\\1_" + project + directory + document, System.IO.FileMode.Open);
            byte[] data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);
            // An empty file leaves the entry as it was.
            if (data.Length > 0)
            {
                SetEntry(project, directory, document, data);
            }
        }

        /// <summary>
        ///     Saves the MPPFile object to disk as an HPP file.
        /// </summary>
        /// <param name="Path">The path to save the MPPFile as.</param>
        public void SaveHPP(string Path)
        {
            System.IO.FileStream stream = new System.IO.FileStream(Path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);

            // Serializes this whole object graph, including every collection Reprocess filled.
            // LoadHPP reads it back only if every type in that graph passes HPPBinder.
            IFormatter serializer = new BinaryFormatter();
            serializer.Serialize(stream, this);
            stream.Close();
            // Edited is cleared only after the stream has been written and closed; an exception
            // above leaves it set.
            Edited = false;
        }

        public void SaveHPPToStream(System.IO.Stream stream)
        {
            // Serializes a new project, filled by SetHPP, instead of this one. It gets its own
            // Lang on the current culture and an empty TasksUniqueIDs, and shares this project's
            // Options.
            MPPFile tempMPP = new MPPFile();
            tempMPP.Lang = new Lang();
            tempMPP.Lang.FileCulture = System.Globalization.CultureInfo.CurrentCulture;
            tempMPP.TasksUniqueIDs = new System.Collections.SortedList();
            tempMPP.Options = this.Options;
            SetHPP(tempMPP);
            IFormatter serializer = new BinaryFormatter();
            serializer.Serialize(stream, tempMPP);
        }

        public void SaveXMLToStream(System.IO.Stream stream)
        {
            try
            {
                // Any exception from the conversion or the export is caught below and not
                // reported, so the stream may then hold part of the XML or none.
                XMLConvertor xmlConvertor = new XMLConvertor(this);
                xmlConvertor.ExportToStream(stream);
            }
            catch (System.Exception)
            {
            }
        }

        public void PrepareSave()
        {
            // When the unique-ID lookup holds no task 0 but the first child task has unique ID 0,
            // that task, presumably the project summary, is put into the by-unique-ID list and at
            // the front of AllTasks.
            if (getTaskByUniqueID(0) == null && this.ChildTasks != null && this.ChildTasks.Count > 0)
            {
                Task tsk = (Task)this.ChildTasks[0];

                if (tsk.UniqueID == 0)
                {
                    this.allTasks.Add(0, tsk);
                    this.AllTasks.Insert(0, tsk);
                }
            }

            // Reads the template project starten.dat from AppPath as a file of type 0, that is,
            // not as a pool, with this project's Lang. LoadMPPFile later gives copies of this
            // template, not of this project.
            MPPFile TheFile = new MPPFile(AppPath + @"\starten.dat", 0, this.Lang);
            TheFile.Reprocess();

            // A new stream each time, so a later LoadMPPFile reads only the last project
            // serialized.
            this.smpp = new System.IO.MemoryStream();
            IFormatter serializer = new BinaryFormatter();
            serializer.Serialize(this.smpp, TheFile);
            // An empty default filter takes the all-items filter of the default view's item type,
            // by the same Lang keys AddDefaultViews names its filters with.
            if (string.IsNullOrEmpty(DefaultFilterName))
            {
                DefaultFilterName = Views[DefaultViewName].ItemsType == ClassType.TASK ? this.Lang.ValueForKey("kFRMFilter_Filters_AllTasks") : this.Lang.ValueForKey("kFRMFilter_Filters_AllResources");
            }

            if (Views[DefaultViewName].AllItems == null)
            {
                // A default view with no item list gets the task list or the resource list,
                // whichever its ItemsType names.
                Views[DefaultViewName].AllItems = Views[DefaultViewName].ItemsType == ClassType.TASK ? AllTasks : AllResources;
            }
        }

        /// <summary>
        /// Makes LoadMPPFile return copies of this project itself, where PrepareSave would store
        /// the starten.dat template.
        /// </summary>
        public void SaveMPPFile()
        {
            this.smpp = new System.IO.MemoryStream();
            IFormatter serializer = new BinaryFormatter();
            serializer.Serialize(this.smpp, this);
        }

        /// <summary>
        ///     Loads a saved MPP file from memory.
        /// </summary>
        /// <returns>An MPPFile object.</returns>
        public MPPFile LoadMPPFile()
        {
            // Rewinding lets LoadMPPFile be called again on the same smpp; each call returns a
            // separate deserialized copy.
            this.smpp.Seek(0, System.IO.SeekOrigin.Begin);
            MPPFile mpp;

            IFormatter serializer = new BinaryFormatter();
            mpp = (MPPFile)serializer.Deserialize(this.smpp);
            foreach (MPXCalendar calendar in mpp.Calendars)
            {
                // Points every calendar of the copy at the copy, so calendar lookups do not go to
                // another project.
                calendar.ParentFile = mpp;
            }

            return mpp;
        }

        /// <summary>
        /// Runs the same steps as SaveMPPToStream up to SetViews, but not SetComments, SetCalendars
        /// or SetTables, and writes through Save(Path). It never sets the default view or filter of
        /// the copy.
        /// </summary>
        public void SaveMPP(string Path)
        {
            MPPFile TheFile = LoadMPPFile();
            SetMPP(TheFile);

            SetStartup();
            TheFile.SetTasks(this.entriesData);
            TheFile.SetResources(this.entriesData);
            TheFile.SetAssignments(this.entriesData);
            TheFile.SetProps();
            TheFile.SetFilters();
            TheFile.SetDefaults();
            TheFile.SetProps2();
            TheFile.SetViews();
            TheFile.Save(Path);
            Edited = false;
        }

        private void SetStartup()
        {
            // start.dat holds a BinaryFormatter-serialized SortedList<string, byte[]> of block
            // data by entry name, as SetStartupSer writes it into start1.dat.
            System.IO.FileStream iFStream = new System.IO.FileStream(string.Format(@"{0}\start.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

            IFormatter serializer = new BinaryFormatter();
            this.entriesData = (System.Collections.Generic.SortedList<string, byte[]>)serializer.Deserialize(iFStream);

            iFStream.Close();

            // The four template blocks are loaded for EN in this order on top of the entries just
            // read.
            this.LoadTemplate("EN", "CV_iew", this.entriesData);
            this.LoadTemplate("EN", "CTable", this.entriesData);
            this.LoadTemplate("EN", "212", this.entriesData);
            this.LoadTemplate("EN", "TBkndCal", this.entriesData);
        }

        /// <summary>
        /// Builds start1.dat from the raw start data. It splits start.dat into sizes.Length blocks,
        /// block i being sizes[i] bytes under the name entries[i], and adds six blocks read whole
        /// from start1m, start1d, start100m, start100d, start100mr and start100dr.
        /// </summary>
        private void SetStartupSer()
        {
            System.IO.FileStream iFStream = new System.IO.FileStream(string.Format(@"{0}\start.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            this.entriesData = new System.Collections.Generic.SortedList<string, byte[]>();

            // sizes and entries are paired by index and must have the same length; a name listed
            // twice makes Add throw.
            for (int i = 0; i < this.sizes.Length; i++)
            {
                byte[] temp = new byte[this.sizes[i]];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add(this.entries[i], temp);
            }

            iFStream.Close();

            iFStream = new System.IO.FileStream(string.Format(@"{0}\start1m.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("CEdl_VarMeta_1", temp);
            }
            iFStream = new System.IO.FileStream(string.Format(@"{0}\start1d.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("CEdl_Var2Data_1", temp);
            }
            iFStream = new System.IO.FileStream(string.Format(@"{0}\start100m.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("TBkndTask_Fixed2Meta_100", temp);
            }
            iFStream = new System.IO.FileStream(string.Format(@"{0}\start100d.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("TBkndTask_Fixed2Data_100", temp);
            }
            iFStream = new System.IO.FileStream(string.Format(@"{0}\start100mr.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("TBkndRsc_Fixed2Meta_100", temp);
            }
            iFStream = new System.IO.FileStream(string.Format(@"{0}\start100dr.dat", AppPath), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("TBkndRsc_Fixed2Data_100", temp);
            }

            // CreateNew throws an IOException if start1.dat already exists, so it is not
            // overwritten.
            System.IO.FileStream iFStream1 = new System.IO.FileStream(string.Format(@"{0}\start1.dat", AppPath), System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.None);

            IFormatter serializer = new BinaryFormatter();
            serializer.Serialize(iFStream1, this.entriesData);

            iFStream1.Close();
        }

        /// <summary>
        /// Reads the same kind of split data from any .dat file. The four extra blocks come from
        /// sibling files named by replacing .dat, so start.dat gives start0m.dat, start0d.dat,
        /// start1m.dat and start1d.dat.
        /// </summary>
        private void SetStartup(string StartupPath)
        {
            System.IO.FileStream iFStream = new System.IO.FileStream(StartupPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            this.entriesData = new System.Collections.Generic.SortedList<string, byte[]>();

            for (int i = 0; i < this.sizes.Length; i++)
            {
                byte[] temp = new byte[this.sizes[i]];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add(this.entries[i], temp);
            }

            iFStream.Close();

            // Replace changes every .dat in the path, including any in a folder name, not only the
            // extension.
            iFStream = new System.IO.FileStream(StartupPath.Replace(".dat", "0m.dat"), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("CEdl_VarMeta_0", temp);
            }
            iFStream = new System.IO.FileStream(StartupPath.Replace(".dat", "0d.dat"), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("CEdl_Var2Data_0", temp);
            }
            iFStream = new System.IO.FileStream(StartupPath.Replace(".dat", "1m.dat"), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("CEdl_VarMeta_1", temp);
            }
            iFStream = new System.IO.FileStream(StartupPath.Replace(".dat", "1d.dat"), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            {
                byte[] temp = new byte[iFStream.Length];
                iFStream.Read(temp, 0, temp.Length);
                this.entriesData.Add("CEdl_Var2Data_1", temp);
            }
        }
    }
}
