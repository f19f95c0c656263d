/*
 * Lays a project's tasks out as a network diagram and paints it with GDI+ on screen or, page by
 * page, for printing. Fill walks the view's task list once, creates one NetworkTask node per
 * non-null task, and places each on a grid of columns and rows. A node goes right of its outline
 * parent and right of its predecessors, and moves down a row while its cell is taken. Each
 * predecessor link it finds is recorded as a Line. Draw then turns grid cells into pixels from
 * Zoom and Offset, painting lines first and task boxes over them. Print_Start, repeated Print
 * calls and Print_Finish move Offset across the diagram one page at a time and then put it back.
 */
using System;
using System.Collections;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;
using System.Drawing;
using Point = System.Drawing.Point;

namespace Velvario.HPV_Solo.Screens.Network_Diagram
{
    public class NetworkDiagram : IDisposable
    {
        // Internal:
        private MPPFile mFile;

        /// <summary>
        /// One diagram node; its Position is a grid cell (column, row), not pixels, and
        /// PositionPixels and SizePixels convert it at a given zoom.
        /// </summary>
        public class NetworkTask : IDisposable
        {
            public enum TaskType : int { Critical, Noncritical, CriticalMilestone, NoncriticalMilestone, CriticalSummary, NoncriticalSummary };
            /// <summary>
            /// Matches the six TaskType members and the length of Shapes, which is indexed by the
            /// TaskType value.
            /// </summary>
            public const int TaskTypes = 6;

            /// <summary>
            /// One drawing style shared by every node of a task type: outline, fill, line width and
            /// outline form.
            /// </summary>
            public class Shape
            {
                public enum TaskShape : int { Rectangle, RoundRectangle, Parallelogram, Hexagon };
                public const int TaskShapes = 4;
                /// <summary>
                /// Listed in the same order as TaskShape, so a TaskShape value indexes its name.
                /// </summary>
                public static readonly string[] TaskShapeName =
					new string[] { "Rectangle", "RoundRectangle", "Parallelogram", "Hexagon" };

                public TaskType taskType;
                public TaskShape shape;
                public Color ForeColor;
                public Color BackColor;
                public Pen ForePen;
                public SolidBrush BackBrush;
                public int LineWidth;

                /// <summary>
                /// The pen and brush are built once from these colours, so changing ForeColor,
                /// BackColor or LineWidth later does not change what is drawn.
                /// </summary>
                public Shape(TaskType _taskType, TaskShape _shape, Color _ForeColor, Color _BackColor, int _LineWidth)
                {
                    this.taskType = _taskType;
                    this.shape = _shape;
                    this.ForeColor = _ForeColor;
                    this.BackColor = _BackColor;
                    this.LineWidth = _LineWidth;
                    this.ForePen = new Pen(ForeColor, LineWidth);
                    this.BackBrush = new SolidBrush(BackColor);
                }

                /// <summary>
                /// Paints the outline form at pixel position Where with size HowBig; the node's
                /// text, separators and completion marks are drawn afterwards by NetworkTask.
                /// </summary>
                public void Draw(Graphics g, System.Drawing.Point Where, Size HowBig, int Zoom, Task mTask)
                {
                    float origLineWidth = ForePen.Width;
                    // Line width scales with zoom but never falls below 1 pixel: width 2 at zoom
                    // 150 gives 3, and width 2 at zoom 40 gives 0.8, which becomes 1.
                    ForePen.Width = Math.Max(1, ForePen.Width * Zoom / 100);

                    // A task highlighted in the active view (without the main window, the web's
                    // print: the file's) is drawn with box style 13's colours instead. A colour
                    // value of 255 leaves the normal colour in place.
                    ViewData activeView = Velvario.HPV_Solo.Global.app != null ? Velvario.HPV_Solo.Global.app.activeView.View : mTask.ParentFile.ActiveViewData;
                    bool Highlighted = mTask.Highlighted.Contains(activeView.Name);
                    // Shapes are shared statics, so the highlight pen and brush are swapped in
                    // only for this call and the originals are put back at the end.
                    SolidBrush OrigBackBrush = BackBrush;
                    Pen OrigForePen = ForePen;
                    if (Highlighted)
                    {
                        Velvario.ZENBETRO.Mpp.BoxStyleNetworkDiagram mbox =
                            (Velvario.ZENBETRO.Mpp.BoxStyleNetworkDiagram)activeView.BoxStyles[13];
                        if (mbox.BackgroundColor != 255)
                        {
                            BackBrush = new SolidBrush(Velvario.ZENBETRO.Mpp.DrawShape.ScreenGantt.GetColor(mbox.BackgroundColor));
                        }
                        if (mbox.Color != 255)
                        {
                            ForePen = new Pen(Velvario.ZENBETRO.Mpp.DrawShape.ScreenGantt.GetColor(mbox.Color), OrigForePen.Width);
                        }
                    }

                    switch (shape)
                    {
                        case TaskShape.Rectangle:

                            // The box is filled first and outlined afterwards so the outline is
                            // not covered by the fill.
                            g.FillRectangle(BackBrush, Where.X, Where.Y, HowBig.Width, HowBig.Height);
                            g.DrawRectangle(ForePen, Where.X, Where.Y, HowBig.Width, HowBig.Height);

                            break;

                        case TaskShape.RoundRectangle:

                            // RoundRectangle is drawn as an ellipse filling the whole box.
                            g.FillEllipse(BackBrush, Where.X, Where.Y, HowBig.Width, HowBig.Height);
                            g.DrawEllipse(ForePen, Where.X, Where.Y, HowBig.Width, HowBig.Height);

                            break;

                        case TaskShape.Parallelogram:

                            // The parallelogram is slanted by a tenth of the width: for a
                            // 250-pixel box the top runs from X+25 to X+250 and the bottom from X
                            // to X+225.
                            int w = 10;
                            System.Drawing.Point[] p = 
                                 { new System.Drawing.Point(Where.X + HowBig.Width / w, Where.Y),
                                                   new System.Drawing.Point(Where.X + HowBig.Width, Where.Y),
                                                   new System.Drawing.Point(Where.X + HowBig.Width * (w - 1) / w, Where.Y + HowBig.Height),
                                                   new System.Drawing.Point(Where.X, Where.Y + HowBig.Height)
                                                 };

                            g.FillPolygon(BackBrush, p);
                            g.DrawPolygon(ForePen, p);

                            break;

                        case TaskShape.Hexagon:

                            // Hexagon with points a tenth of the width in from each side: for
                            // 250x72 the top runs from X+25 to X+225, and the side tips are at X
                            // and X+250 at Y+36.
                            w = 10;
                            System.Drawing.Point[] ph = 
                                 { new System.Drawing.Point(Where.X + HowBig.Width / w, Where.Y),
                                                   new System.Drawing.Point(Where.X + HowBig.Width * (w - 1) / w, Where.Y),
                                                   new System.Drawing.Point(Where.X + HowBig.Width, Where.Y + HowBig.Height / 2),
                                                   new System.Drawing.Point(Where.X + HowBig.Width * (w - 1) / w, Where.Y + HowBig.Height),
                                                   new System.Drawing.Point(Where.X + HowBig.Width / w, Where.Y + HowBig.Height),
                                                   new System.Drawing.Point(Where.X, Where.Y + HowBig.Height / 2)
                                                 };

                            g.FillPolygon(BackBrush, ph);
                            g.DrawPolygon(ForePen, ph);

                            break;
                    }

                    // Restoring the shared pen, brush and width keeps the next node's drawing
                    // unaffected by this node's highlight or zoom.
                    BackBrush = OrigBackBrush;
                    ForePen = OrigForePen;

                    ForePen.Width = origLineWidth;
                }
            };

            /// <summary>
            /// Indexed by (int)TaskType, so entries must stay in enum order; critical types use a
            /// red outline 2 wide on white, noncritical ones blue 1 wide on light cyan.
            /// </summary>
            public static Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.NetworkTask.Shape[] Shapes =
				new Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.NetworkTask.Shape[] {
                                                                             new Shape(TaskType.Critical, 
                                                                                       Shape.TaskShape.Rectangle,
                                                                                       Color.Red,
                                                                                       Color.White,
                                                                                       2),

                                                                             new Shape(TaskType.Noncritical, 
                                                                                       Shape.TaskShape.Rectangle,
                                                                                       Color.Blue,
                                                                                       Color.LightCyan,
                                                                                       1),

                                                                             new Shape(TaskType.CriticalMilestone, 
                                                                                       Shape.TaskShape.Hexagon,
                                                                                       Color.Red,
                                                                                       Color.White,
                                                                                       2),

                                                                             new Shape(TaskType.NoncriticalMilestone, 
                                                                                       Shape.TaskShape.Hexagon,
                                                                                       Color.Blue,
                                                                                       Color.LightCyan,
                                                                                       1),

                                                                             new Shape(TaskType.CriticalSummary, 
                                                                                       Shape.TaskShape.Parallelogram,
                                                                                       Color.Red,
                                                                                       Color.White,
                                                                                       2),

                                                                             new Shape(TaskType.NoncriticalSummary, 
                                                                                       Shape.TaskShape.Parallelogram,
                                                                                       Color.Blue,
                                                                                       Color.LightCyan,
                                                                                       1) };


			/// <summary>
			/// Same order as the TaskType enum.
			/// </summary>
			public static string[] TaskTypeName = new string[] { "Critical", "Noncritical", "CriticalMilestone",
                                                                      "NoncriticalMilestone", "CriticalSummary", "NoncriticalSummary" };


			/// <summary>
			/// Shared by every node; NetworkDiagram.Draw sets it before any node is drawn, and
			/// DrawTextLine writes with it, deriving the bold name font from it.
			/// </summary>
			public static Font font = null;

            public TaskType taskType;
            public Task MppTask;

            /// <summary>
            /// Each node reads its localized labels when it is created, so Global.lang must be
            /// loaded before Fill creates nodes.
            /// </summary>
            public string m_Start = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_Start"].ToString();
            public string m_ID = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_ID"].ToString();
            public string m_Finish = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_Finish"].ToString();
            public string m_Duration = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_Dur"].ToString();
            public string m_MileStart = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_MileStart"].ToString();
            public string m_Res = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_Res"].ToString();
            public string m_Comp = Velvario.HPV_Solo.Global.lang.HPVDictionary["kFRMNetwork_Compl"].ToString();

            /// <summary>
            /// Draws the box, its four text rows and the completion marks; Offset is already the
            /// negated scroll offset passed by NetworkDiagram.Draw.
            /// </summary>
            public void Draw(Graphics g, Point Offset, int Zoom)
            {
                if (MppTask == null)
                {
                    return;
                }
                try
                {
                    // Nodes whose task is null or has an empty name are not drawn, and an
                    // exception while reading the task also skips the node.
                    if (MppTask.IsNull || MppTask.Name == "" || MppTask.Name == string.Empty)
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

                    Size HowBig = SizePixels(Zoom);
                    System.Drawing.Point Where = PositionPixels(Offset, Zoom);

                    // Only boxes that meet the current clip area are painted, which keeps each
                    // screen redraw and each printed page limited to what is visible.
                    if (g.ClipBounds.IntersectsWith(new RectangleF(Where.X, Where.Y, HowBig.Width, HowBig.Height)))
                    {
                        Shapes[(int)taskType].Draw(g, Where, HowBig, Zoom, MppTask);

                        // The box is split into four rows of a quarter height each; DrawTextLine
                        // picks the content of each row from crt and the task type.
                        for (int i = 0; i < 4; i++)
                        {
                            DrawTextLine(g, i, Where, HowBig, Zoom, MppTask);
                        }

                        int halfCircle = 10;
                        try
                        {
                            // Completion marks, drawn with the type's outline pen: any completion
                            // from 1 to 100 draws one diagonal, and 100 adds the crossing one. For
                            // 250x72 they run (25,0)-(225,72) and (225,0)-(25,72), relative to
                            // Where.
                            if (MppTask.PercentComplete.Percent > 0 &
                                    MppTask.PercentComplete.Percent <= 100)
                            {
                                System.Drawing.Point a1 = Where;
                                a1.Offset(HowBig.Width / halfCircle, 0);
                                System.Drawing.Point b1 = Where;
                                b1.Offset((halfCircle - 1) * HowBig.Width / halfCircle, HowBig.Height);
                                g.DrawLine(Shapes[(int)taskType].ForePen, a1, b1);

                                if (MppTask.PercentComplete.Percent == 100)
                                {
                                    System.Drawing.Point a2 = Where;
                                    a2.Offset((halfCircle - 1) * HowBig.Width / halfCircle, 0);
                                    System.Drawing.Point b2 = Where;
                                    b2.Offset(HowBig.Width / halfCircle, HowBig.Height);
                                    g.DrawLine(Shapes[(int)taskType].ForePen, a2, b2);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            ErrorHandler.ShowError("NetworkDiagram", "Draw, %", e);
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler.ShowError("NetworkTask", "Draw", e);
                }
            }

            /// <summary>
            /// Draws row crt (0 to 3) of a box at p with size s: a separator line at the row top,
            /// then the row's text. Any exception ends the row silently.
            /// </summary>
            public void DrawTextLine(Graphics g, int crt, System.Drawing.Point p, Size s, int Zoom, Task mTask)
            {
                try
                {

                    const int halfCircle = 10;
                    System.Drawing.Point px1;
                    System.Drawing.Point px0;

                    px1 = p;
                    // Text columns at zoom 100 and width 250: px0 at X+27 (left text), px1 at
                    // X+140 (right column), p2 at X+223 (separator end). Row tops are 0, 18, 36
                    // and 54 for a height of 72.
                    px1.Offset((s.Width) / 2 + 15 * Zoom / 100, crt * s.Height / 4);
                    px0 = p;
                    px0.Offset((s.Width) / halfCircle + 2, crt * s.Height / 4);

                    System.Drawing.Point p2 = p;
                    p2.Offset((s.Width) * (halfCircle - 1) / halfCircle - 2, crt * s.Height / 4);

                    int OutIndex = 0;

                    // Milestones get no separator above row 1, because row 1 stays empty for them.
                    if (!(crt == 1 &
                          (taskType == TaskType.CriticalMilestone |
                           taskType == TaskType.NoncriticalMilestone)))
                    {
                        // A clone is used so scaling its width does not touch the shared Shapes
                        // pen; the pen used here is disposed after drawing.
                        Pen p1 = (Pen)Shapes[(int)taskType].ForePen.Clone();
                        ViewData activeView = Velvario.HPV_Solo.Global.app != null ? Velvario.HPV_Solo.Global.app.activeView.View : mTask.ParentFile.ActiveViewData;
                        bool Highlighted = mTask.Highlighted.Contains(activeView.Name);

                        if (Highlighted)
                        {
                            Velvario.ZENBETRO.Mpp.BoxStyleNetworkDiagram mbox =
                                (Velvario.ZENBETRO.Mpp.BoxStyleNetworkDiagram)activeView.BoxStyles[13];
                            if (mbox.Color != 255)
                            {
                                // The highlight pen starts at width 1, so after scaling it stays 1
                                // pixel at any zoom up to 100.
                                p1 = new Pen(Velvario.ZENBETRO.Mpp.DrawShape.ScreenGantt.GetColor(mbox.Color));
                            }
                        }

                        p1.Width = Math.Max(1, p1.Width * Zoom / 100);

                        g.DrawLine(p1, px0, p2);
                        p1.Dispose();
                    }

                    int MaxGrayLevel = 6;
                    // Text darkens as zoom grows: zoom 20 gives gray 140, zoom 50 gives 50, and
                    // zoom 67 or more gives black.
                    int grayLevel = Math.Max(0, 200 - 3 * Zoom);

                    SolidBrush b = new SolidBrush(Color.FromArgb(grayLevel, grayLevel, grayLevel));

                    switch (crt)
                    {
                        case 0:
                            // Row 0 is the task name in bold, cut by Util.StringToFit to eight
                            // tenths of the box width (200 pixels at zoom 100).
                            Font f = new Font(font, System.Drawing.FontStyle.Bold);
                            g.DrawString(Util.StringToFit(MppTask.Name, f, s.Width * (halfCircle - 2) / halfCircle, g, out OutIndex),
                                f, b, px0.X, p.Y);

                            break;

                        case 1:
                            switch (taskType)
                            {
                                case TaskType.Critical:
                                case TaskType.CriticalSummary:
                                case TaskType.Noncritical:
                                case TaskType.NoncriticalSummary:
                                    // Row 1 holds the start date on the left and VisibleID in the
                                    // right column, for non-milestone types only.
                                    g.DrawString(m_Start + " " + MppTask.Start.ToShortDate(), font, b, px0);
                                    g.DrawString(m_ID + "  " + MppTask.VisibleID.ToString(), font, b, px1);

                                    break;
                            }

                            break;

                        case 2:
                            switch (taskType)
                            {
                                case TaskType.Critical:
                                case TaskType.CriticalSummary:
                                case TaskType.Noncritical:
                                case TaskType.NoncriticalSummary:
                                    // Row 2 holds finish and duration for normal and summary
                                    // tasks; milestones show only their start instead.
                                    string NodeDur = MppTask.Duration.ToString(Velvario.HPV_Solo.Global.lang);
                                    g.DrawString(m_Finish + MppTask.Finish.ToShortDate(), font, b, px0);
                                    g.DrawString(m_Duration + NodeDur, font, b, px1);

                                    break;

                                case TaskType.CriticalMilestone:
                                case TaskType.NoncriticalMilestone:
                                    string p3 = m_MileStart + MppTask.Start.ToShortDate();
                                    p3 = Util.StringToFit(p3, font, s.Width * (halfCircle - 2) / halfCircle, g, out OutIndex);
                                    // Moves the milestone text right by half of the difference
                                    // between the allowed width and the OutIndex value returned by
                                    // StringToFit.
                                    px0.Offset((s.Width * (halfCircle - 2) / halfCircle - OutIndex) / 2, 0);
                                    g.DrawString(p3, font, b, px0);

                                    break;
                            }

                            break;

                        case 3:
                            switch (taskType)
                            {
                                case TaskType.Critical:
                                case TaskType.Noncritical:
                                    // The resource names get 9/10 of the width minus the left
                                    // indent (W/10+2) and MaxGrayLevel pixels per label character
                                    // at zoom 100. For W=250 and a 4-character label: 225 - (27 +
                                    // 24) = 174 pixels.
                                    g.DrawString(m_Res + "   " + Util.StringToFit(MppTask.ResourceNames.ToString(), font,
                                        s.Width * (halfCircle - 1) / halfCircle - (px0.X + m_Res.Length * MaxGrayLevel * Zoom / 100 - p.X), g, out OutIndex),
                                        font, b, px0);

                                    break;

                                case TaskType.CriticalMilestone:
                                case TaskType.NoncriticalMilestone:
                                    // Milestones show MppTask.ID here, while row 1 of other types
                                    // shows VisibleID.
                                    string p1 = m_ID + MppTask.ID.ToString();
                                    p1 = Util.StringToFit(p1, font, s.Width * (halfCircle - 2) / halfCircle, g, out OutIndex);
                                    px0.Offset((s.Width * (halfCircle - 2) / halfCircle - OutIndex) / 2, 0);
                                    g.DrawString(p1, font, b, px0);

                                    break;

                                case TaskType.CriticalSummary:
                                case TaskType.NoncriticalSummary:
                                    // Summary tasks show percent complete in place of resources.
                                    string comp = m_Comp + MppTask.PercentComplete.ToString();
                                    g.DrawString(comp, font, b, px0);

                                    break;
                            }

                            break;
                    }

                    b.Dispose();

                }
                catch
                {
                }
            }

            /// <summary>
            /// Cells are spaced at 1.2 times the box size, leaving a gap for lines. At zoom 100,
            /// cell (2,3) becomes 2*300=600 and 3*86=258 (72*12/10 truncates to 86), then Offset is
            /// added.
            /// </summary>
            public System.Drawing.Point PositionPixels(System.Drawing.Point Offset, int Zoom)
            {
                System.Drawing.Size s = SizePixels(Zoom);
                System.Drawing.Point p = new System.Drawing.Point(Position.X, Position.Y);
                p.X *= s.Width * 12 / 10;
                p.Y *= s.Height * 12 / 10;

                p.Offset(Offset.X, Offset.Y);

                return p;
            }

            public Size SizePixels(int Zoom)
            {
                // Every node has the same size: 250x72 at zoom 100, 125x36 at 50, 375x108 at 150.
                return new Size(250 * Zoom / 100, 72 * Zoom / 100);
            }

            private bool _collapsed = false;
            public bool Collapsed { get { return _collapsed; } set { } }

            private int _height = -1;
            /// <summary>
            /// Number of rows this node's subtree spans, recomputed on every read. A parent at row
            /// 2 with children at rows 2 (height 1) and 4 (height 2) gives max(1, 4) = 4.
            /// </summary>
            public int Height
            {
                get
                {
                    // A leaf always spans one row.
                    if (Children.Count == 0)
                    {
                        return _height = 1;
                    }

                    _height = 0;
                    foreach (NetworkTask t in Children)
                    {
                        if (_height < t.Position.Y - Position.Y + t.Height)
                        {
                            _height = t.Position.Y - Position.Y + t.Height;
                        }
                    }

                    return Math.Max(1, _height);
                }
            }

            /// <summary>
            /// Children are added in task-list order during Fill, so Child(Count - 2) is the
            /// sibling placed just before the newest child.
            /// </summary>
            public ArrayList Children = new System.Collections.ArrayList();
            public System.Drawing.Point Position = new System.Drawing.Point(0, 0);
            public NetworkTask Parent;

            public NetworkTask Child(int i)
            {
                return (NetworkTask)this.Children[i];
            }

            /// <summary>
            /// Summary overrides milestone because it is checked last; a node with no task stays
            /// Critical.
            /// </summary>
            public void DetermineType()
            {
                taskType = TaskType.Critical;
                if (MppTask != null)
                {
                    if (MppTask.Critical.Bool)
                    {
                        taskType = TaskType.Critical;
                        if (MppTask.Milestone.Bool)
                        {
                            taskType = TaskType.CriticalMilestone;
                        }
                        if (MppTask.Summary.Bool)
                        {
                            taskType = TaskType.CriticalSummary;
                        }
                    }
                    else
                    {
                        taskType = TaskType.Noncritical;
                        if (MppTask.Milestone.Bool)
                        {
                            taskType = TaskType.NoncriticalMilestone;
                        }
                        if (MppTask.Summary.Bool)
                        {
                            taskType = TaskType.NoncriticalSummary;
                        }
                    }
                }
            }

            /// <summary>
            /// Pushes this node one column right of pred when it is not already to its right, then
            /// pushes its subtree and resolves any collision. For example, pred at column 3 and
            /// this at 2 moves this to 4, and any child at column 4 or less moves to 5. Nodes are
            /// never moved left.
            /// </summary>
            public void SetPositionAndChildrenForPredecessor(NetworkDiagram ndiag, NetworkTask pred)
            {
                if (Position.X <= pred.Position.X)
                {
                    this.Position.X = pred.Position.X + 1;
                    foreach (NetworkTask child in Children)
                    {
                        // Children are moved before this node's row is settled, and each child
                        // resolves its own collision in the same way.
                        child.SetPositionAndChildrenForPredecessor(ndiag, this);
                    }
                    ndiag.SetOnPositionNotOccupied(this);
                }
            }

            /// <summary>
            /// Clears the child lists down the whole subtree.
            /// </summary>
            public void Dispose()
            {
                foreach (NetworkTask n in Children)
                {
                    n.Dispose();
                }
                Children.Clear();
            }

        }; // NetworkTask

        /// <summary>
        /// A predecessor link drawn from the right side of first to the left side of last.
        /// </summary>
        public class Line
        {
            public NetworkTask first, last;
            private int Shift;

            public Line(NetworkTask first, NetworkTask last)
            {
                this.first = first;
                this.last = last;
                Random r = new System.Random();
                r.Next();
            }

            /// <summary>
            /// Draws a routed connector with two short slanted corners and an arrowhead.
            /// NormalDirection is false when the predecessor is not left of the successor.
            /// </summary>
            public void Draw(Graphics g, Point Offset, int Zoom, bool NormalDirection)
            {

                try
                {

                    Pen p = (Pen)NetworkTask.Shapes[(int)first.taskType].ForePen.Clone();
                    // The & operators bind tighter than |, so this reads: if either end is not a
                    // critical type, the link uses the noncritical pen; only links between
                    // critical types keep the critical pen.
                    if (first.taskType != NetworkTask.TaskType.Critical &
                        first.taskType != NetworkTask.TaskType.CriticalMilestone &
                        first.taskType != NetworkTask.TaskType.CriticalSummary |
                        last.taskType != NetworkTask.TaskType.Critical &
                        last.taskType != NetworkTask.TaskType.CriticalMilestone &
                        last.taskType != NetworkTask.TaskType.CriticalSummary)
                    {
                        p = (Pen)NetworkTask.Shapes[(int)NetworkTask.TaskType.Noncritical].ForePen.Clone();
                    }
                    p.Width = Math.Max(1, (p.Width * Zoom) / 100);

                    // Example at zoom 100, first at cell (0,0), last at (1,1), Offset 0: from is
                    // (250,36) and to is (300,122). The segments run
                    // (125,36)-(260,36)-(265,41)-(265,117)-(270,122)-(300,122).
                    System.Drawing.Point from = first.PositionPixels(Offset, Zoom);
                    System.Drawing.Point to = last.PositionPixels(Offset, Zoom);
                    Size s1 = first.SizePixels(Zoom);
                    Size s2 = last.SizePixels(Zoom);
                    from.Offset(s1.Width, s1.Height / 2);
                    to.Offset(0, s2.Height / 2);

                    System.Drawing.Point pStart = new System.Drawing.Point(from.X, from.Y);
                    pStart.Offset((15 + Shift) * Zoom / 100, 0);
                    // The first segment starts at the box middle; Draw paints boxes after lines,
                    // so the part under the box is covered.
                    from.Offset(-s1.Width / 2, 0);

                    // Corner cut size, 5 pixels at zoom 100; Math.Sign is 0 when both ends share a
                    // row, so the vertical corner offsets vanish.
                    int crt_r = 5 * Zoom / 100;

                    System.Drawing.Point pLeftH = new System.Drawing.Point(pStart.X, pStart.Y);
                    pStart.Offset(-crt_r, 0);
                    pLeftH.Offset(0, Math.Sign(to.Y - from.Y) * crt_r);

                    System.Drawing.Point pFirstV = new System.Drawing.Point(pLeftH.X, to.Y);

                    System.Drawing.Point pLast = new System.Drawing.Point(pFirstV.X, pFirstV.Y);
                    pFirstV.Offset(0, -Math.Sign(to.Y - from.Y) * crt_r);
                    pLast.Offset(crt_r, 0);

                    g.DrawLine(p, from, pStart);
                    g.DrawLine(p, pStart, pLeftH);
                    g.DrawLine(p, pLeftH, pFirstV);
                    g.DrawLine(p, pFirstV, pLast);
                    g.DrawLine(p, pLast, to);

                    // Arrow...
                    int a = Math.Max(2, 10 * Zoom / 100);
                    Point enda, endb;
                    SolidBrush sb = new SolidBrush(p.Color);
                    // The arrowhead tip is at to, with its base a pixels to the left and a*4/5 (at
                    // least 2) above and below: at zoom 100, base x = to.X-10, y = to.Y±8.
                    if (NormalDirection)
                    {
                        enda = new Point(to.X - a, to.Y - Math.Max(2, (a * 4 / 5)));
                        endb = new Point(to.X - a, to.Y + Math.Max(2, (a * 4 / 5)));
                        Point[] p1 = { to, enda, endb };
                        g.FillPolygon(sb, p1);
                    }
                    else
                    {
                        // For a backward link the tip sits at the right edge of the target box
                        // (to.X plus the 250-pixel width scaled by zoom), with the base further
                        // right, so the arrow points left.
                        enda = new Point(to.X + a + 250 * Zoom / 100, to.Y - Math.Max(2, (a * 4 / 5)));
                        endb = new Point(to.X + a + 250 * Zoom / 100, to.Y + Math.Max(2, (a * 4 / 5)));
                        Point[] p1 = { new Point(to.X + 250 * Zoom / 100, to.Y), enda, endb };
                        g.FillPolygon(sb, p1);
                    }
                    sb.Dispose();
                }
                catch (Exception e)
                {
                    ErrorHandler.ShowError("Line", "Draw", e);
                }
            }

        }; // Line

        /// <summary>
        /// Task objects of the view, in outline order; Fill reads from here, and it must be set
        /// before Fill when there is no main window.
        /// </summary>
        public ArrayList allTasks;

        /// <summary>
        /// Tasks holds one node per non-null task in list order; Lines holds the predecessor links
        /// between them.
        /// </summary>
        public ArrayList Tasks = new System.Collections.ArrayList();
        public ArrayList Lines = new System.Collections.ArrayList();
        /// <summary>
        /// Highest column and row index used so far; Fill starts Height at -1 so the first
        /// top-level task lands on row 0.
        /// </summary>
        public Size SizeBlocks; // how many tasks (blocks) are there
        private Size _SizePixels = new Size(-1, -1);
        /// <summary>
        /// Pixel extent of the whole diagram at the Zoom in effect when first read. A width of -1
        /// marks it stale, and it stays as computed until SizePixelsReset.
        /// </summary>
        public Size SizePixels
        {
            get
            {
                if (_SizePixels.Width != -1)
                {
                    return _SizePixels;
                }

                System.Drawing.Point Origin = new System.Drawing.Point(0, 0);

                _SizePixels.Width = _SizePixels.Height = 0;

                // The extent is the largest right and bottom edge of any node placed from origin
                // (0,0), so scroll offsets do not affect it.
                for (int i = Tasks.Count - 1; i >= 0; i--)
                {
                    NetworkDiagram.NetworkTask t = (NetworkDiagram.NetworkTask)Tasks[i];

                    if (t != null)
                    {
                        System.Drawing.Point po = t.PositionPixels(Origin, Zoom);
                        Size s = t.SizePixels(Zoom);
                        if (po.X + s.Width > _SizePixels.Width)
                        {
                            _SizePixels.Width = po.X + s.Width;
                        }
                        if (po.Y + s.Height > _SizePixels.Height)
                        {
                            _SizePixels.Height = po.Y + s.Height;
                        }
                    }
                }

                return _SizePixels;
            }
        }
        /// <summary>
        /// Only Width is cleared because the getter tests Width alone.
        /// </summary>
        public void SizePixelsReset() { this._SizePixels.Width = -1; }

        /// <summary>
        /// Zoom is a percentage: 100 draws 250x72-pixel boxes.
        /// </summary>
        public int Zoom = 100;
        public int ZoomOld = 100;

        /// <summary>
        /// Diagram pixel shown at the top-left of the target; Draw negates it, so scrolling right
        /// means a larger X.
        /// </summary>
        public System.Drawing.Point Offset = new System.Drawing.Point(0, 0);
        public System.Drawing.Point OffsetOld = new System.Drawing.Point(0);
        /// <summary>
        /// Screen offset and zoom saved by Print_Start and restored by Print_Finish.
        /// </summary>
        private System.Drawing.Point OffsetPrint = new System.Drawing.Point();
        private System.Drawing.Point OriginPrint = new System.Drawing.Point();
        private int ZoomPrint = 100;

        private PanelNetwork panel;

        /// <summary>
        /// Takes the view's task list from the main window when there is one; otherwise allTasks
        /// stays null until the caller sets it.
        /// </summary>
        public NetworkDiagram(MPPFile _mFile, PanelNetwork _panel)
        {
            this._SizePixels.Width = -1;
            this.Offset.X = this.Offset.Y = 0;

            this.mFile = _mFile;
            this.panel = _panel;
            // the main window's view's tasks; without it (the web's print) the caller gives them
            if (Velvario.HPV_Solo.Global.app != null)
                this.allTasks = Velvario.HPV_Solo.Global.app.activeView.View.AllTasks;

        }
        /// <summary>
        /// SaveSettings and RestoreSettings keep one copy of zoom and offset; both clear the cached
        /// pixel size because it depends on zoom.
        /// </summary>
        public void SaveSettings()
        {
            this.ZoomOld = this.Zoom;
            this.OffsetOld = new System.Drawing.Point(this.Offset.X, this.Offset.Y);
            this.SizePixelsReset();
        }
        public void RestoreSettings()
        {
            this.Zoom = this.ZoomOld;
            this.Offset = new System.Drawing.Point(this.OffsetOld.X, this.OffsetOld.Y);
            this.SizePixelsReset();
        }

        /// <summary>
        /// Linear scan that returns the first node with the given task ID, or null.
        /// </summary>
        private NetworkTask TaskWithID(int ID)
        {
			if (Tasks != null)
			{
				foreach(NetworkTask nt in Tasks)
				{
					if (nt.MppTask.ID == ID)
					{
						return nt;
					}
				}
			}

			return null;
        }


		/// <summary>
		/// Raised during Fill with progress values from 5 to 100.
		/// </summary>
		public event MPPFile.LoadProgressChangedDelegate FillProgressChanged;
		public void OnFillProgressChanged(int newvalue)
		{
			if(FillProgressChanged != null) FillProgressChanged(newvalue);
		}

        /// <summary>
        /// Compares grid cells with every other node in Tasks. Tasks holds all nodes from the first
        /// pass of Fill, so nodes not yet placed still sit at (0,0) and count as occupants.
        /// </summary>
        public bool PositionOccupied(NetworkTask task)
        {
			foreach(NetworkTask t in Tasks)
			{
				if (task.Position == t.Position & task != t ) 
				{
					return true;
				}
			}

			return false;
        }

        /// <summary>
        /// Moves the node down one row at a time until its cell is free, so it keeps its column. It
        /// then raises SizeBlocks.Height if the node went below the last row.
        /// </summary>
        public void SetOnPositionNotOccupied(NetworkTask task)
        {
			bool foundOneOccupied;

			do
			{
				foundOneOccupied = false;

				if (PositionOccupied(task))
				{
					foundOneOccupied = true;
					task.Position.Offset(0, 1);
				}

			} while (foundOneOccupied);

			if (task.Position.Y > this.SizeBlocks.Height)
			{
				this.SizeBlocks.Height = task.Position.Y;
			}
        }

		/// <summary>
		/// Set only when Fill finishes without error; Draw paints nothing until then.
		/// </summary>
		private bool Filled = false;

        /// <summary>
        /// Two passes over the tasks. The first creates nodes and types; the second places each
        /// node by outline parent and predecessors and records links. A final relaxation then
        /// pushes successors right of their predecessors. It also makes the file's active view the
        /// network diagram.
        /// </summary>
        public void Fill()
        {
			try
			{
				if (mFile == null)
				{
					throw new Exception("must specify a file");
				}

				if (allTasks.Count == 0)
				{
					return;
				}


				mFile.ActiveView = ViewTypes.NetworkDiagram;

				// Slot L holds the last node placed at outline level L, so a task at level L takes
				// slot L-1 as its parent.
				NetworkTask[] ParentForLevels = new NetworkTask[allTasks.Count];

				Tasks.Clear();
				Lines.Clear();
				this.SizeBlocks.Width = 0;
				this.SizeBlocks.Height = -1;
				this._SizePixels.Width = this._SizePixels.Height = -1;
				this.Offset.X = 0;
				this.Offset.Y = 0;

				// Prepare ...
				ArrayList MppTasks = new System.Collections.ArrayList();
				int nc = 0;
				// Skips the first entry when it is the project summary task (UniqueID 0) and the
				// header says not to show it.
				if (!mFile.ProjectHeader.ShowProjectSummaryTask & ((Task)allTasks[0]).UniqueID == 0)
				{
					nc = 1;
				}
				OnFillProgressChanged( 5 );

				// MppTasks keeps null entries while Tasks does not, so the second pass counts
				// non-null entries with kk to find each task's node.
				for (int i = nc; i < allTasks.Count; i++)
				{
					MppTasks.Add((Task)allTasks[i]);
					Task t = (Task)allTasks[i];

					if (!t.IsNull)
					{
						NetworkTask x = new NetworkTask();

						x.MppTask = t;
						x.DetermineType();

						Tasks.Add(x);
					}
				}
				OnFillProgressChanged( 10 );


				// Create the positions

				int kk = 0;
				for (int i = 0; i < MppTasks.Count; i++)
				{
					Task t = (Task)MppTasks[i];

					if (!t.IsNull)
					{

						// After kk++, Tasks[kk-1] is this node and Tasks[kk-2] is the node placed
						// just before it.
						NetworkTask actual = (NetworkTask)Tasks[kk];
						kk++;

						// Reports progress at each tenth of the list. With 50 tasks it reports at
						// i = 0, 5, ..., 45, for example 50 at i=25, never less than 10. Lists
						// under 10 tasks report nothing here.
						if (MppTasks.Count / 10 != 0 && i % (MppTasks.Count / 10) == 0)
						{
							OnFillProgressChanged( Math.Max( 10, i / ( MppTasks.Count / 10 ) * 10 )  );
						}

						NetworkTask prevSibling = null;

						// Parent.
						try
						{
							// A child starts one column right of its parent on the parent's row.
							// It is pushed below the rows used so far and, when it has an earlier
							// sibling, below that sibling's whole subtree.
							if ( (t.OutlineLevel > 0 & t.OutlineLevel - 1 < ParentForLevels.Length) && 
										ParentForLevels[t.OutlineLevel-1] != null )
							{
								actual.Parent = ParentForLevels[t.OutlineLevel-1];
								ParentForLevels[t.OutlineLevel-1].Children.Add( actual );
								if (ParentForLevels[t.OutlineLevel-1].Children.Count == 1 )
								{
									actual.Position = ParentForLevels[t.OutlineLevel-1].Position;
									actual.Position.Offset( 1, 0 );
									if (i > 0 )
									{
										actual.Position.Y = Math.Max(actual.Position.Y, this.SizeBlocks.Height );
									}
								}
								else
								{
									actual.Position = ParentForLevels[t.OutlineLevel-1].Position;
									actual.Position.Offset( 1, 0 );
									prevSibling = ParentForLevels[t.OutlineLevel-1].Child(ParentForLevels[t.OutlineLevel-1].Children.Count - 2);
									// With an earlier sibling at row 3 spanning 2 rows, this child
									// starts no higher than row 5.
									actual.Position.Y = Math.Max(actual.Position.Y, prevSibling.Position.Y + prevSibling.Height );
									if (i > 0 )
									{
										actual.Position.Y = Math.Max(actual.Position.Y, this.SizeBlocks.Height );
									}
								}
							}
							else
							{ 
								// A task without a parent starts a new row in column 0 below
								// everything placed so far.
								actual.Position.X = 0;
								actual.Position.Y = 1 + this.SizeBlocks.Height;
							}

						}
						catch (Exception e)
						{
							ErrorHandler.ShowError("NetworkDiagram", "Fill position 1st", e);
						}

						// Predecessor.
						try
						{
							// Each predecessor tries three placements in turn. The first is right
							// of the previous sibling if that is the predecessor. Next is right of
							// the node just before it, when that node is the predecessor and its
							// ID is one less. Last is by ID search anywhere.
							if (actual.MppTask.Predecessors != null && actual.MppTask.Predecessors.Count > 0)
							{
								MPPRelationList predecessors = actual.MppTask.Predecessors;

								int[] PredID = new int[ predecessors.Count ];

								// 1st. - try several methods until position is determined

								int j_=0;
								foreach(MPPRelation mr in predecessors)
								{
									try
									{
										int myPred = mr.RelTask.ID;
										PredID[j_]=myPred;

										// Besides the previous sibling, a link that names the task
										// itself also places it after that sibling.
										if (prevSibling != null &&
											(myPred == actual.MppTask.ID || myPred == prevSibling.MppTask.ID))
										{
											actual.Position = prevSibling.Position;
											actual.Position.Offset( 1, 0 );

											Lines.Add( new Line( prevSibling, actual ) );
										}
										else if (kk - 1 - 1 >= 0 && 
											((NetworkTask)Tasks[kk - 1 - 1]).MppTask.ID == myPred && 
													myPred == actual.MppTask.ID - 1 )
										{
											// This case needs the predecessor to be the preceding
											// node and to have an ID exactly one below this task's
											// ID.
											NetworkTask Prev = (NetworkTask)Tasks[kk - 1 - 1];
											actual.Position = Prev.Position;
											actual.Position.Offset( 1, 0 );

											Lines.Add( new Line( Prev, actual ) );
										}
										else
										{
											// Other search...
											// Search Task with ID = "myPred"

											NetworkTask other = TaskWithID( myPred );
											// A predecessor under the same parent fixes both
											// column and row; otherwise only the column follows it
											// and the row from the parent step is kept.
											if (other != null)
											{
												if (other.Parent == actual.Parent)
												{
													actual.Position = other.Position;
													actual.Position.Offset( 1, 0 );
												}
												else
												{
													// Common Parent...
													actual.Position.X = other.Position.X + 1;
												}

												Lines.Add( new Line( other, actual ) );

											}
										}

										j_++;
									}
									catch (Exception e)
									{
										ErrorHandler.ShowError("NetworkDiagram",
											"Fill, Parse:(" + PredID[j_].ToString() + ")", e);
									}
								}

								// Loop until all OK.
								for (int pp = 0; PredID != null && pp < PredID.Length; pp++)
								{
									for (int k = 0; k < Tasks.Count; k++)
									{
										NetworkTask predTask = (NetworkTask)Tasks[ k ];
										if (predTask.MppTask.ID == PredID[ pp ] & predTask != actual)
										{
											// Second pass over the predecessor IDs: the first
											// other node with each ID pushes this node right of
											// it, recording a Line for the pair.
											actual.SetPositionAndChildrenForPredecessor( this, predTask );
											Lines.Add( new Line( predTask, actual ) );
											break;
										}
									}
								}
							}
						}
						catch (Exception e)
						{
							ErrorHandler.ShowError("NetworkDiagram", "Fill, let's establish the Position", e);
						}



						// Collision handling happens after all moves, so the final cell is unique
						// among nodes with distinct positions.
						SetOnPositionNotOccupied( actual );

						if (actual.Position.X > this.SizeBlocks.Width)
						{
							this.SizeBlocks.Width = actual.Position.X;
						}
						if (actual.Position.Y > this.SizeBlocks.Height)
						{
							this.SizeBlocks.Height = actual.Position.Y;
						}

						// Now parent
						try
						{
							// Makes this node the parent for tasks at the next outline level until
							// another task at its own level replaces it.
							if (!t.IsNull & t.OutlineLevel >= 0 & t.OutlineLevel < ParentForLevels.Length)
							{
								ParentForLevels[ t.OutlineLevel ] = actual;
							}
						}
						catch (Exception e)
						{
							ErrorHandler.ShowError("NetworkDiagram", "Fill parent", e);
						}
					}

				}

				// Solving Predecessors not specified that was searching in the TaskList
				// Still, if those tasks weren't solved. Propagate to the predecessors chain...

				bool ready;
				// Repeats passes over all links, pushing any successor not strictly right of its
				// predecessor. It stops after a pass with no change or after 500 passes, which
				// also ends links that form a cycle.
				int LoopStop = 0;
				{
					const int loop = 500;
					do 
					{
						ready = true;
						foreach (Line l in Lines)
						{
							if (l.first.Position.X >= l.last.Position.X)
							{
								l.last.SetPositionAndChildrenForPredecessor(
									this,
									l.first);
								ready = false;
							}
						}
						LoopStop ++;

					} while (!ready & LoopStop < loop);
				}

				// Set only after all three steps finish without error.
				Filled = true;
				OnFillProgressChanged( 100 );

			}
			catch (Exception e)
			{
				ErrorHandler.ShowError("NetworkDiagram", "Fill", e);
			}

        } // Fill

        /// <summary>
        /// Returns the largest Tahoma size, in 0.25 steps from 10*Zoom/100 down to 3, whose sample
        /// text height is below height; otherwise a 1-point font. Sizes that are tried and rejected
        /// are disposed, and the caller owns the result.
        /// </summary>
        public static Font FontForHeight(Graphics g, float height, int Zoom, bool Bold)
        {
            Font f = null;
            // 10*Zoom/100 is integer arithmetic: zoom 35 starts at 3, zoom 150 at 15.
            for (float s = (10 * Zoom / 100); s >= 3.0; s -= 0.25f)
            {
                if (f != null)
                {
                    f.Dispose();
                }
                f = new Font("Tahoma", s, Bold ? FontStyle.Bold : FontStyle.Regular);
                if (g.MeasureString("ABCDEFGHIJKLMOPQRSTUVWXYZabcdefghijklmnopqrstuvwyz", f).Height < height)
                {
                    return f;
                }
            }
            f = new Font("Tahoma", (float)1.0, Bold ? FontStyle.Bold : FontStyle.Regular);
            return f;
        }

        /// <summary>
        /// Paints lines first and then task boxes, so boxes cover line ends; it also stores Zoom
        /// for later SizePixels reads.
        /// </summary>
        public void Draw(Graphics g, int Zoom)
        {

			if (!Filled)
			{
				return;
			}

            this.Zoom = Zoom;

            try
            {
				NetworkTask ntask;
				if (Tasks != null && Tasks.Count >= 1)
				{
					try
					{
                        ntask = (NetworkTask)Tasks[0];
                        // Text is sized so about 4.5 lines fit a box height: 72/4.5 = 16 pixels at
                        // zoom 100.
                        NetworkTask.font = NetworkDiagram.FontForHeight(g, ntask.SizePixels(Zoom).Height / 4.5f, Zoom, false);
					}
					catch (Exception ex)
					{
						ErrorHandler.ShowError("NetworkDiagram", "Draw, NetworkTask ntask = (NetworkTask)Tasks[ 0 ]", ex);
					}
				}
				else
				{
                    NetworkTask.font = new Font("Arial", 8);
				}

                // Negating the offset moves the diagram up and left as the view scrolls.
                System.Drawing.Point Offset = new System.Drawing.Point(-this.Offset.X, -this.Offset.Y);

                try
                {
                    foreach (Line l in Lines)
                    {
                        // A link is drawn backwards when its predecessor is not left of its
                        // successor.
                        l.Draw(g, Offset, Zoom, l.first.Position.X < l.last.Position.X);
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler.ShowError("NetworkDiagram", "Draw, the lines", e);
                }

                try
                {
                    foreach (NetworkTask t in Tasks)
                    {
                        if (t != null)
                        {
                            t.Draw(g, Offset, Zoom);
                        }
                    }
                }
                catch (Exception e)
                {
                    Velvario.HPV_Solo.Utils.ErrorHandler.ShowError("NetworkDiagram", "Draw, the task blocks", e);
                }

            }
            catch (Exception e)
            {
                ErrorHandler.ShowError("NetworkDiagram", "Draw", e);
            }
        }

        /// <summary>
        /// Begins paged output: the page origin and the current offset are set one pixel beyond the
        /// negated origin, and the screen offset and zoom are kept for Print_Finish.
        /// </summary>
        public void Print_Start(System.Drawing.Point origin)
        {
            this.OriginPrint.X = -origin.X - 1;
            this.OriginPrint.Y = -origin.Y - 1;
            this.SizePixelsReset();
            this.OffsetPrint = this.Offset;
            this.Offset.X = -origin.X - 1;
            this.Offset.Y = -origin.Y - 1;
            this.ZoomPrint = this.Zoom;
        }
        public void Print_Finish()
        {
            this.Offset = this.OffsetPrint;
            this.Zoom = this.ZoomPrint;
            this.SizePixelsReset();
        }
        /// <summary>
        /// Draws one page into dest at the current offset and then advances to the next page, left
        /// to right and then down. For a 1000-pixel-wide diagram with 400-pixel pages and origin X
        /// -1, pages start at -1, 399 and 799. The third page passes the diagram edge: its clip
        /// narrows by 180 to 220, and the next page starts a new band at X -1.
        /// </summary>
        public bool Print(Graphics g, Rectangle dest)
        {
            Rectangle rClip = new Rectangle(dest.Location, dest.Size);

            RectangleF rOld = g.ClipBounds;

            bool all1 = false;
            if (this.Offset.X - this.OriginPrint.X + dest.Width > this.SizePixels.Width + 10)
            {
                rClip.Width -= (this.Offset.X - this.OriginPrint.X + dest.Width - this.SizePixels.Width - 20);
                all1 = true;
            }
            bool all2 = false;
            if (this.Offset.Y - this.OriginPrint.Y + dest.Height > this.SizePixels.Height + 10)
            {
                rClip.Height -= (this.Offset.Y - this.OriginPrint.Y + dest.Height - this.SizePixels.Height - 10);
                all2 = true;
            }

            g.SetClip(rClip);
            Draw(g, this.Zoom);
            g.SetClip(rOld);

            // At the end of a band the offset goes back to the first column and down one page
            // height; otherwise it moves right one page.
            if (all1)
            {
                Offset.X = this.OriginPrint.X;
                Offset.Y += dest.Height;
            }
            else
            {
                Offset.X += dest.Width;
            }

            if (all2)
            {
                if (all1)
                {
                    this.Print_Finish();
                }
            }

            // True while more pages remain; false after the bottom-right page, when Print_Finish
            // has already restored the screen settings.
            return (!all2 || !all1); // normally, if still need...
        }

        #region IDisposable Members

        /// <summary>
        /// Clears the node and link lists.
        /// </summary>
        public void Dispose()
        {
            if (Tasks != null)
            {
                Tasks.Clear();
            }
            if (Lines != null)
            {
                Lines.Clear();
            }
        }

        #endregion
    }
}
