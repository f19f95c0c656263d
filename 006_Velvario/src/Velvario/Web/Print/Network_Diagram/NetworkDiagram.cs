/*
 * Lays out and paints a network diagram of project tasks. Fill walks the active view's task list
 * in order, wraps each non-null task in a NetworkTask, places it on a grid of block cells from its
 * outline parent and its predecessors, and records a Line for each dependency it finds. Draw
 * paints the lines first and the task boxes over them, turning grid cells into pixels by the zoom
 * and shifting everything by Offset. Print pages through the pixel extent one destination
 * rectangle per call, moving Offset between calls, while Print_Start and Print_Finish save and
 * restore the screen offset and zoom around a print run.
 */
namespace Velvario.Web.Print.Network_Diagram
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Velvario.ZENBETRO.Mpp;

    public class NetworkDiagram : IDisposable
    {
        /// <summary>
        /// Project file used for the header flag, language strings and date formatting; when it is
        /// null, Fill throws into its own catch and builds nothing.
        /// </summary>
        private MPPFile mFile;
        private PanelNetwork panel;
        /// <summary>
        /// View whose AllTasks list Fill lays out and whose name and box styles decide how
        /// highlighted tasks are drawn.
        /// </summary>
        private SNetworkDiagram activeView;
        /// <summary>
        /// Grid extent in block cells: Width is the largest column used and Height the largest row
        /// used. Fill starts Height at -1 so that the first root task lands on row 1 + (-1) = 0.
        /// </summary>
        public Size SizeBlocks;
        /// <summary>
        /// Cached pixel extent of all boxes; a Width of -1 marks it stale so the SizePixels getter
        /// recomputes it.
        /// </summary>
        private Size _SizePixels = new Size(-1, -1);
        /// <summary>
        /// Backing delegate for the FillProgressChanged event, invoked by OnFillProgressChanged.
        /// </summary>
        private  MPPFile.LoadProgressChangedDelegate fillProgressChanged;
        public ArrayList Lines = new ArrayList();
        /// <summary>
        /// NetworkTask boxes in view order, one per non-null task; Fill relies on this order
        /// matching the non-null entries of the view list.
        /// </summary>
        public ArrayList Tasks = new ArrayList();
        /// <summary>
        /// Zoom in percent; at 100 a box is 250 by 72 pixels and every size and pen width scales
        /// from there.
        /// </summary>
        public int Zoom = 100;
        /// <summary>
        /// Zoom and offset kept by SaveSettings for RestoreSettings to put back.
        /// </summary>
        public int ZoomOld = 100;
        public Point Offset = new Point(0, 0);
        public Point OffsetOld = new Point(0);
        /// <summary>
        /// Screen offset and zoom parked here by Print_Start and restored by Print_Finish.
        /// </summary>
        private Point OffsetPrint = new Point();
        /// <summary>
        /// Offset of the first printed page, also the X value each new row of pages returns to.
        /// </summary>
        private Point OriginPrint = new Point();
        private int ZoomPrint = 100;
        /// <summary>
        /// Set only when a Fill pass runs to its end; Draw paints nothing while it is false.
        /// </summary>
        private bool Filled = false;

        /// <summary>
        /// Stores the file, panel and view without laying anything out; Fill must run before Draw
        /// shows any task.
        /// </summary>
        public NetworkDiagram(MPPFile _mFile, PanelNetwork _panel, SNetworkDiagram _activeView)
        {
            this._SizePixels.Width = -1;
            this.Offset.X = this.Offset.Y = 0;
            this.mFile = _mFile;
            this.panel = _panel;
            this.activeView = _activeView;
        }

        /// <summary>
        /// Progress in percent during Fill: 5, 10, then steps of ten, then 100. The synchronized
        /// accessors lock on the instance while combining delegates.
        /// </summary>
        public event MPPFile.LoadProgressChangedDelegate FillProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.fillProgressChanged = (MPPFile.LoadProgressChangedDelegate) Delegate.Combine(this.fillProgressChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.fillProgressChanged = (MPPFile.LoadProgressChangedDelegate) Delegate.Remove(this.fillProgressChanged, value);
            }
        }

        /// <summary>
        /// Empties both lists so the diagram holds no boxes or lines afterwards; the boxes' own
        /// Children lists are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (this.Tasks != null)
            {
                this.Tasks.Clear();
            }
            if (this.Lines != null)
            {
                this.Lines.Clear();
            }
        }

        /// <summary>
        /// Paints the whole diagram with the given zoom, which also becomes the diagram's current
        /// Zoom. Each stage has its own catch, so an exception stops only the rest of that stage,
        /// and the outer catch keeps any failure from reaching the caller.
        /// </summary>
        public void Draw(Graphics g, int Zoom)
        {
            if (this.Filled)
            {
                this.Zoom = Zoom;
                try
                {
                    if ((this.Tasks != null) && (this.Tasks.Count >= 1))
                    {
                        try
                        {
                            NetworkTask task = (NetworkTask) this.Tasks[0];
                            // Each box shows four text rows, so the shared font must fit a quarter
                            // of the box height: at zoom 100 the box is 72 pixels high and the
                            // sample text must measure under 18. If this throws, the font from the
                            // previous pass stays.
                            NetworkTask.font = FontForHeight(g, task.SizePixels(Zoom).Height / 4, Zoom, false);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // With no boxes there is no height to fit, so a fixed 8 point font is
                        // used.
                        NetworkTask.font = new Font("Arial", 8f);
                    }
                    // Offset is a scroll position, so it is negated: as Offset grows, the content
                    // moves left and up.
                    Point offset = new Point(-this.Offset.X, -this.Offset.Y);
                    try
                    {
                        // Lines are painted before boxes so each box covers the start of its
                        // outgoing line. The arrow points right only when the predecessor's column
                        // lies left of the successor's.
                        foreach (Line line in this.Lines)
                        {
                            line.Draw(g, offset, Zoom, line.first.Position.X < line.last.Position.X);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        foreach (NetworkTask task2 in this.Tasks)
                        {
                            if (task2 != null)
                            {
                                task2.Draw(g, offset, Zoom, this.mFile, this.activeView);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Finds the largest font whose measured height of a fixed sample string is below the given
        /// pixel height. It starts at 10 points scaled by the zoom with integer division, so zoom
        /// 150 starts at 15 and zoom 55 at 5, then steps down by a quarter point until 3. Each
        /// rejected font is disposed before the next is made; the caller owns the returned font. If
        /// nothing down to 3 points fits, a 1 point font is returned.
        /// </summary>
        public static Font FontForHeight(Graphics g, int height, int Zoom, bool Bold)
        {
            Font font = null;
            for (float i = (10 * Zoom) / 100; i >= 3f; i-=0.25f)
            {
                if (font != null)
                {
                    font.Dispose();
                }
                font = new Font("MS Sans Serif", i, Bold ? FontStyle.Bold : FontStyle.Regular);
                if (g.MeasureString("MQJjyYqpPPB", font).Height < height)
                {
                    return font;
                }
            }
            font = new Font("MS Sans Serif", 1f, Bold ? FontStyle.Bold : FontStyle.Regular);
            return font;
        }

        /// <summary>
        /// Rebuilds Tasks and Lines from the view and assigns every box a grid cell in one pass
        /// over the tasks, then repeatedly pushes successors right until every line runs left to
        /// right. Any exception ends the pass silently; Filled is set only when the pass finishes,
        /// so a failure leaves it as it was.
        /// </summary>
        public void Fill()
        {
            try
            {
                if (this.mFile == null)
                {
                    throw new Exception("must specify a file");
                }
                // An empty view returns before anything is cleared, so the previous boxes and
                // lines stay in place.
                if (this.activeView.View.AllTasks.Count == 0)
                {
                    return;
                }
                // The file's active view is switched to the network diagram before its tasks are
                // read.
                this.mFile.ActiveView = ViewTypes.NetworkDiagram;
                // Indexed by outline level, this holds the most recent box seen at each level; the
                // entry at level L-1 is the parent of the next task at level L. Levels outside the
                // array are neither recorded nor used as parents.
                NetworkTask[] taskArray = new NetworkTask[this.activeView.View.AllTasks.Count];
                this.Tasks.Clear();
                this.Lines.Clear();
                this.SizeBlocks.Width = 0;
                // Starting Height at -1 makes the first root task's row 1 + Height equal 0; the
                // pixel cache and scroll position are reset with it.
                this.SizeBlocks.Height = -1;
                this._SizePixels.Width = this._SizePixels.Height = -1;
                this.Offset.X = 0;
                this.Offset.Y = 0;
                ArrayList list = new ArrayList();
                int num3 = 0;
                // When the header hides the project summary and the first task has UniqueID 0,
                // that task is skipped by starting the loop at 1.
                if (!this.mFile.ProjectHeader.ShowProjectSummaryTask && (((Task) this.activeView.View.AllTasks[0]).UniqueID == 0))
                {
                    num3 = 1;
                }
                this.OnFillProgressChanged(5);
                for (int k = num3; k < this.activeView.View.AllTasks.Count; k++)
                {
                    // The plain list keeps every task, null ones included, while Tasks gets only
                    // non-null tasks; the second loop advances index only on non-null tasks to
                    // stay aligned with Tasks.
                    list.Add((Task) this.activeView.View.AllTasks[k]);
                    Task task = (Task) this.activeView.View.AllTasks[k];
                    if (!task.IsNull)
                    {
                        NetworkTask task2 = new NetworkTask();
                        task2.MppTask = task;
                        task2.DetermineType();
                        this.Tasks.Add(task2);
                    }
                }
                this.OnFillProgressChanged(10);
                int index = 0;
                for (int j = 0; j < list.Count; j++)
                {
                    Task task3 = (Task) list[j];
                    if (!task3.IsNull)
                    {
                        NetworkTask task4 = (NetworkTask) this.Tasks[index];
                        index++;
                        // Progress is reported every tenth of the list. With 50 tasks the step is
                        // 5, so j = 25 reports 25 / 5 * 10 = 50; Math.Max keeps early reports at
                        // no less than 10. With fewer than 10 tasks the step is 0 and no
                        // intermediate progress is sent.
                        if (((list.Count / 10) != 0) && ((j % (list.Count / 10)) == 0))
                        {
                            this.OnFillProgressChanged(Math.Max(10, (int) ((j / (list.Count / 10)) * 10)));
                        }
                        NetworkTask task5 = null;
                        try
                        {
                            // A box at outline level L with a recorded box at level L-1 is that
                            // box's child and starts one column to its right.
                            if (((task3.OutlineLevel - 1) >= 0) && (((task3.OutlineLevel - 1) < taskArray.Length) && (taskArray[task3.OutlineLevel - 1] != null)))
                            {
                                task4.Parent = taskArray[task3.OutlineLevel - 1];
                                taskArray[task3.OutlineLevel - 1].Children.Add(task4);
                                // The first child starts on its parent's row, then is pushed down
                                // to the lowest row used so far: a parent at (2, 3) gives (3, 3),
                                // and with SizeBlocks.Height at 5 the child moves to (3, 5).
                                if (taskArray[task3.OutlineLevel - 1].Children.Count == 1)
                                {
                                    task4.Position = taskArray[task3.OutlineLevel - 1].Position;
                                    task4.Position.Offset(1, 0);
                                    if (j > 0)
                                    {
                                        task4.Position.Y = Math.Max(task4.Position.Y, this.SizeBlocks.Height);
                                    }
                                }
                                else
                                {
                                    task4.Position = taskArray[task3.OutlineLevel - 1].Position;
                                    task4.Position.Offset(1, 0);
                                    // Later children go below the previous sibling's whole
                                    // subtree: a sibling at row 4 whose Height is 2 puts this
                                    // child at row 6 or lower. task5 stays set for the predecessor
                                    // checks that follow.
                                    task5 = taskArray[task3.OutlineLevel - 1].Child(taskArray[task3.OutlineLevel - 1].Children.Count - 2);
                                    task4.Position.Y = Math.Max(task4.Position.Y, task5.Position.Y + task5.Height);
                                    if (j > 0)
                                    {
                                        task4.Position.Y = Math.Max(task4.Position.Y, this.SizeBlocks.Height);
                                    }
                                }
                            }
                            else
                            {
                                // A task with no parent at the level above starts a new row in
                                // column 0, below everything placed so far.
                                task4.Position.X = 0;
                                task4.Position.Y = 1 + this.SizeBlocks.Height;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            // Predecessors can move the box again; each relation's task ID is also
                            // collected for the second pass.
                            if ((task4.MppTask.Predecessors != null) && (task4.MppTask.Predecessors.Count > 0))
                            {
                                MPPRelationList predecessors = task4.MppTask.Predecessors;
                                int[] numArray = new int[predecessors.Count];
                                int num5 = 0;
                                foreach (MPPRelation relation in predecessors)
                                {
                                    try
                                    {
                                        int id = relation.RelTask.ID;
                                        numArray[num5] = id;
                                        // When the predecessor is the previous sibling, or the
                                        // task itself, the box goes one column right of that
                                        // sibling on the same row.
                                        if ((task5 != null) && ((id == task4.MppTask.ID) || (id == task5.MppTask.ID)))
                                        {
                                            task4.Position = task5.Position;
                                            task4.Position.Offset(1, 0);
                                            this.Lines.Add(new Line(task5, task4));
                                        }
                                        else if (((((index - 1) - 1) >= 0) && (((NetworkTask) this.Tasks[(index - 1) - 1]).MppTask.ID == id)) && (id == (task4.MppTask.ID - 1)))
                                        {
                                            NetworkTask task6 = (NetworkTask) this.Tasks[(index - 1) - 1];
                                            task4.Position = task6.Position;
                                            task4.Position.Offset(1, 0);
                                            this.Lines.Add(new Line(task6, task4));
                                        }
                                        else
                                        {
                                            // Any other predecessor is looked up by ID. A sibling
                                            // predecessor lends both its row and the next column;
                                            // a predecessor under another parent only moves the
                                            // box to the column after it.
                                            NetworkTask task7 = this.TaskWithID(id);
                                            if (task7 != null)
                                            {
                                                if (task7.Parent == task4.Parent)
                                                {
                                                    task4.Position = task7.Position;
                                                    task4.Position.Offset(1, 0);
                                                }
                                                else
                                                {
                                                    task4.Position.X = 1 + task7.Position.X;
                                                }
                                                this.Lines.Add(new Line(task7, task4));
                                            }
                                        }
                                        num5++;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // Second pass over the collected IDs: the first box with each ID,
                                // other than this one, is treated as a predecessor, which pushes
                                // this box and its children to the right of it if needed and
                                // records a line.
                                num5 = 0;
                                while ((numArray != null) && (num5 < numArray.Length))
                                {
                                    for (int k = 0; k < this.Tasks.Count; k++)
                                    {
                                        NetworkTask task8 = (NetworkTask) this.Tasks[k];
                                        if ((task8.MppTask.ID == numArray[num5]) && (task8 != task4))
                                        {
                                            task4.SetPositionAndChildrenForPredecessor(this, task8);
                                            this.Lines.Add(new Line(task8, task4));
                                            break;
                                        }
                                    }
                                    num5++;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Clashing cells are resolved by moving the box down, then the grid extent
                        // grows to include the box's final cell.
                        this.SetOnPositionNotOccupied(task4);
                        if (task4.Position.X > this.SizeBlocks.Width)
                        {
                            this.SizeBlocks.Width = task4.Position.X;
                        }
                        if (task4.Position.Y > this.SizeBlocks.Height)
                        {
                            this.SizeBlocks.Height = task4.Position.Y;
                        }
                        try
                        {
                            // Records this box as the latest at its outline level so deeper tasks
                            // that follow find it as their parent.
                            if (!task3.IsNull && ((task3.OutlineLevel >= 0) && (task3.OutlineLevel < taskArray.Length)))
                            {
                                taskArray[task3.OutlineLevel] = task4;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Relaxation: while any line still runs right to left or straight down a column,
                // its successor and that successor's children are pushed one column past the
                // predecessor. The loop stops after a round with no change or after 500 rounds,
                // which bounds it when dependencies form a cycle.
                int count = 0;
                int num7 = 500;
                bool flag2;
                do
                {
                    flag2 = true;
                    foreach (Line line in this.Lines)
                    {
                        if (line.first.Position.X >= line.last.Position.X)
                        {
                            line.last.SetPositionAndChildrenForPredecessor(this, line.first);
                            flag2 = false;
                        }
                    }
                    count++;
                }
                while (!flag2 && (count < num7));
                this.Filled = true;
                this.OnFillProgressChanged(100);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raises FillProgressChanged with the given percentage; with no subscribers nothing
        /// happens.
        /// </summary>
        public void OnFillProgressChanged(int newvalue)
        {
            if (this.fillProgressChanged != null)
            {
                this.fillProgressChanged(newvalue);
            }
        }

        /// <summary>
        /// True when another box shares this box's exact cell; the check scans every box, so it
        /// costs one pass over Tasks per call.
        /// </summary>
        public bool PositionOccupied(NetworkTask task)
        {
            foreach (NetworkTask task2 in this.Tasks)
            {
                if ((task.Position == task2.Position) && (task != task2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ends a print run by restoring the screen offset and zoom saved by Print_Start and
        /// marking the pixel size stale.
        /// </summary>
        public void Print_Finish()
        {
            this.Offset = this.OffsetPrint;
            this.Zoom = this.ZoomPrint;
            this.SizePixelsReset();
        }

        /// <summary>
        /// Begins a print run: the page origin is negated and moved back one pixel, so origin (10,
        /// 20) gives Offset (-11, -21) and Draw places the grid at (11, 21) on the page. The screen
        /// offset and zoom are kept for Print_Finish.
        /// </summary>
        public void Print_Start(Point origin)
        {
            this.OriginPrint.X = (-origin.X - 1);
            this.OriginPrint.Y = (-origin.Y - 1);
            this.SizePixelsReset();
            this.OffsetPrint = this.Offset;
            this.Offset.X = (-origin.X - 1);
            this.Offset.Y = (-origin.Y - 1);
            this.ZoomPrint = this.Zoom;
        }

        /// <summary>
        /// Puts back the zoom and offset kept by SaveSettings and marks the pixel size stale so it
        /// is recomputed at that zoom.
        /// </summary>
        public void RestoreSettings()
        {
            this.Zoom = this.ZoomOld;
            this.Offset = new Point(this.OffsetOld.X, this.OffsetOld.Y);
            this.SizePixelsReset();
        }

        /// <summary>
        /// Keeps copies of the current zoom and offset for a later RestoreSettings.
        /// </summary>
        public void SaveSettings()
        {
            this.ZoomOld = this.Zoom;
            this.OffsetOld = new Point(this.Offset.X, this.Offset.Y);
            this.SizePixelsReset();
        }

        /// <summary>
        /// Moves the box down one row at a time until no other box shares its cell, then grows
        /// SizeBlocks.Height if the box ended below it. The column never changes here.
        /// </summary>
        public void SetOnPositionNotOccupied(NetworkTask task)
        {
            bool flag;
            do
            {
                flag = false;
                if (this.PositionOccupied(task))
                {
                    flag = true;
                    task.Position.Offset(0, 1);
                }
            }
            while (flag);
            if (task.Position.Y > this.SizeBlocks.Height)
            {
                this.SizeBlocks.Height = task.Position.Y;
            }
        }

        /// <summary>
        /// Only Width is set to -1 because that is the value the SizePixels getter checks.
        /// </summary>
        public void SizePixelsReset()
        {
            this._SizePixels.Width = -1;
        }

        /// <summary>
        /// Linear search for the first box whose task has the given ID; returns null when none
        /// matches.
        /// </summary>
        private NetworkTask TaskWithID(int ID)
        {
            if (this.Tasks != null)
            {
                foreach (NetworkTask task in this.Tasks)
                {
                    if (task.MppTask.ID == ID)
                    {
                        return task;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Prints one page: draws the diagram clipped to dest at the current Offset, then moves
        /// Offset to the next page, left to right and then down. With a pixel width of 1000 and
        /// pages 600 wide, the first page starts 0 into the diagram and 600 is not beyond 1010, so
        /// X advances by 600. The second starts 600 in, 1200 is beyond 1010, so the clip narrows by
        /// 1200 - 1000 - 20 = 180 and the next call starts a new row.
        /// </summary>
        public bool Print(Graphics g, Rectangle dest)
        {
            Rectangle rect = new Rectangle(dest.Location, dest.Size);
            RectangleF clipBounds = g.ClipBounds;
            bool flag = false;
            if ((((this.Offset.X - this.OriginPrint.X) + dest.Width) > (this.SizePixels.Width + 10)))
            {
                rect.Width -= ((this.Offset.X - this.OriginPrint.X) + dest.Width) - this.SizePixels.Width - 20;
                flag = true;
            }
            bool flag2 = false;
            if ((((this.Offset.Y - this.OriginPrint.Y) + dest.Height) > (this.SizePixels.Height + 10)))
            {
                rect.Height -= ((this.Offset.Y - this.OriginPrint.Y) + dest.Height) - this.SizePixels.Height - 10;
                flag2 = true;
            }
            g.SetClip(rect);
            this.Draw(g, this.Zoom);
            // The caller's clip is put back so later drawing on the same Graphics is not limited
            // to this page.
            g.SetClip(clipBounds);
            if (flag)
            {
                this.Offset.X = this.OriginPrint.X;
                this.Offset.Y += dest.Height;
            }
            else
            {
                this.Offset.X += dest.Width;
            }
            if (flag2)
            {
                if (flag)
                {
                    // After the last page in both directions the screen settings are restored.
                    this.Print_Finish();
                }
            }
            // True while pages remain, false once the bottom-right page has been printed.
            return !flag2 || !flag;
        }

        /// <summary>
        /// When the cache is stale, the extent is the largest right and bottom edge of any box at
        /// the current zoom with no offset. At zoom 100 the cell pitch is 300 by 86, so a box in
        /// column 3 spans x 900 to 1150. With no boxes the result is 0 by 0, which counts as cached
        /// because only -1 marks it stale.
        /// </summary>
        public  Size SizePixels
        {
            get
            {
                if (this._SizePixels.Width != -1)
                {
                    return this._SizePixels;
                }
                Point offset = new Point(0, 0);
                this._SizePixels.Width = this._SizePixels.Height = 0;
                for (int i = this.Tasks.Count - 1; i >= 0; i--)
                {
                    NetworkTask task = (NetworkTask) this.Tasks[i];
                    if (task != null)
                    {
                        Point p = task.PositionPixels(offset, this.Zoom);
                        Size size2 = task.SizePixels(this.Zoom);
                        if ((p.X + size2.Width) > this._SizePixels.Width)
                        {
                            this._SizePixels.Width = p.X + size2.Width;
                        }
                        if ((p.Y + size2.Height) > this._SizePixels.Height)
                        {
                            this._SizePixels.Height = p.Y + size2.Height;
                        }
                    }
                }
                return this._SizePixels;
            }
        }

        /// <summary>
        /// Dependency arrow from a predecessor box (first) to a successor box (last), drawn as an
        /// elbowed path with an arrowhead.
        /// </summary>
        public class Line
        {
            public NetworkTask first;
            public NetworkTask last;
            /// <summary>
            /// Extra run, in pixels at zoom 100, added to the first horizontal leg; it is 0 unless
            /// assigned.
            /// </summary>
            private int Shift;

            public Line(NetworkTask first, NetworkTask last)
            {
                this.first = first;
                this.last = last;
            }

            public void Draw(Graphics g, Point Offset, int Zoom, bool NormalDirection)
            {
                try
                {
                    // The pen comes from the first box's style and falls back to the noncritical
                    // style unless both ends are critical types. Cloning keeps the width change
                    // below off the shared style pen.
                    Pen pen = (Pen) NetworkTask.Shapes[(int) this.first.taskType].ForePen.Clone();
                    if (((this.first.taskType != NetworkTask.TaskType.Critical) && (this.first.taskType != NetworkTask.TaskType.CriticalMilestone) && (this.first.taskType != NetworkTask.TaskType.CriticalSummary)) || ((this.last.taskType != NetworkTask.TaskType.Critical) && (this.last.taskType != NetworkTask.TaskType.CriticalMilestone) && (this.last.taskType != NetworkTask.TaskType.CriticalSummary)))
                    {
                        pen = (Pen) NetworkTask.Shapes[1].ForePen.Clone();
                    }
                    // Pen width scales with the zoom but never drops below one pixel.
                    pen.Width = Math.Max(1f, ((float) (pen.Width * Zoom)) / 100f);
                    Point p = this.first.PositionPixels(Offset, Zoom);
                    Point point2 = this.last.PositionPixels(Offset, Zoom);
                    Size size = this.first.SizePixels(Zoom);
                    Size size2 = this.last.SizePixels(Zoom);
                    // Anchors: the right edge at mid-height of the predecessor and the left edge
                    // at mid-height of the successor.
                    p.Offset(size.Width, size.Height / 2);
                    point2.Offset(0, size2.Height / 2);
                    Point point3 = new Point(p.X, p.Y);
                    // The path's first corner lies 15 zoomed pixels past the predecessor's right
                    // edge.
                    point3.Offset(((15 + this.Shift) * Zoom) / 100, 0);
                    // The start then moves back to the predecessor's horizontal centre, so the
                    // first segment begins under the box, which is painted over it.
                    p.Offset(-size.Width / 2, 0);
                    // num is the corner cut. The five segments run right, diagonally, vertically,
                    // diagonally and right into the target, giving chamfered corners; at zoom 100
                    // each cut is 5 pixels.
                    int num = (5 * Zoom) / 100;
                    Point pt = new Point(point3.X, point3.Y);
                    point3.Offset(-num, 0);
                    // Math.Sign picks up or down toward the target's row; on the same row it is 0
                    // and the corners collapse into a straight run.
                    pt.Offset(0, Math.Sign((int) (point2.Y - p.Y)) * num);
                    Point point5 = new Point(pt.X, point2.Y);
                    Point point6 = new Point(point5.X, point5.Y);
                    point5.Offset(0, -Math.Sign((int) (point2.Y - p.Y)) * num);
                    point6.Offset(num, 0);
                    g.DrawLine(pen, p, point3);
                    g.DrawLine(pen, point3, pt);
                    g.DrawLine(pen, pt, point5);
                    g.DrawLine(pen, point5, point6);
                    g.DrawLine(pen, point6, point2);
                    // Arrowhead length is at least 2 pixels, 10 at zoom 100, with a half-height of
                    // Max(2, 8) = 8.
                    int num2 = Math.Max(2, (10 * Zoom) / 100);
                    SolidBrush brush = new SolidBrush(pen.Color);
                    // A normal arrow has its tip on the target's left edge pointing right;
                    // otherwise the tip sits at the target's right edge, one box width along, with
                    // its base further right so it points left.
                    if (NormalDirection)
                    {
                        Point pt2 = new Point(point2.X - num2, point2.Y - Math.Max(2, (num2 * 4) / 5));
                        Point point8 = new Point(point2.X - num2, point2.Y + Math.Max(2, (num2 * 4) / 5));
                        Point[] points = new Point[] { point2, pt2, point8 };
                        g.FillPolygon(brush, points);
                    }
                    else
                    {
                        Point point9 = new Point((point2.X + num2) + ((250 * Zoom) / 100), point2.Y - Math.Max(2, (num2 * 4) / 5));
                        Point point10 = new Point((point2.X + num2) + ((250 * Zoom) / 100), point2.Y + Math.Max(2, (num2 * 4) / 5));
                        Point[] pointArray2 = new Point[] { new Point(point2.X + ((250 * Zoom) / 100), point2.Y), point9, point10 };
                        g.FillPolygon(brush, pointArray2);
                    }
                    brush.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// One box on the grid: Position is its cell, Parent and Children come from the outline
        /// levels Fill walks, and taskType selects its style from Shapes.
        /// </summary>
        public class NetworkTask : IDisposable
        {
            public ArrayList Children = new ArrayList();
            /// <summary>
            /// Last value computed by the Height getter.
            /// </summary>
            private int _height = -1;
            private bool _collapsed = false;
            /// <summary>
            /// Localized labels, reloaded from the file's dictionary by every DrawTextLine call.
            /// </summary>
            public string m_Start;
            public string m_ID;
            public string m_Finish;
            public string m_Duration;
            public string m_MileStart;
            public string m_Res;
            public string m_Comp;
            /// <summary>
            /// Styles indexed by (int)TaskType, so entry i must describe TaskType i. Critical
            /// styles use a red pen 2 wide, noncritical ones a blue pen 1 wide. These instances are
            /// shared by every box.
            /// </summary>
            public static Shape[] Shapes = new Shape[] { new Shape(TaskType.Critical, Shape.TaskShape.Rectangle, Color.Red, Color.White, 2), new Shape(TaskType.Noncritical, Shape.TaskShape.Rectangle, Color.Blue, Color.LightCyan, 1), new Shape(TaskType.CriticalMilestone, Shape.TaskShape.Hexagon, Color.Red, Color.White, 2), new Shape(TaskType.NoncriticalMilestone, Shape.TaskShape.Hexagon, Color.Blue, Color.LightCyan, 1), new Shape(TaskType.CriticalSummary, Shape.TaskShape.Parallelogram, Color.Red, Color.White, 2), new Shape(TaskType.NoncriticalSummary, Shape.TaskShape.Parallelogram, Color.Blue, Color.LightCyan, 1) };
            public const int TaskTypes = 6;
            /// <summary>
            /// Names in the same order as the TaskType values, one for each of the eight.
            /// </summary>
            public static string[] TaskTypeName = new string[] { "Critical", "Noncritical", "CriticalMilestone", "NoncriticalMilestone", "CriticalSummary", "NoncriticalSummary", "CriticalSubProject", "NoncriticalSubProject" };
            public TaskType taskType;
            public Task MppTask;
            public NetworkTask Parent;
            /// <summary>
            /// Font shared by every box; NetworkDiagram.Draw sets it on each pass before any text
            /// is drawn.
            /// </summary>
            public static Font font = null;
            /// <summary>
            /// Grid cell: X is the column and Y the row, turned into pixels by PositionPixels.
            /// </summary>
            public Point Position = new Point();

            public NetworkTask()
            {
            }

            /// <summary>
            /// Disposes the whole subtree of outline children before emptying this box's own list.
            /// </summary>
            public void Dispose()
            {
                foreach (NetworkTask task in this.Children)
                {
                    task.Dispose();
                }
                this.Children.Clear();
            }

            /// <summary>
            /// Skips boxes without a task or without a name, and boxes outside the current clip. A
            /// visible box gets its shape, four text rows and percent-complete marks; the pen is
            /// taken from Shapes by taskType.
            /// </summary>
            public void Draw(Graphics g, Point Offset, int Zoom, MPPFile mFile, SNetworkDiagram activeView)
            {
                if (this.MppTask == null)
                {
                    return;
                }
                try
                {
                    if (this.MppTask.IsNull || (this.MppTask.Name == "") || (this.MppTask.Name == string.Empty))
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
                try
                {
                    Size size = this.SizePixels(Zoom);
                    Point where = this.PositionPixels(Offset, Zoom);
                    if (g.ClipBounds.IntersectsWith(new RectangleF((float)where.X, (float)where.Y, (float)size.Width, (float)size.Height)))
                    {
                        Shapes[(int)this.taskType].Draw(g, where, size, Zoom, this.MppTask, mFile, activeView);
                        for (int crt = 0; crt < 4; crt++)
                        {
                            this.DrawTextLine(g, crt, where, size, Zoom, this.MppTask, mFile, activeView);
                        }
                        int num = 10;
                        try
                        {
                            if ((this.MppTask.PercentComplete.Percent > 0m) && (this.MppTask.PercentComplete.Percent <= 100m))
                            {
                                // Any progress draws a diagonal from a tenth in along the top to
                                // nine tenths along the bottom: for a 250 wide box, from x + 25 to
                                // x + 225.
                                Point start = where;
                                start.Offset(size.Width / num, 0);
                                Point end = where;
                                end.Offset((size.Width * (num - 1)) / num, size.Height);
                                g.DrawLine(Shapes[(int)this.taskType].ForePen, start, end);
                                // At exactly 100 percent the opposite diagonal is added, giving a
                                // cross.
                                if (this.MppTask.PercentComplete.Percent == 100m)
                                {
                                    Point start2 = where;
                                    start2.Offset((size.Width * (num - 1)) / num, 0);
                                    Point end2 = where;
                                    end2.Offset(size.Width / num, size.Height);
                                    g.DrawLine(Shapes[(int)this.taskType].ForePen, start2, end2);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Draws text row crt, 0 to 3, of a box whose rows are each a quarter of its height.
            /// The left column starts a tenth in plus 2, the right column starts 10 zoomed pixels
            /// past the centre, and the separator ends nine tenths in minus 2: at zoom 100, row 2
            /// starts at y + 36 with columns at x + 27 and x + 135, and the separator ends at x +
            /// 223.
            /// </summary>
            public void DrawTextLine(Graphics g, int crt, Point p, Size s, int Zoom, Task mTask, MPPFile mFile,SNetworkDiagram activeView)
            {
                try
                {
                    this.m_Start = mFile.Lang.HPVDictionary["kFRMNetwork_Start"].ToString();
                    this.m_ID = mFile.Lang.HPVDictionary["kFRMNetwork_ID"].ToString();
                    this.m_Finish = mFile.Lang.HPVDictionary["kFRMNetwork_Finish"].ToString();
                    this.m_Duration = mFile.Lang.HPVDictionary["kFRMNetwork_Dur"].ToString();
                    this.m_MileStart = mFile.Lang.HPVDictionary["kFRMNetwork_MileStart"].ToString();
                    this.m_Res = mFile.Lang.HPVDictionary["kFRMNetwork_Res"].ToString();
                    this.m_Comp = mFile.Lang.HPVDictionary["kFRMNetwork_Compl"].ToString();
                    int num = 10;
                    Point point = p;
                    point.Offset(s.Width / 2 + (10 * Zoom) / 100, (crt * s.Height) / 4);
                    Point point2 = p;
                    point2.Offset((s.Width / num) + 2, (crt * s.Height) / 4);
                    Point point3 = p;
                    point3.Offset((s.Width * (num - 1)) / num - 2, (crt * s.Height) / 4);
                    // Each row gets a separator along its top, except row 1 of milestones, whose
                    // centred name covers rows 0 and 1.
                    if (((crt != 1) || ((this.taskType != NetworkTask.TaskType.CriticalMilestone) && (this.taskType != NetworkTask.TaskType.NoncriticalMilestone))))
                    {
                        Pen p1 = (Pen)Shapes[(int)this.taskType].ForePen.Clone();
                        // A task is highlighted in this view when the view's name is in its
                        // Highlighted collection; the style entry at index 13 then supplies the
                        // separator colour unless its Color is 255.
                        bool highlighted = (mTask.Highlighted.Contains(activeView.View.Name));
                        if (highlighted)
                        {
                            BoxStyleNetworkDiagram box = (BoxStyleNetworkDiagram)activeView.View.BoxStyles[13];
                            if (box.Color != 255)
                            {
                                p1 = new Pen(DrawShape.ScreenGantt.GetColor(box.Color));
                            }
                        }
                        p1.Width = Math.Max(1f, ((float)(p1.Width * Zoom)) / 100f);  
                        g.DrawLine(p1, point2, point3);
                        p1.Dispose();
                    }
                    // Text grey darkens as the zoom grows and clamps at black: zoom 40 gives 80,
                    // zoom 50 gives 50, zoom 100 and above give 0.
                    int num2 = Math.Max(0, 200 - (3 * Zoom));
                    SolidBrush brush = new SolidBrush(Color.FromArgb(num2, num2, num2));
                    switch (crt)
                    {
                        // Row 0 shows the name in bold: across eight tenths of the width for most
                        // types, and centred over two rows for milestones.
                        case 0:
                            switch (this.taskType)
                            {
                                case NetworkTask.TaskType.Critical:
                                case NetworkTask.TaskType.Noncritical:
                                case NetworkTask.TaskType.CriticalSummary:
                                case NetworkTask.TaskType.NoncriticalSummary:
                                case NetworkTask.TaskType.CriticalSubProject:
                                case NetworkTask.TaskType.NoncriticalSubProject:
                                    {
                                        Font font1 = new Font(NetworkTask.font, FontStyle.Bold);
                                        RectangleF layoutRectangle = new RectangleF((float)point2.X, (float)point2.Y, ((float)(s.Width * (num - 2))) / ((float)num), ((float)s.Height) / 4f);
                                        g.DrawString((string)this.MppTask.Name, font1, brush, layoutRectangle);
                                        break;
                                    }
                                case NetworkTask.TaskType.CriticalMilestone:
                                case NetworkTask.TaskType.NoncriticalMilestone:
                                    {
                                        Font font3 = new Font(NetworkTask.font, FontStyle.Bold);
                                        RectangleF ef3 = new RectangleF((float)point2.X, (float)point2.Y, ((float)(s.Width * (num - 2))) / ((float)num), ((float)s.Height) / 2f);
                                        StringFormat format = new StringFormat();
                                        format.Alignment = StringAlignment.Center;
                                        format.LineAlignment = StringAlignment.Center;
                                        g.DrawString((string)this.MppTask.Name, font3, brush, ef3, format);
                                        break;
                                    }
                            }
                            break;

                        // Row 1 shows the start date in the left half and the ID in the right
                        // half; milestones show nothing here.
                        case 1:
                            switch (this.taskType)
                            {
                                case NetworkTask.TaskType.Critical:
                                case NetworkTask.TaskType.Noncritical:
                                case NetworkTask.TaskType.CriticalSummary:
                                case NetworkTask.TaskType.NoncriticalSummary:
                                case NetworkTask.TaskType.CriticalSubProject:
                                case NetworkTask.TaskType.NoncriticalSubProject:
                                    {
                                        RectangleF ef5 = new RectangleF((float)point2.X, (float)point2.Y, (((float)(s.Width * (num - 2))) / ((float)num)) / 2f, ((float)s.Height) / 4f);
                                        RectangleF ef6 = new RectangleF((float)point.X, (float)point.Y, (((float)(s.Width * (num - 2))) / ((float)num)) / 2f - ((10 * Zoom) / 100), ((float)s.Height) / 4f);
                                        g.DrawString(this.m_Start + "" + mFile.OptionsViewDate.GetDate((DateTime)this.MppTask.Start, 1, mFile), font, brush, ef5);
                                        g.DrawString(this.m_ID + " " + this.MppTask.VisibleID.ToString(), font, brush, ef6);
                                        break;
                                    }
                            }
                            break;

                        // Row 2 shows the finish date and duration for most types; for milestones
                        // it shows the start date centred.
                        case 2:
                            switch (this.taskType)
                            {
                                case NetworkTask.TaskType.Critical:
                                case NetworkTask.TaskType.Noncritical:
                                case NetworkTask.TaskType.CriticalSummary:
                                case NetworkTask.TaskType.NoncriticalSummary:
                                case NetworkTask.TaskType.CriticalSubProject:
                                case NetworkTask.TaskType.NoncriticalSubProject:
                                    {
                                        RectangleF ef8 = new RectangleF((float)point2.X, (float)point2.Y, (((float)(s.Width * (num - 2))) / ((float)num)) / 2f, ((float)s.Height) / 4f);
                                        RectangleF ef9 = new RectangleF((float)point.X, (float)point.Y, (((float)(s.Width * (num - 2))) / ((float)num)) / 2f - ((10 * Zoom) / 100), ((float)s.Height) / 4f);
                                        string str = this.MppTask.Duration.ToString(mFile.Lang);
                                        g.DrawString(this.m_Finish + "" + mFile.OptionsViewDate.GetDate((DateTime)this.MppTask.Finish, 1, mFile), font, brush, ef8);
                                        g.DrawString(this.m_Duration + " " + str, font, brush, ef9);
                                        break;
                                    }
                                case NetworkTask.TaskType.CriticalMilestone:
                                case NetworkTask.TaskType.NoncriticalMilestone:
                                    {
                                        string s2 = this.m_MileStart + " " + mFile.OptionsViewDate.GetDate((DateTime)this.MppTask.Start, 1, mFile);
                                        RectangleF ef10 = new RectangleF((float)point2.X, (float)point2.Y, ((float)(s.Width * (num - 2))) / ((float)num), ((float)s.Height) / 4f);
                                        StringFormat format2 = new StringFormat();
                                        format2.Alignment = StringAlignment.Center;
                                        format2.LineAlignment = StringAlignment.Center;
                                        g.DrawString(s2, font, brush, ef10, format2);
                                        break;
                                    }
                            }
                            break;

                        // Row 3 shows resources for plain tasks, the ID centred for milestones,
                        // and percent complete for summaries and subprojects.
                        case 3:
                            switch (this.taskType)
                            {
                                case NetworkTask.TaskType.Critical:
                                case NetworkTask.TaskType.Noncritical:
                                    {
                                        RectangleF ef11 = new RectangleF((float)point2.X, (float)point2.Y, ((float)(s.Width * (num - 2))) / ((float)num), ((float)s.Height) / 4f);
                                        g.DrawString(this.m_Res + " " + ((string)this.MppTask.ResourceNames), font, brush, ef11);
                                        break;
                                    }
                                case NetworkTask.TaskType.CriticalMilestone:
                                case NetworkTask.TaskType.NoncriticalMilestone:
                                    {
                                        string s3 = this.m_ID + " " + this.MppTask.VisibleID;
                                        RectangleF ef12 = new RectangleF((float)point2.X, (float)point2.Y, ((float)(s.Width * (num - 2))) / ((float)num), ((float)s.Height) / 4f);
                                        StringFormat format3 = new StringFormat();
                                        format3.Alignment = StringAlignment.Center;
                                        format3.LineAlignment = StringAlignment.Center;
                                        g.DrawString(s3, font, brush, ef12, format3);
                                        break;
                                    }
                                case NetworkTask.TaskType.CriticalSummary:
                                case NetworkTask.TaskType.NoncriticalSummary:
                                case NetworkTask.TaskType.CriticalSubProject:
                                case NetworkTask.TaskType.NoncriticalSubProject:
                                    {
                                        string s4 = this.m_Comp + " " + this.MppTask.PercentComplete;
                                        RectangleF ef13 = new RectangleF((float)point2.X, (float)point2.Y, ((float)(s.Width * (num - 2))) / ((float)num), ((float)s.Height) / 4f);
                                        g.DrawString(s4, font, brush, ef13);
                                        break;
                                    }
                            }
                            break;
                    }
                    brush.Dispose();
                }
                catch
                {
                }
            }

            public bool Collapsed
            {
                get
                {
                    return this._collapsed;
                }
                set
                {
                }
            }

            /// <summary>
            /// Returns the text unchanged when it measures narrower than width. Otherwise it tries
            /// prefixes of at most 256 characters, longest first, each with "..." appended, and
            /// returns the first that fits; if none fits it returns "..." alone. measure receives
            /// the width of whatever string is returned.
            /// </summary>
            public static string StringToFit(string text, Font font, int width, Graphics g, out int measure)
            {
                SizeF ef = g.MeasureString(text, font);
                if ((measure = (int)ef.Width) < width)
                {
                    return text;
                }
                string str = text;
                if (str.Length > 256)
                {
                    str = str.Substring(0, 256);
                }
                for (int i = str.Length; i > 0; i--)
                {
                    SizeF ef2 = g.MeasureString(str.Substring(0, i) + "...", font);
                    if (ef2.Width <= width)
                    {
                        measure = (int)g.MeasureString(str.Substring(0, i) + "...", font).Width;
                        return (str.Substring(0, i) + "...");
                    }
                }
                measure = (int)g.MeasureString("...", font).Width;
                return "...";
            }

            /// <summary>
            /// The cell pitch is 1.2 times the box size, which leaves a 20 percent gap between
            /// boxes. At zoom 100 that is 300 by 86 after integer division, so row 2 starts at y
            /// 172 before Offset is added.
            /// </summary>
            public Point PositionPixels(Point Offset, int Zoom)
            {
                Size size = this.SizePixels(Zoom);
                Point p = new Point(this.Position.X, this.Position.Y);
                p.X *= (size.Width * 12) / 10;
                p.Y *= (size.Height * 12) / 10;
                p.Offset(Offset.X, Offset.Y);
                return p;
            }

            /// <summary>
            /// A fixed 250 by 72 box at zoom 100, scaled with integer division: zoom 75 gives 187
            /// by 54.
            /// </summary>
            public Size SizePixels(int Zoom)
            {
                return new Size((250 * Zoom) / 100, (72 * Zoom) / 100);
            }

            /// <summary>
            /// Number of rows this box's subtree spans, counted from its own row. A leaf is 1;
            /// otherwise it is the largest child row offset plus that child's Height, and at least
            /// 1. Children one of which sits on this row with Height 1 and another two rows down
            /// with Height 2 give max(1, 4) = 4. Fill uses this to put the next sibling below the
            /// subtree.
            /// </summary>
            public int Height
            {
                get
                {
                    if (this.Children.Count == 0)
                    {
                        return (this._height = 1);
                    }
                    this._height = 0;
                    foreach (NetworkTask task in this.Children)
                    {
                        if (this._height < ((task.Position.Y - this.Position.Y) + task.Height))
                        {
                            this._height = (task.Position.Y - this.Position.Y) + task.Height;
                        }
                    }
                    return Math.Max(1, this._height);
                }
            }

            /// <summary>
            /// Casts the child at position i; an out-of-range i throws from the list.
            /// </summary>
            public NetworkTask Child(int i)
            {
                return (NetworkTask) this.Children[i];
            }

            /// <summary>
            /// Criticality picks the family and the summary flag is checked after the milestone
            /// flag, so a task that is both becomes a summary. Without a task the type stays
            /// Critical. Only the first six TaskType values result from this method.
            /// </summary>
            public void DetermineType()
            {
                this.taskType = TaskType.Critical;
                if (this.MppTask != null)
                {
                    if (this.MppTask.Critical.Bool)
                    {
                        this.taskType = TaskType.Critical;
                        if (this.MppTask.Milestone.Bool)
                        {
                            this.taskType = TaskType.CriticalMilestone;
                        }
                        if (this.MppTask.Summary.Bool)
                        {
                            this.taskType = TaskType.CriticalSummary;
                        }
                    }
                    else
                    {
                        this.taskType = TaskType.Noncritical;
                        if (this.MppTask.Milestone.Bool)
                        {
                            this.taskType = TaskType.NoncriticalMilestone;
                        }
                        if (this.MppTask.Summary.Bool)
                        {
                            this.taskType = TaskType.NoncriticalSummary;
                        }
                    }
                }
            }

            /// <summary>
            /// Pushes this box one column past pred when it is not already to its right, then
            /// applies the same rule to each child against this box, then moves the box down off
            /// any occupied cell. Pred in column 3 and this box in column 2 give column 4, and a
            /// child in column 3 moves to 5. A box already to the right is left alone along with
            /// its subtree.
            /// </summary>
            public void SetPositionAndChildrenForPredecessor(NetworkDiagram ndiag, NetworkTask pred)
            {
                if (this.Position.X <= pred.Position.X)
                {
                    this.Position.X = pred.Position.X + 1;
                    foreach (NetworkTask task in this.Children)
                    {
                        task.SetPositionAndChildrenForPredecessor(ndiag, this);
                    }
                    ndiag.SetOnPositionNotOccupied(this);
                }
            }

            /// <summary>
            /// Drawing style for one task type: outline shape, fill brush and outline pen, built
            /// once in the constructor and shared by every box of that type.
            /// </summary>
            public class Shape
            {
                public Color BackColor;
                public SolidBrush BackBrush;
                public Color ForeColor;
                public Pen ForePen;
                public int LineWidth;
                /// <summary>
                /// Names in the same order as the TaskShape values.
                /// </summary>
                public static readonly string[] TaskShapeName = new string[] { "Rectangle", "RoundRectangle", "Parallelogram", "Hexagon" };
                public const int TaskShapes = 4;
                public TaskType taskType;
                public Shape.TaskShape shape;

                public Shape(TaskType _taskType, Shape.TaskShape _shape, Color _ForeColor, Color _BackColor, int _LineWidth)
                {
                    this.taskType = _taskType;
                    this.shape = _shape;
                    this.ForeColor = _ForeColor;
                    this.BackColor = _BackColor;
                    this.LineWidth = _LineWidth;
                    this.ForePen = new Pen(this.ForeColor, (float) this.LineWidth);
                    this.BackBrush = new SolidBrush(this.BackColor);
                }

                /// <summary>
                /// Widens the shared pen by the zoom for this box only and puts the original width
                /// back at the end. A highlighted task gets a temporary brush and pen from the
                /// style entry at index 13 unless its colour values are 255; the temporary pen
                /// copies the already zoomed width.
                /// </summary>
                public void Draw(Graphics g, Point Where, Size HowBig, int Zoom,  Task mTask, MPPFile mFile, SNetworkDiagram activeView)
                {
                    float width = this.ForePen.Width;
                    this.ForePen.Width = Math.Max(1f, ((float)(this.ForePen.Width * Zoom)) / 100f);
                    bool highlighted = (mTask.Highlighted.Contains(activeView.View.Name));

                    SolidBrush oldBackBrush = BackBrush;
                    Pen oldForePen = ForePen;

                    if (highlighted)
                    {
                        BoxStyleNetworkDiagram box = (BoxStyleNetworkDiagram)activeView.View.BoxStyles[13];
                        if (box.BackgroundColor != 255)
                        {
                            BackBrush = new SolidBrush(DrawShape.ScreenGantt.GetColor(box.BackgroundColor));
                        }
                        if (box.Color != 255)
                        {
                            ForePen = new Pen(DrawShape.ScreenGantt.GetColor(box.Color), oldForePen.Width);
                        }
                    }

                   
                    switch (this.shape)
                    {
                        // Rectangle and ellipse both fill the full box before outlining it, so the
                        // outline stays on top.
                        case TaskShape.Rectangle:
                            g.FillRectangle(this.BackBrush, Where.X, Where.Y, HowBig.Width, HowBig.Height);
                            g.DrawRectangle(this.ForePen, Where.X, Where.Y, HowBig.Width, HowBig.Height);
                            break;

                        case TaskShape.RoundRectangle:
                            g.FillEllipse(this.BackBrush, Where.X, Where.Y, HowBig.Width, HowBig.Height);
                            g.DrawEllipse(this.ForePen, Where.X, Where.Y, HowBig.Width, HowBig.Height);
                            break;

                        case TaskShape.Parallelogram:
                        {
                            // The parallelogram leans by a tenth of the width: for a 250 wide box,
                            // the top runs from x + 25 to x + 250 and the bottom from x to x +
                            // 225.
                            int onetoden = 10;
                            Point[] points = new Point[] { new Point(Where.X + HowBig.Width / onetoden, Where.Y), new Point(Where.X + HowBig.Width, Where.Y), new Point(Where.X + HowBig.Width * (onetoden - 1) / onetoden, Where.Y + HowBig.Height), new Point(Where.X, Where.Y + HowBig.Height) };
                            g.FillPolygon(this.BackBrush, points);
                            g.DrawPolygon(this.ForePen, points);
                            break;
                        }
                        case TaskShape.Hexagon:
                        {
                            // The hexagon cuts a tenth of the width off each side, with its side
                            // points at mid-height: for a 250 wide box, 25 pixels in from each
                            // edge.
                            int num2 = 10;
                            Point[] pointArray2 = new Point[] { new Point(Where.X + (HowBig.Width / num2), Where.Y), new Point(Where.X + ((HowBig.Width * (num2 - 1)) / num2), Where.Y), new Point(Where.X + HowBig.Width, Where.Y + (HowBig.Height / 2)), new Point(Where.X + ((HowBig.Width * (num2 - 1)) / num2), Where.Y + HowBig.Height), new Point(Where.X + (HowBig.Width / num2), Where.Y + HowBig.Height), new Point(Where.X, Where.Y + (HowBig.Height / 2)) };
                            g.FillPolygon(this.BackBrush, pointArray2);
                            g.DrawPolygon(this.ForePen, pointArray2);
                            break;
                        }
                    }
                    // The shared brush and pen must be put back, or a highlighted box's colours
                    // and this box's zoomed width would carry over to every later box of this
                    // type.
                    BackBrush = oldBackBrush;
                    ForePen = oldForePen;
                    ForePen.Width = width;
                }

                public enum TaskShape
                {
                    Rectangle,
                    RoundRectangle,
                    Parallelogram,
                    Hexagon
                }
            }

            /// <summary>
            /// Values index Shapes and TaskTypeName, so their order has to match those arrays.
            /// </summary>
            public enum TaskType
            {
                Critical,
                Noncritical,
                CriticalMilestone,
                NoncriticalMilestone,
                CriticalSummary,
                NoncriticalSummary,
                CriticalSubProject,
                NoncriticalSubProject
            }
        }
    }
}
