using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using System.Collections.Generic;
using System.Threading;
using Velvario.ZENBETRO.util;
using System.Text;
using System.Web.Services;
using System.Web.Script.Serialization;

namespace Velvario.Web
{
    public class NetworkDiagramView : ScreenView, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.ScriptManager PageScriptManager;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        static private bool PositionOccupied(NetworkDiagramView.TaskInfo[] Tasks, NetworkDiagramView.TaskInfo task)
        {
            for (int i = 0; i < Tasks.Length; i++)
            {
                TaskInfo currentTask = Tasks[i];
                if (currentTask.Position == task.Position && !Object.ReferenceEquals(task, currentTask) && !currentTask.isNull)
                    return true;
            }
            return false;
        }

        static private void SetOnPositionNotOccupied(ref Size SizeBlocks, NetworkDiagramView.TaskInfo[] Tasks, NetworkDiagramView.TaskInfo task)
        {
            bool iteration;
            do
            {
                iteration = false;
                if (PositionOccupied(Tasks, task)) { iteration = true; ; task.Position.Offset(0, 1); };
            }
            while (iteration);
            if (task.Position.Y > SizeBlocks.Height) SizeBlocks.Height = task.Position.Y;
            if (task.Position.X > SizeBlocks.Width) SizeBlocks.Width = task.Position.X;
        }
        public static int ctItemHeight = 72;
        public static int ctItemWidth = 254;
        public static int ctSpaceBetweenItems = 30;
        public static ViewData cView;
        public static string mError = "";
        public string OnMouseDown = "";
        public string OnMouseUp = "";

        //Generates the code that will create the Network diagram view
        public static string Draw()
        {
            try
            {
                HttpSessionState curSession = HttpContext.Current.Session;
                NetworkDiagramView.TaskInfo[] Tasks = curSession["Tasks"] as NetworkDiagramView.TaskInfo[];
                List<NetworkDiagramView.Line> Lines = curSession["Lines"] as List<NetworkDiagramView.Line>;
                int Zoom = (int)curSession["Zoom"];

                if (Tasks == null || Lines == null) return "";

                StringBuilder sb2 = new StringBuilder();
                for (int i = 0; i < Tasks.Length; i++)
                    if (Tasks[i].isPlaced) sb2.Append(Tasks[i].ToHTML(Zoom));
                foreach (Line line in Lines)
                    sb2.Append(line.ToHTML(Zoom));
                return sb2.ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public static void Fill()
        {
            try
            {
                HttpSessionState curSession = HttpContext.Current.Session;
                MPPFile curFile = curSession["MPP"] as MPPFile;
                int Zoom = (int)curSession["Zoom"];
                int OLS = (int)curSession["OLS"];
                Size SizeBlocks = new Size(0, -1);
                List<Task> VisibleTasks = GridControlMethods.getVisibleTasksForView(cView);

                ctItemHeight = (int)(ctItemHeight * Zoom / 100.0f);
                ctItemWidth = (int)(ctItemWidth * Zoom / 100.0f);
                ctSpaceBetweenItems = (int)(ctSpaceBetweenItems * Zoom / 100.0f);
                TaskInfo[] Tasks = new NetworkDiagramView.TaskInfo[VisibleTasks.Count];
                List<NetworkDiagramView.Line> Lines = new List<NetworkDiagramView.Line>();
                TaskInfo[] LastTaskOnOutlineLevel = new NetworkDiagramView.TaskInfo[VisibleTasks.Count];
                Dictionary<int, TaskInfo> TaskByUniqueId = new Dictionary<int, NetworkDiagramView.TaskInfo>(VisibleTasks.Count);

                //Added al the tasks
                int i;
                for (i = 0; i < VisibleTasks.Count; i++)
                {
                    Tasks[i] = new NetworkDiagramView.TaskInfo(cView, VisibleTasks[i], curFile.Lang);
                    Tasks[i].DetermineType();
                    Tasks[i].TaskIndex = i;
                    TaskByUniqueId.Add(VisibleTasks[i].UniqueID, Tasks[i]);
                }

                for (i = 0; i < Tasks.Length; i++)
                {
                    TaskInfo thisTask = Tasks[i];
                    if (thisTask.isNull) continue;
                    if (thisTask.OutlineLevel > OLS) continue;
                    TaskInfo previousTask = null;

                    if ((thisTask.OutlineLevel - 1) >= 0 && (thisTask.OutlineLevel - 1) < LastTaskOnOutlineLevel.Length && (LastTaskOnOutlineLevel[thisTask.OutlineLevel - 1] != null))
                    {
                        int ParentIndex = thisTask.OutlineLevel - 1;
                        thisTask.Parent = LastTaskOnOutlineLevel[ParentIndex];
                        LastTaskOnOutlineLevel[ParentIndex].Children.Add(thisTask);
                        thisTask.Position = LastTaskOnOutlineLevel[ParentIndex].Position;
                        thisTask.Position.Offset(1, 0);

                        //Determine Y position
                        if (LastTaskOnOutlineLevel[ParentIndex].Children.Count == 1)
                        {
                            if (i > 0)
                                thisTask.Position.Y = Math.Max(thisTask.Position.Y, SizeBlocks.Height);
                        }
                        else
                        {
                            previousTask = LastTaskOnOutlineLevel[ParentIndex].Children[LastTaskOnOutlineLevel[ParentIndex].Children.Count - 2];
                            thisTask.Position.Y = Math.Max(thisTask.Position.Y, previousTask.Position.Y + previousTask.Height);
                            if (i > 0)
                                thisTask.Position.Y = Math.Max(thisTask.Position.Y, SizeBlocks.Height);
                        }
                    }
                    else
                    {
                        thisTask.Position.X = 0;
                        thisTask.Position.Y = 1 + SizeBlocks.Height;
                    }


                    if (thisTask.PredecessorsUID != null && thisTask.PredecessorsUID.Length > 0)
                    {
                        int[] predecessorList = thisTask.PredecessorsUID;
                        bool[] usedInLine = new bool[thisTask.PredecessorsUID.Length];
                        for (int j = 0; j < predecessorList.Length; j++)
                        {
                            usedInLine[j] = false;

                            if (TaskByUniqueId.ContainsKey(predecessorList[j]))
                            {
                                TaskInfo predTask = TaskByUniqueId[predecessorList[j]];
                                int predID = predTask.TaskId;

                                if (previousTask != null)
                                {
                                    if (predID == thisTask.TaskId || predID == previousTask.TaskId)
                                    {
                                        thisTask.Position = previousTask.Position;
                                        thisTask.Position.Offset(1, 0);
                                        Lines.Add(new NetworkDiagramView.Line(previousTask, thisTask));
                                        usedInLine[j] = true;
                                        continue;
                                    }
                                }

                                if (((i - 1) >= 0) &&
                                    ((i - 1) < Tasks.Length) &&
                                    (Tasks[i - 1].TaskId == predID) &&
                                    (predID == (thisTask.TaskId - 1)))
                                {
                                    TaskInfo predecessor = Tasks[i - 1];
                                    thisTask.Position = predecessor.Position;
                                    thisTask.Position.Offset(1, 0);
                                    Lines.Add(new NetworkDiagramView.Line(predecessor, thisTask));
                                    usedInLine[j] = true;
                                    continue;
                                }
                                else
                                {
                                    TaskInfo predecessor = predTask;
                                    if (predecessor != null && predecessor.Parent == thisTask.Parent)
                                    {
                                        thisTask.Position = predecessor.Position;
                                        thisTask.Position.Offset(1, 0);
                                    }
                                    else
                                    {
                                        thisTask.Position.X = 1 + predecessor.Position.X;
                                    }
                                    Lines.Add(new NetworkDiagramView.Line(predecessor, thisTask));
                                    usedInLine[j] = true;
                                    continue;
                                }
                            }
                        }

                        for (int j = 0; j < predecessorList.Length; j++)
                        {
                            if (TaskByUniqueId.ContainsKey(predecessorList[j]))
                            {
                                TaskInfo predecessorTask = TaskByUniqueId[predecessorList[j]];
                                if (predecessorTask.TaskUniqueId == predecessorList[j] && !Object.ReferenceEquals(predecessorTask, thisTask))
                                {
                                    thisTask.SetPositionAndChildrenForPredecessor(Tasks, ref SizeBlocks, predecessorTask);
                                    if (usedInLine[j])
                                        break;
                                    else
                                    {
                                        Line line = new Line(predecessorTask, thisTask);
                                        break;
                                    }
                                }
                            }

                        }

                    }
                    SetOnPositionNotOccupied(ref SizeBlocks, Tasks, thisTask);
                    if (!thisTask.isNull)
                        if (thisTask.OutlineLevel < LastTaskOnOutlineLevel.Length)
                            LastTaskOnOutlineLevel[thisTask.OutlineLevel] = thisTask;
                }

                bool allLogicOk;
                do
                {
                    allLogicOk = true;
                    foreach (Line line in Lines)
                    {
                        if (line.first.Position.X >= line.last.Position.X)
                        {
                            line.last.SetPositionAndChildrenForPredecessor(Tasks, ref SizeBlocks, line.first);
                            allLogicOk = false;
                        }
                    }
                }
                while (!allLogicOk);

                curSession["Tasks"] = Tasks;
                curSession["TaskByUniqueId"] = TaskByUniqueId;
                curSession["Lines"] = Lines;
                curSession["SizeBlocks"] = SizeBlocks;
            }
            catch (Exception)
            { }
        }

        public static string Draw(bool pFill)
        {
            if (pFill)
                NetworkDiagramView.Fill();
            return Draw();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Response.Expires = -1;
                string mppFileName = "";
                string viewName = "";
                mppFileName = Request.QueryString["mppfile"];
                viewName = Request.QueryString["ViewName"];
                MPPFile curFile = Utils.OpenMppFile(this, ref mError, true, true, out mppFileName);

                if (Request.QueryString["ViewType"] != null && Request.QueryString["ViewType"] == "lower")
                {
                    if (Session["LowerView"] != null)
                        cView = (ViewData)Session["LowerView"];
                    else
                        cView = curFile.Views[viewName];
                }
                else
                    cView = curFile.ActiveViewData;

                int Zoom = int.Parse(Request.QueryString["Zoom"] == null ? "100" : Request.QueryString["Zoom"]);
                int OLS = int.Parse(Request["OLS"] != null ? Request["OLS"] : "1000");

                if (Global.HPPMode)
                {
                    OnMouseDown = "MouseDownEventHandler(event);";
                    OnMouseUp = "MouseUpEventHandler(event);";
                }

                Session["mppfile"] = mppFileName;
                Session["Zoom"] = Zoom;
                Session["OLS"] = OLS;
                Session["MPP"] = curFile;
                Session["cView"] = cView;
            }
            catch (Exception ex)
            {
                mError = Utils.ErrorHandler("NetworkDiagramView", "Page_Load", ex);
            }
        }

        public override void SetCustomCapabilities()
        {
            Capabilities.CanSort = true;
            Capabilities.CanFilter = true;
            Capabilities.CanShowOutline = true;
            Capabilities.CanZoom = true;
            Capabilities.CanLink = true;
            Capabilities.CanUnlink = true;
            Capabilities.CanAssignRessources = true;
        }

        public override ScreenTypes AssociatedScreenType
        {
            get { return ScreenTypes.NETWORK_DIAGRAM; }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        #region AJAX CALLS
        [WebMethod()]
        public static AJAXPackets.NetworkDiagramPacket RefreshTask(int TaskUniqueID)
        {
            AJAXPackets.NetworkDiagramPacket np = new AJAXPackets.NetworkDiagramPacket();
            try
            {
                HttpSessionState thisSession = HttpContext.Current.Session;
                Dictionary<int, NetworkDiagramView.TaskInfo> ht = thisSession["TaskByUniqueId"] as Dictionary<int, NetworkDiagramView.TaskInfo>;
                int Zoom = (int)thisSession["Zoom"];
                NetworkDiagramView.TaskInfo ti = ht[TaskUniqueID];

                np.InnerHTML = "GenerateImage.aspx?" + ti.StringForGenerateImage(Zoom) + "&taskid=" + ti.TaskUniqueId + "&timestamp=" + System.DateTime.Now.ToString();
                np.ItemUniqueID = TaskUniqueID;
                np.Accept = true;
            }
            catch (Exception ex)
            {
                np.Accept = false;
            }
            return np;
        }

        [WebMethod()]
        public static AJAXPackets.NetworkDiagramEditControlPacket SubmitChanges(AJAXPackets.NetworkDiagramEditControlPacket Params)
        {
            Params.Accept = false;
            try
            {
                HttpSessionState thisSession = HttpContext.Current.Session;
                Dictionary<int, NetworkDiagramView.TaskInfo> ht = thisSession["TaskByUniqueId"] as Dictionary<int, TaskInfo>;
                NetworkDiagramView.TaskInfo ti = ht[Params.TaskUniqueID];

                AJAXPackets.GridControlPacket gcp = new AJAXPackets.GridControlPacket();
                gcp.Accept = false;
                gcp.RowType = "task";
                gcp.FieldType = Params.FieldType;
                gcp.ItemUniqueID = Params.TaskUniqueID;
                gcp.NewValue = Params.Value;
                if (Params.FieldType == TaskFieldConstants.ResourceNames) gcp.OldValue = ti.ResourceNames;

                gcp = GridControlMethods.SubmitChanges(gcp, ti.Task.ParentFile, ti.View);
                Params.Accept = gcp.Accept;
            }
            catch (Exception ex)
            {
                Params.Accept = false;
            }

            return Params;
        }

        [WebMethod()]
        public static AJAXPackets.NetworkDiagramEditControlPacket ShowEditControl(int TaskUniqueID, int offsetX, int offsetY)
        {
            AJAXPackets.NetworkDiagramEditControlPacket ec = new AJAXPackets.NetworkDiagramEditControlPacket();
            try
            {
                HttpSessionState thisSession = HttpContext.Current.Session;
                Dictionary<int, NetworkDiagramView.TaskInfo> ht = thisSession["TaskByUniqueId"] as Dictionary<int, NetworkDiagramView.TaskInfo>;
                int Zoom = (int)thisSession["Zoom"];
                NetworkDiagramView.TaskInfo taskinfo = ht[TaskUniqueID];

                ec = taskinfo.GetEditControlParams(new Point(offsetX, offsetY), Zoom);
                ec.x += taskinfo.Position.X;
                ec.y += taskinfo.Position.Y;

            }
            catch (Exception ex)
            { ec.Accept = false; }

            return ec;
        }

        [WebMethod()]
        public static AJAXPackets.NetworkDiagramPacket SelectTask(AJAXPackets.NetworkDiagramPacket Param)
        {
            AJAXPackets.NetworkDiagramPacket np = new AJAXPackets.NetworkDiagramPacket();
            try
            {
                HttpSessionState thisSession = HttpContext.Current.Session;
                Dictionary<int, NetworkDiagramView.TaskInfo> ht = thisSession["TaskByUniqueId"] as Dictionary<int, NetworkDiagramView.TaskInfo>;
                int Zoom = (int)thisSession["Zoom"];
                NetworkDiagramView.TaskInfo ti = ht[Param.ItemUniqueID];
                ti.Selected = Param.Refresh;

                np.InnerHTML = "GenerateImage.aspx?" + ti.StringForGenerateImage(Zoom) + "&taskid=" + ti.TaskUniqueId + "&timestamp=" + System.DateTime.Now.ToString();
                np.ItemUniqueID = Param.ItemUniqueID;
                np.Accept = true;
            }
            catch (Exception ex)
            {
                np.Accept = false;
            }

            return np;
        }


        [WebMethod()]
        public static bool ExpandTask(int UniqueId)
        {
            bool Accept = false;
            MPPFile curFile = HttpContext.Current.Session["MPP"] as MPPFile;
            if (curFile != null)
            {
                Task t = curFile.getTaskByUniqueID(UniqueId);
                t.Collapsed = !t.Collapsed;
                Accept = true;
            }
            return Accept;
        }


        [WebMethod()]
        public static AJAXPackets.NetworkDiagramPacket RefreshView(bool FillView)
        {
            AJAXPackets.NetworkDiagramPacket np = new AJAXPackets.NetworkDiagramPacket();
            np.Accept = false;
            try
            {
                System.Text.StringBuilder ret = new System.Text.StringBuilder();
                ret.Append(NetworkDiagramView.Draw(FillView));
                np.InnerHTML = ret.ToString();
                np.Accept = true;
            }
            catch (Exception ex)
            { }

            return np;
        }

        [WebMethod()]
        public static bool AddNewTask()
        {
            bool Accept = false;
            MPPFile curFile = HttpContext.Current.Session["MPP"] as MPPFile;
            ViewData VData = HttpContext.Current.Session["cView"] as ViewData;
            if (curFile != null)
            {
                Task t = curFile.addInitTask();
                VData.AllTasks.Add(t);
                Accept = true;
            }
            return Accept;
        }

        [WebMethod()]
        public static AJAXPackets.LinkTasksPacket LinkTasks(int FirstTaskID, int SecondTaskID)
        {
            AJAXPackets.LinkTasksPacket lp = new AJAXPackets.LinkTasksPacket();
            lp.Accept = false;
            MPPFile curFile = HttpContext.Current.Session["MPP"] as MPPFile;
            ViewData VData = HttpContext.Current.Session["cView"] as ViewData;
            if (curFile != null)
            {
                List<int> UniqueIds = new List<int>(2);
                UniqueIds.Add(FirstTaskID);
                UniqueIds.Add(SecondTaskID);
                lp = GridControlMethods.Link(UniqueIds, curFile, VData);
            }

            return lp;
        }

        [WebMethod()]
        public static AJAXPackets.LinkTasksPacket Link(string UniqueIds)
        {
            string viewType = "";
            AJAXPackets.LinkTasksPacket lp = new AJAXPackets.LinkTasksPacket();
            lp.Accept = false;
            MPPFile curFile = HttpContext.Current.Session["MPP"] as MPPFile;
            string viewName = HttpContext.Current.Request.QueryString["ViewName"];

            if (HttpContext.Current.Request.QueryString["ViewType"] != null)
                viewType = HttpContext.Current.Request.QueryString["ViewType"];

            ViewData VData;
            if (viewType == "lower")
            {
                if (HttpContext.Current.Session["LowerView"] != null)
                    VData = (ViewData)HttpContext.Current.Session["LowerView"];
                else
                    VData = curFile.Views[viewName];
            }
            else
                VData = curFile.ActiveViewData;

            if (curFile != null && VData != null)
            {
                string[] splitted = UniqueIds.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
                List<int> listOfUniqueIds = new List<int>();
                for (int i = 0; i < splitted.Length; i++)
                {
                    int uid;
                    if (int.TryParse(splitted[i], out uid))
                        if (uid >= 0)
                            listOfUniqueIds.Add(uid);
                }
                lp = GridControlMethods.Link(listOfUniqueIds, curFile, VData);
            }

            return lp;
        }

        [WebMethod()]
        public static AJAXPackets.LinkTasksPacket Unlink(string UniqueIds)
        {
            string viewType = "";
            AJAXPackets.LinkTasksPacket lp = new AJAXPackets.LinkTasksPacket();
            lp.Accept = false;
            MPPFile curFile = HttpContext.Current.Session["MPP"] as MPPFile;
            string viewName = HttpContext.Current.Request.QueryString["ViewName"];

            if (HttpContext.Current.Request.QueryString["ViewType"] != null)
                viewType = HttpContext.Current.Request.QueryString["ViewType"];

            ViewData VData;
            if (viewType == "lower")
            {
                if (HttpContext.Current.Session["LowerView"] != null)
                    VData = (ViewData)HttpContext.Current.Session["LowerView"];
                else
                    VData = curFile.Views[viewName];
            }
            else
                VData = curFile.ActiveViewData;

            if (curFile != null && VData != null)
            {
                string[] splitted = UniqueIds.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
                List<int> listOfUniqueIds = new List<int>();
                for (int i = 0; i < splitted.Length; i++)
                {
                    int uid;
                    if (int.TryParse(splitted[i], out uid))
                        if (uid >= 0)
                            listOfUniqueIds.Add(uid);
                }
                lp = GridControlMethods.Unlink(listOfUniqueIds, curFile, VData);
            }

            return lp;
        }

        #endregion

        //Determines the type of object
        public class TaskInfo
        {
            public enum TaskType
            {
                Critical,
                Noncritical,
                CriticalMilestone,
                NoncriticalMilestone,
                CriticalSummary,
                NoncriticalSummary
            }
            public const int TaskTypes = 6;
            public string ExtraQuery;
            public Lang Lang;
            public ViewData View;
            public Task Task;
            bool selected;

            public TaskInfo Parent;
            public List<TaskInfo> Children;
            public Point Position;
            public int TaskIndex;
            public TaskType taskType;

            //All the Properties defined for the task-box
            public TaskInfo(ViewData view, Task task, Lang lang)
            {
                Task = task;
                Lang = lang;
                View = view;
                selected = false;
                Children = new List<TaskInfo>();
            }
            public static string[] TaskTypeName = new string[]{
			"Critical",
			"Noncritical",
			"CriticalMilestone",
			"NoncriticalMilestone",
			"CriticalSummary",
			"NoncriticalSummary"
		};

            //Determines height. 
            public int Height
            {
                get
                {
                    if (Children.Count == 0)
                        return 1; //The minimum for height-makes sense
                    int max = 0;
                    foreach (TaskInfo task in Children)
                    {
                        if (max < task.Position.Y - Position.Y + task.Height) max = task.Position.Y - Position.Y + task.Height;
                    }
                    return Math.Max(1, max);
                }
            }
            public bool isPlaced { get { return ((Position.X != -1) && (!isNull)); } }
            public bool isCritical { get { return Task.Critical.Bool; } }
            public bool isCollapsed { get { return Task.Collapsed; } }
            public bool isMilestone { get { return Task.Milestone.Bool; } }
            public bool isSummary { get { return Task.Summary.Bool; } }
            public bool isNull { get { return Task.IsNull; } }
            public bool isHighlighted { get { return Task.Highlighted.Contains(View.Name); } }
            public string Name { get { return Task.Name; } }
            public string Duration { get { return Task.Duration.ToString(Lang); } }
            public string Percent
            {
                get
                {
                    if (!isNull) return Task.PercentComplete.ToString();
                    return "";
                }
            }

            public string ResourceNames
            {
                get { return Task.ResourceNames != null ? (string)Task.ResourceNames : ""; }
            }

            public bool Selected
            {
                get { return this.selected; }
                set { this.selected = value; }
            }

            public int[] PredecessorsUID
            {
                get
                {
                    int[] predecessors = null;
                    if (Task.UniqueIDPredecessors != null)
                    {
                        predecessors = new int[Task.UniqueIDPredecessors.Count];
                        int i = 0;
                        foreach (MPPRelation relation in Task.UniqueIDPredecessors)
                        {
                            predecessors[i] = relation.RelTask.UniqueID;
                            i++;
                        }
                    }
                    return predecessors;
                }
            }

            public DateTime Start { get { return Task.Start.Date; } }
            public DateTime Finish { get { return Task.Finish.Date; } }
            public int TaskId { get { return Task.ID; } }
            public int TaskUniqueId { get { return Task.UniqueID; } }
            public int ParentId { get { return (Task.ParentTask != null) ? Task.ParentTask.ID : -1; } }
            public int ParentUniqueId { get { return (Task.ParentTask != null) ? Task.ParentTask.UniqueID : -1; } }
            public int OutlineLevel { get { return Task.OutlineLevel; } }
            public Size SizePixels(int Zoom)
            {
                return new Size(250 * Zoom / 100, 72 * Zoom / 100);
            }
            public Point PositionPixels(Point Offset, int Zoom)
            {
                Size size = SizePixels(Zoom);
                Point newPosition = new Point(Position.X, Position.Y);
                newPosition.X *= (size.Width * 12 / 10);
                newPosition.Y *= (size.Height * 12 / 10);
                newPosition.Offset(Offset.X, Offset.Y);
                return newPosition;
            }

            //Determines the width of a TaskBox
            public int GetLabelWidth(int FieldType, int Zoom, out int FontSize)
            {
                string str = "";
                switch (FieldType)
                {
                    case TaskFieldConstants.UniqueID:
                        str = Utils.LangValue(Lang, "kFRMNetwork_ID");
                        break;
                    case TaskFieldConstants.Duration:
                        str = Utils.LangValue(Lang, "kFRMNetwork_Dur");
                        break;
                    case TaskFieldConstants.Start:
                        str = Utils.LangValue(Lang, "kFRMNetwork_Start");
                        break;
                    case TaskFieldConstants.Finish:
                        str = Utils.LangValue(Lang, "kFRMNetwork_Finish");
                        break;
                    case TaskFieldConstants.ResourceNames:
                        str = Utils.LangValue(Lang, "kFRMNetwork_Res");
                        break;
                }

                Bitmap bitmap = new Bitmap(1, 1);
                Graphics g = Graphics.FromImage(bitmap);
                Size currentsize = this.SizePixels(100);
                Font f = null;
                for (float FSize = 7; FSize >= 2; FSize -= 0.25f)
                {
                    SizeF SizeString = g.MeasureString("S/", (f = new Font("Arial Unicode MS", FSize)));
                    if (SizeString.Height <= 1 + currentsize.Height * Zoom / 100 / 4) break;
                }
                FontSize = (int)f.Size;
                SizeF Size = g.MeasureString(str, f);
                int width = (int)Size.Width;
                f.Dispose(); g.Dispose(); bitmap.Dispose();
                return width;
            }
            public string StringForGenerateImage(int Zoom)
            {
                StringBuilder2 TaskString = new StringBuilder2("What=");
                Size size = SizePixels(100);
                string Width = "&Width=" + size.Width + "&Height=" + size.Height;
                string Line1 = "&Line1=";
                string Line2 = ""; //Start
                string Line3 = ""; //Task ID
                string Line4 = ""; //Finish - Start for Milestone Task
                string Line5 = ""; //Duration
                string Line6 = ""; //% Complete - SummaryTask || TaskID - Milestone Task || ResourceNames - Normal Task
                Color HColor = Color.Blue; //Fore Color
                Color BColor = Color.White; //Back Color
                Color StringColor = Color.Black;
                string ExtraBorders = "";

                Thread.CurrentThread.CurrentCulture = Lang.CurrentCulture;

                MPPFile parentFile = Task.ParentFile;
                string StartDate = parentFile.OptionsViewDate.GetDate(Start, 1, parentFile);
                string FinishDate = parentFile.OptionsViewDate.GetDate(Finish, 1, parentFile);

                if (isMilestone && (!isSummary))
                {
                    TaskString += "NDMilestone" + (isCritical ? "Critical" : "");
                    Line4 = "&Line31=" + StartDate;
                    Line6 = "&Line41=" + TaskId;
                    HColor = isCritical ? Color.Red : Color.Blue;
                    BColor = isCritical ? Color.FromArgb(255, 255, 255) : Color.FromArgb(212, 255, 255);
                }

                if (isSummary)
                {
                    TaskString += "NDSummary" + (isCritical ? "Critical" : "");
                    Line2 = "&Line21=" + StartDate;
                    Line3 = "&Line22=" + TaskId;
                    Line4 = "&Line31=" + FinishDate; //FinishDate
                    Line5 = "&Line32=" + Duration; // Duration SummaryTask
                    Line6 = "&Line41=" + print.URLEncodeForQueryString(Percent); //% Complete
                    HColor = isCritical ? Color.Red : Color.Blue;
                    BColor = isCritical ? Color.White : Color.FromArgb(212, 255, 255);
                }

                if ((!isMilestone) && (!isSummary))
                {
                    TaskString += "NDNormal" + (isCritical ? "Critical" : "");
                    Line2 = "&Line21=" + StartDate;
                    Line3 = "&Line22=" + TaskId;
                    Line4 = "&Line31=" + FinishDate;
                    Line5 = "&Line32=" + Duration;
                    Line6 = "&Line41=_NumeleResurselor_";
                    HColor = isCritical ? Color.Red : Color.Blue;
                    BColor = isCritical ? Color.FromArgb(255, 255, 255) : Color.FromArgb(212, 255, 255);
                }

                if (Selected)
                {
                    StringColor = MPPColors.ContrastingColor(StringColor);
                    HColor = MPPColors.ContrastingColor(HColor);
                    BColor = MPPColors.ContrastingColor(BColor);
                }

                ExtraBorders += "&R=" + StringColor.R;
                ExtraBorders += "&G=" + StringColor.G;
                ExtraBorders += "&B=" + StringColor.B;
                ExtraBorders += "&HFore=" + HColor.ToArgb().ToString();
                ExtraBorders += "&HBack=" + BColor.ToArgb().ToString();

                return (string)(TaskString //Task Format Type
                + Width //Width & Height
                + Line1 //1st Line Value
                + Line2 //2nd Line Value
                + Line3 //3rd Line Value
                + Line4 //4th Line Value
                + Line5 //5th Line Value
                + Line6 //6th Line Value
                + "&Percent=" + Percent //Percent
                + "&Zoom=" + Zoom //Zoom
                + "&lng=" + Lang.Language //Language
                + ExtraQuery
                + ExtraBorders);
            }

            public string ToHTML(int Zoom)
            {
                string task = "";
                if (Position.X == -1) return task;
                Point pos = PositionPixels(new Point(0, 0), Zoom);
                if (isSummary) task += "<img id='menu_" + TaskUniqueId + "' onclick='ExpandTask(" + TaskUniqueId + ");' style='cursor:pointer;position:absolute;z-index: 10;left:" + pos.X + ";top:" + pos.Y + "' src='../Images/" + (isCollapsed ? "plus" : "minus") + ".gif' border='0' align='left' />";
                string PostBackString = "";
                if (Global.HPPMode)
                {
                    task += "<img id='task_" + TaskUniqueId + "' " + PostBackString + " src='GenerateImage.aspx?" + StringForGenerateImage(Zoom) + "&taskid=" + TaskUniqueId + "' style='position:absolute;z-index: 5;left:" + pos.X + ";top:" + pos.Y + 
                            "' onclick='SelectTask(event," + TaskUniqueId + ",true);' onmousedown='TaskMouseDown(event," + TaskUniqueId + ");' onmouseup='TaskMouseUp(event," + TaskUniqueId + ");' onmouseover='TaskMouseOver(event," + TaskUniqueId + ");' onDblclick='javascript:OpenTaskInfo("
                                  + TaskUniqueId + ");' />\r\n";
                }
                else
                {
                    task += "<img id='task_" + TaskUniqueId + "' " + PostBackString + " src='GenerateImage.aspx?" + StringForGenerateImage(Zoom) + "&taskid=" + TaskUniqueId + 
                            "' style='position:absolute;z-index: 5;left:" + pos.X + ";top:" + pos.Y + "' onclick='SelectTask(event," + TaskUniqueId + ",true);' onDblclick='javascript:OpenTaskInfo(" + TaskUniqueId + ");' />\r\n";
                }
                return task;
            }

            public void DetermineType()
            {
                taskType = TaskType.Critical;
                if (this.isCritical)
                {
                    taskType = TaskType.Critical;
                    if (this.isMilestone)
                    {
                        taskType = TaskType.CriticalMilestone;
                    }
                    if (this.isSummary)
                    {
                        taskType = TaskType.CriticalSummary;
                    }
                    return;
                }
                taskType = TaskType.Noncritical;
                if (this.isMilestone)
                {
                    taskType = TaskType.NoncriticalMilestone;
                }
                if (this.isSummary)
                {
                    taskType = TaskType.NoncriticalSummary;
                }
            }

            public void SetPositionAndChildrenForPredecessor(TaskInfo[] Tasks, ref Size SizeBlocks, TaskInfo pred)
            {
                if (pred.Position.X >= Position.X)
                {
                    Position.X = pred.Position.X + 1;
                    foreach (TaskInfo child in Children)
                        child.SetPositionAndChildrenForPredecessor(Tasks, ref SizeBlocks, this);
                    SetOnPositionNotOccupied(ref SizeBlocks, Tasks, this);
                }
            }

            public AJAXPackets.NetworkDiagramEditControlPacket GetEditControlParams(Point offset, int Zoom)
            {
                AJAXPackets.NetworkDiagramEditControlPacket np = new AJAXPackets.NetworkDiagramEditControlPacket();
                np.Accept = false;

                Size rectSize = SizePixels(100);
                float sh = (18 * Zoom) / 100.0f;
                float sh2 = (36 * Zoom) / 100.0f;
                float sw = (rectSize.Width * Zoom / 100.0f);
                float margin = (10.0f * Zoom) / 100.0f;
                Point ipos = PositionPixels(new Point(0, 0), Zoom);
                MPPFile currentFile = Task.ParentFile;
                int FontSize, labWidth;

                RectangleF rect = new RectangleF(sh2, sh * 0, sw - 2 * sh2, sh * (isMilestone ? 2 : 1));
                if (rect.Contains(offset.X, offset.Y))
                {
                    np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                    np.FieldType = TaskFieldConstants.Name;
                    np.Value = Task.Name;
                    np.TaskUniqueID = TaskUniqueId;
                    np.Refresh = false;
                    np.ReadOnly = false;
                    np.Accept = true;
                    np.x += ipos.X;
                    np.y += ipos.Y;
                    labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                    np.FontSize = FontSize;
                    np.CorrectValues(labWidth);
                    return np;
                }
                rect = new RectangleF(sh2, sh * 1, (sw - 2 * sh2) / 2, sh);
                if (rect.Contains(offset.X, offset.Y))
                {
                    np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                    np.FieldType = TaskFieldConstants.Start;
                    np.Value = currentFile.OptionsViewDate.GetDate(Start, 1, currentFile);
                    np.TaskUniqueID = TaskUniqueId;
                    np.Refresh = true;
                    if (isSummary) np.ReadOnly = true; else np.ReadOnly = false;
                    np.Accept = true;
                    np.x += ipos.X;
                    np.y += ipos.Y;
                    labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                    np.FontSize = FontSize;
                    np.CorrectValues(labWidth);
                    return np;
                }
                rect = new RectangleF(sh2 + (sw - 2 * sh2) / 2 + margin, sh * 1, (sw - 2 * sh2) / 2 - margin, sh);
                if (rect.Contains(offset.X, offset.Y))
                {
                    np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                    np.FieldType = TaskFieldConstants.UniqueID;
                    np.Value = Task.ID.ToString();
                    np.TaskUniqueID = TaskUniqueId;
                    np.ReadOnly = true;
                    np.Refresh = false;
                    np.Accept = true;
                    np.x += ipos.X;
                    np.y += ipos.Y;
                    labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                    np.FontSize = FontSize;
                    np.CorrectValues(labWidth);
                    return np;
                }
                rect = new RectangleF(sh2, sh * 2, (sw - 2 * sh2) / (isMilestone ? 1 : 2), sh);
                if (rect.Contains(offset.X, offset.Y))
                {
                    np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                    if (isMilestone && !isSummary)
                    {
                        np.FieldType = TaskFieldConstants.Start;
                        np.Value = currentFile.OptionsViewDate.GetDate(Start, 1, currentFile);
                    }
                    else
                    {
                        np.FieldType = TaskFieldConstants.Finish;
                        np.Value = currentFile.OptionsViewDate.GetDate(Finish, 1, currentFile);
                    }
                    np.TaskUniqueID = TaskUniqueId;
                    if (isSummary)
                        np.ReadOnly = true;
                    else
                        np.ReadOnly = false;
                    np.Refresh = true;
                    np.Accept = true;
                    np.x += ipos.X;
                    np.y += ipos.Y;
                    labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                    np.FontSize = FontSize;
                    np.CorrectValues(labWidth);
                    return np;
                }
                rect = new RectangleF(sh2 + (sw - 2 * sh2) / 2 + margin, sh * 2, (sw - 2 * sh2) / 2 - margin, sh);
                if (rect.Contains(offset.X, offset.Y))
                {
                    np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                    np.FieldType = TaskFieldConstants.Duration;
                    np.Value = Duration;
                    if (isSummary)
                        np.ReadOnly = true;
                    else
                        np.ReadOnly = false;
                    np.TaskUniqueID = TaskUniqueId;
                    np.Refresh = true;
                    np.Accept = true;
                    np.x += ipos.X;
                    np.y += ipos.Y;
                    labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                    np.FontSize = FontSize;
                    np.CorrectValues(labWidth);
                    return np;
                }
                rect = new RectangleF(sh2, sh * 3, sw - 2 * sh2, sh);
                if (rect.Contains(offset.X, offset.Y))
                {
                    np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                    if (isMilestone && !isSummary)
                    {
                        np.FieldType = TaskFieldConstants.UniqueID;
                        np.Value = TaskId + "";
                        np.Refresh = false;
                        np.ReadOnly = true;
                    }
                    else if (isSummary)
                    {
                        np.FieldType = TaskFieldConstants.PercentComplete;
                        np.Value = Percent;
                        np.ReadOnly = false;
                        np.Refresh = false;
                    }
                    else if ((!isMilestone) && (!isSummary))
                    {
                        np.FieldType = TaskFieldConstants.ResourceNames;
                        np.Value = ResourceNames;
                        np.Refresh = false;
                        np.ReadOnly = false;
                    }
                    np.TaskUniqueID = TaskUniqueId;
                    np.Accept = true;
                    np.x += ipos.X;
                    np.y += ipos.Y;
                    labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                    np.FontSize = FontSize;
                    np.CorrectValues(labWidth);
                    return np;
                }
                rect = new RectangleF(sh2, sh * 0, sw - 2 * sh2, sh * (isMilestone ? 2 : 1));
                np = AJAXPackets.NetworkDiagramEditControlPacket.FromRectangleF(rect);
                np.FieldType = TaskFieldConstants.Name;
                np.Value = Task.Name;
                np.TaskUniqueID = TaskUniqueId;
                np.Refresh = false;
                np.ReadOnly = false;
                np.Accept = true;
                np.x += ipos.X;
                np.y += ipos.Y;
                labWidth = GetLabelWidth(np.FieldType, Zoom, out FontSize);
                np.FontSize = FontSize;
                np.CorrectValues(labWidth);
                return np;
            }
        }

        public class Line
        {
            public TaskInfo first;
            public TaskInfo last;
            public Line(TaskInfo first, TaskInfo last)
            {
                this.first = first;
                this.last = last;
            }

            public string ToHTML(int Zoom)
            {
                Point firstPos = first.PositionPixels(new Point(0), Zoom);
                Size firstSize = first.SizePixels(Zoom);
                Point lastPos = last.PositionPixels(new Point(0), Zoom);
                Size lastSize = last.SizePixels(Zoom);

                if (first.Position.X < last.Position.X)
                {
                    string colorForLine = (first.isCritical && last.isCritical) ? "NDRedLine.gif" : "NDBlueLine.gif";
                    string ret = "";

                    ret += "<img src='../Images/" + colorForLine + "' " +
                            "style='position:absolute;left:" + (firstPos.X + firstSize.Width) + ";top:" + (firstPos.Y + firstSize.Height / 2) + "' " +
                            "width='" + (5 * Zoom / 100) + "' height='1' />\r\n";

                    if (firstPos.Y != lastPos.Y)
                        ret += "<img src='../Images/" + colorForLine + "' " +
                            "style='position:absolute;left:" + (firstPos.X + firstSize.Width + (5 * Zoom / 100)) + ";top:" + Math.Min((firstPos.Y + firstSize.Height / 2), (lastPos.Y + lastSize.Height / 2)) + "' " +
                            "width='1' height='" + Math.Abs((firstPos.Y + firstSize.Height / 2) - (lastPos.Y + lastSize.Height / 2)) + "' />\r\n";

                    ret += "<img src='../Images/" + colorForLine + "' " +
                            "style='position:absolute;left:" + (firstPos.X + firstSize.Width + (5 * Zoom / 100)) + ";top:" + (lastPos.Y + lastSize.Height / 2) + "' " +
                            "width='" + (lastPos.X - (11 * Zoom / 100) - (firstPos.X + firstSize.Width + (5 * Zoom / 100))) + "' height='1' />";

                    ret += "<img onDblClick='TaskDepend(" + first.TaskUniqueId + ", " + last.TaskUniqueId + ");' " +
                            "src='../Images/" + ((first.isCritical && last.isCritical) ? "NDCriticalArrow.gif" : "NDNormalArrow.gif") + "' " +
                            "style='position:absolute;left:" + (lastPos.X - (11 * Zoom / 100)) + ";top:" + (lastPos.Y + lastSize.Height / 2 - (13 * Zoom / 100) / 2) + "' " +
                            "width='" + (11 * Zoom / 100) + "' height='" + (13 * Zoom / 100) + "' />\r\n\r\n";

                    return ret;
                }

                else return "Inverted line " + first.Name + "-" + last.Name + "<br>";
            }
        }


    }
}
