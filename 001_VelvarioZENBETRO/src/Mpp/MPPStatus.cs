/*
 * Holds a task's status and turns it into text, either as a label looked up in the file's language
 * table or as its numeric code.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
  [Serializable]
  public class MPPStatus
  {
    private MPPStatusTypeEnum m_status;
    private MPPFile _file;

    public MPPStatusTypeEnum StatusType
    {
      get { return m_status; }
      set { m_status = value; }
    }

    public MPPStatus(MPPFile file)
    {
      _file = file;
      // A new status starts as NONE, which ToString renders as "".
      m_status = MPPStatusTypeEnum.NONE;
    }

    public string ToString(bool compare)
    {
      // When compare is true, the result is the status's numeric value as text instead of its
      // label.
      if (compare) return Convert.ToInt16(m_status).ToString();
      else return ToString();
    }

    public override string ToString()
    {
      string ret;
      // COMPLETE, FUTURE_TASK, LATE and ON_SCHEDULE each read a language key and need _file and
      // its Lang; any other status returns "".
      switch (m_status)
      {
        case MPPStatusTypeEnum.COMPLETE:
          ret = _file.Lang.ValueForKey("kTaskStatus_Complete");
          break;
        case MPPStatusTypeEnum.FUTURE_TASK:
          ret = _file.Lang.ValueForKey("kTaskStatus_FutureTask");
          break;
        case MPPStatusTypeEnum.LATE:
          ret = _file.Lang.ValueForKey("kTaskStatus_Late");
          break;
        case MPPStatusTypeEnum.ON_SCHEDULE:
          ret = _file.Lang.ValueForKey("kTaskStatus_OnSchedule");
          break;
        default:
          ret = "";
          break;
      }

      return ret;
    }
  }
}
