/*
 * A double-buffered panel that paints itself by delegating to a Gantt object when one is set, and
 * otherwise to a DrawHeadBack. Background erasing is suppressed, so the delegate must paint the
 * whole area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
  #region PanelDB
  public class PanelDB : System.Windows.Forms.Panel
  {
    public DrawHeadBack mDraw = null;
    public Gantt mGantt = null;
    private Rectangle clip = new Rectangle(0,0,0,0);
    public bool DrawNW = true;

    #region Construnctor
    public PanelDB() : base()
    {
      this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
    }
    #endregion
    #region OnPaintBackground
    /// <summary>
    /// Left empty so the background is not erased before OnPaint, which avoids flicker along with
    /// the double buffering.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
    }
    #endregion
    #region OnPaint
    protected override void OnPaint (PaintEventArgs pevent)
    {
      // mGantt takes precedence over mDraw and is given the height of its panelTasks. If both are
      // null, nothing is drawn.
      if (mGantt != null)
      {
        mGantt.Draw(pevent.Graphics, mGantt.panelTasks.Height);
      }
      else
        if (mDraw != null)
      {
        mDraw.Draw(pevent.Graphics, this.DrawNW);
      }
    }
    #endregion
  }
  #endregion
}
