/*
 * Handles in-place edits and outline commands from an AJAX project grid and applies them to an
 * in-memory MPPFile and the ViewData that lists its tasks and resources. SubmitChanges picks the
 * task or resource path by row type, applies one field edit chosen by a numeric field code, and
 * returns a packet that echoes the edit with Accept, Error and Refresh flags. Indent, Outdent,
 * Link and Unlink first build the visible task list for the view, then change parents, outline
 * levels or links, recalculate summary dates and finish with CalculateCriticalPath. The Query*,
 * ParseDate and NumericControlUp/Down helpers do not touch the project; they tell the client which
 * editor to show for a field code and produce the next value for it. Every method keeps no state
 * of its own, so all shared state is the file and view the caller passes in.
 */
using System;
using HP=Velvario.ZENBETRO.Mpp;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;

namespace Velvario.Web
{
    /// <summary>
    /// Only static methods; each call works on the MPPFile, ViewData or session the caller passes
    /// in.
    /// </summary>
    public class GridControlMethods
    {
        /// <summary>
        /// Entry point for a single cell edit: the packet's RowType string ("task" or "resource")
        /// decides which handler applies the change and builds the reply.
        /// </summary>
        public static AJAXPackets.GridControlPacket SubmitChanges(AJAXPackets.GridControlPacket param, HP.MPPFile file, HP.ViewData CView)
        {
            AJAXPackets.GridControlPacket ret;
            if (param.RowType == "task")
            {
                ret = SubmitChangesToTask(param, file, CView);
            }
            else if (param.RowType == "resource")
            {
                ret = SubmitChangesToResource(param, file, CView);
            }
            else
            {
                // Any other row type is rejected by handing back the incoming packet itself with
                // Accept cleared, so its other fields reach the client unchanged.
                ret = param;
                ret.Accept = false;
            }
            return ret;
        } //SubmitChanges
        
        /// <summary>
        /// Applies one edited task field, named by param.FieldType, to the task with
        /// param.ItemUniqueID, creating that task first when the ID is negative. The reply echoes
        /// the routing fields from param and reports Accept, Error/ErrorMessage and whether the
        /// client must redraw the grid.
        /// </summary>
        private static AJAXPackets.GridControlPacket SubmitChangesToTask(AJAXPackets.GridControlPacket param, HP.MPPFile file, HP.ViewData CView)
        {
            AJAXPackets.GridControlPacket ret = new AJAXPackets.GridControlPacket();
            // Three states: null means no case decided, and the end of the method then refreshes
            // only when the task has links. True or false forces the answer.
            bool? RefreshView = null;



            //need to create a new task
            HP.Task task;
            // A negative ID marks a grid row that has no task yet, so a blank task is added to the
            // file before the field is set on it.
            if (param.ItemUniqueID < 0)
            {
                task = file.addInitTask();
                if (CView != null) //in case this is not being created in the context of a specific view, we need to catch the null reference.  we will create the new task anyways
                {
                    CView.AllTasks.Add(task); //the view has to know about it as well.
                }

                // The new UniqueID replaces the negative one in param, so the reply's ItemUniqueID
                // tells the client which task the row now belongs to.
                param.ItemUniqueID = task.UniqueID;
                // Set before the switch. A case that assigns RefreshView afterwards overrides it;
                // naming a new task, for example, ends with false.
                RefreshView = true;
            }
            else
            {
                // Existing rows are found by UniqueID, not by the displayed task ID.
                task = file.getTaskByUniqueID(param.ItemUniqueID);
            }

            // Each case catches its own exceptions, so a value the model rejects produces Accept =
            // false instead of an exception reaching the caller. An unknown field code falls to
            // default and is rejected.
            switch (param.FieldType)
            {
                case 14: //name
                    try
                    {
                        task.Name = param.NewValue;
                        RefreshView = false;//the name and wbs don't affect the display.
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 16: //wbs
                    try
                    {
                        task.WBS = param.NewValue;
                        RefreshView = false;//the name and wbs don't affect the display.
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 25: //Priority
                    try
                    {
                        // int.Parse accepts only an integer string: "500" is stored, while "high"
                        // or "5.5" throws and the edit is rejected.
                        task.Priority = int.Parse(param.NewValue);
                        RefreshView = false; //priority doesn't change what is displayed
                        ret.Accept = true;
                    }
                    catch (Exception) 
                    { 
                        ret.Accept = false;
                    }
                    break;
                case 94: //notes
                    try
                    {
                        task.Notes = param.NewValue;
                        RefreshView = false;
                        ret.Accept = true;
                    }
                    catch (Exception) 
                    {
                        ret.Accept = false;
                    }
                    break;
                case 396: //estimated
                    try
                    {
                        // bool.Parse takes "true" or "false" in any letter case; any other text
                        // throws and the edit is rejected.
                        task.Estimated.Bool = bool.Parse(param.NewValue);
                        RefreshView = false;
                        ret.Accept = true;
                    }
                    catch (Exception) 
                    {
                        ret.Accept = false;
                    }
                    break;
                case 32: //% complete
                    try
                    {
                        // The text is handed to MPPPercent together with the task's own file,
                        // which does the parsing; a parse failure rejects the edit.
                        task.PercentComplete = new HP.MPPPercent(task.ParentFile, param.NewValue);
                        RefreshView = false;
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 35: //Start date/time
                    try
                    {
                        // First the file's own MPPDate parser is tried. Only when it throws does
                        // the manual fallback below run.
                        HP.MPPDate newStart = null;
                        try
                        {
                            newStart = new HP.MPPDate(file, param.NewValue);
                        }
                        catch
                        {
                            newStart = null;
                        }

                        if (newStart == null)
                        {
                            List<string> formats = new List<string>();
                            formats.Add("d.MM.yyyy");
                            formats.Add("dd.MM.yyyy");
                            formats.Add("d.MM.yyyy HH:mm");
                            formats.Add("dd.MM.yyyy HH:mm");
                            formats.Add("M.dd.yyyy");
                            formats.Add("MM.dd.yyyy");
                            formats.Add("M.dd.yyyy HH:mm");
                            formats.Add("MM.dd.yyyy HH:mm");
                            // DateTime.MinValue serves as the "not parsed" marker, so an input
                            // that really means MinValue is also treated as invalid.
                            DateTime now = DateTime.MinValue;
                            try
                            {
                                // DateTime.Parse follows the server's current culture. It runs
                                // before the fixed formats, so whatever the culture accepts wins
                                // over them.
                                now = DateTime.Parse(param.NewValue);
                            }
                            catch (Exception _)
                            {
                                now = DateTime.MinValue;
                            }
                            
                            if( now == DateTime.MinValue )
                            {
                                // Day-first patterns come before month-first ones, so text that
                                // fits both, such as two numbers of twelve or less, is read as
                                // day.month.year. The first pattern that matches ends the loop.
                                foreach (string format in formats)
                                {
                                    if (DateTime.TryParseExact(param.NewValue, format, null, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal, out now))
                                    {
                                        break;
                                    }
                                    now = DateTime.MinValue;
                                }
                            }
                            // Throwing here lands in the outer catch, which returns Accept = false
                            // with the "not a valid date" message.
                            if (now == DateTime.MinValue)
                            {
                                throw new FormatException("Invalid date: " + param.NewValue);
                            }
                            // Only the calendar day is kept from the fallback parse. Any typed
                            // time, such as "HH:mm" 17:30, is replaced by the file's default start
                            // time.
                            now = new DateTime(now.Year, now.Month, now.Day, file.DateTimeSettings.DefaultStartTimeAsDate.Hour, file.DateTimeSettings.DefaultStartTimeAsDate.Minute, file.DateTimeSettings.DefaultStartTimeAsDate.Second);
                            newStart = new HP.MPPDate(file, now);
                        }

                        // ChangeStart gets the MPPDate, not a raw DateTime. The reply below reads
                        // the value back from that object once the file has applied it.
                        file.ChangeStart(task, newStart);

                        //we want to make sure we are getting the start and finish times that are really in our file and not the ones we set.
                        param.NewValue = newStart.ToString();
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        // Unlike most fields, date failures set Error, so the client is expected
                        // to show ErrorMessage rather than silently reject.
                        ret.Error = true;
                        ret.ErrorMessage = "This is not a valid date!";
                    }
                    break;
                case 36: //Finish Date
                    try
                    {
                        // Same parsing sequence as the start date; it differs only in taking the
                        // default end time and calling ChangeFinish.
                        HP.MPPDate newFinish = null;
                        try
                        {
                            newFinish = new HP.MPPDate(file, param.NewValue);
                        }
                        catch
                        {
                            newFinish = null;
                        }

                        if (newFinish == null)
                        {
                            List<string> formats = new List<string>();
                            formats.Add("d.MM.yyyy");
                            formats.Add("dd.MM.yyyy");
                            formats.Add("d.MM.yyyy HH:mm");
                            formats.Add("dd.MM.yyyy HH:mm");
                            formats.Add("M.dd.yyyy");
                            formats.Add("MM.dd.yyyy");
                            formats.Add("M.dd.yyyy HH:mm");
                            formats.Add("MM.dd.yyyy HH:mm");
                            DateTime now = DateTime.MinValue;
                            try
                            {
                                now = DateTime.Parse(param.NewValue);
                            }
                            catch (Exception _)
                            {
                                now = DateTime.MinValue;
                            }

                            if (now == DateTime.MinValue)
                            {
                                foreach (string format in formats)
                                {
                                    if (DateTime.TryParseExact(param.NewValue, format, null, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal, out now))
                                    {
                                        break;
                                    }
                                    now = DateTime.MinValue;
                                }
                            }
                            if (now == DateTime.MinValue)
                            {
                                throw new FormatException("Invalid date: " + param.NewValue);
                            }
                            // For a finish date, the time of day is forced to the file's default
                            // end time instead of the default start time.
                            now = new DateTime(now.Year, now.Month, now.Day, file.DateTimeSettings.DefaultEndTimeAsDate.Hour, file.DateTimeSettings.DefaultEndTimeAsDate.Minute, file.DateTimeSettings.DefaultEndTimeAsDate.Second);
                            newFinish = new HP.MPPDate(file, now);
                        }
                        file.ChangeFinish(task, newFinish);

                        //we want to make sure we are getting the start and finish times that are really in our file and not the ones we set.
                        param.NewValue = newFinish.ToString();
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "This is not a valid date!";
                    }
                    break;
                case 29: //Duration
                    try
                    {
                        // A summary task's duration cannot be edited here. The thrown exception
                        // leads to the "Invalid duration" reply.
                        if (task.Summary.Bool)
                        {
                            throw new Exception("Can't modify duration for summary task!");
                        }

                        double tempDouble;
                        // A bare number is read as days. "3" becomes "3 days" before MPXDuration
                        // parses it, and the changed param.NewValue is also what the reply echoes.
                        if (double.TryParse(param.NewValue, out tempDouble))
                        {
                            param.NewValue = param.NewValue + " days";
                        }

                        HP.MPXDuration newDuration = new HP.MPXDuration(file, param.NewValue);
                        // ChangeDuration receives the parsed duration and leaves RefreshView null,
                        // so the final refresh depends on whether the task has links.
                        file.ChangeDuration(task, newDuration);

                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "Invalid duration.\n\nThis is not a valid duration, or is outside teh range of this field.";
                    }
                    break;
                case 49: //resource names 
                    try
                    {
                        // Both lists come from splitting on commas and trimming. With old "R1, R2"
                        // and new "R2, R3", R1 is removed and R3 is added, while R2's assignment
                        // stays untouched.
                        List<string> origNames = new List<string>(Array.ConvertAll<string, string>(param.OldValue.Split(','), delegate(string s) { return s.Trim(); }));
                        List<string> newNames = new List<string>(Array.ConvertAll<string, string>(param.NewValue.Split(','), delegate(string s) { return s.Trim(); }));
                        List<string> removedNames = new List<string>();
                        List<string> addedNames = new List<string>();
                        // Both display lists are emptied before any change and are rebuilt from
                        // the surviving assignments at the end, so they always mirror
                        // ResourceAssignments.
                        task.ResourceNames.Clear();
                        task.ResourceInitials.Clear();

                        //calculate the list of names which need to be removed
                        foreach (string str in origNames)
                        {
                            string name = str.Trim();
                            if (!newNames.Contains(name))
                            {
                                removedNames.Add(name);
                            }
                        }

                        //calculate the list of names which need to be added
                        foreach (string str in newNames)
                        {
                            string name = str.Trim();
                            if (!origNames.Contains(name))
                            {
                                addedNames.Add(name);
                            }
                        }


                        //remove the removed ones
                        foreach (string name in removedNames)
                        {
                            HP.ResourceAssignment ra = null;
                            HP.Resource r = null;
                            // An assignment is removed only when both the resource and a matching
                            // assignment on this task exist. Names that match neither are skipped
                            // without error.
                            r = file.getResourceByName(name);
                            foreach (HP.ResourceAssignment tempra in task.ResourceAssignments)
                            {
                                if (tempra.ResourceName == name)
                                {
                                    ra = tempra;
                                    break;
                                }
                            }


                            if (r != null && ra != null)
                            {
                                // The assignment is removed from the task, the resource and the
                                // file-wide list together, so that no collection keeps a reference
                                // the others dropped.
                                task.ResourceAssignments.Remove(ra);
                                r.ResourceAssignments.Remove(ra);
                                file.AllResourceAssignments.Remove(ra);
                            }
                        }

                        //add the new ones
                        foreach( string name in addedNames )
                        {
                            HP.Resource res = null;
                            res = file.getResourceByName(name);
                            // A name that matches no resource in the file creates a new resource.
                            // Its initials are the name's first character.
                            if (res == null)
                            {
                                res = file.addInitResource();
                                res.Name = name;
                                res.Initials = res.Name.Substring(0, 1);
                            }

                            if (task == null)
                            {
                                task = file.addInitTask();
                            }

                            // A new assignment copies the task's current start and finish dates.
                            HP.ResourceAssignment newra = task.addResourceAssignment(res);
                            newra.Start = new HP.MPPDate(task.ParentFile, task.Start.Date);
                            newra.Finish = new HP.MPPDate(task.ParentFile, task.Finish.Date);
                        }

                        // Whenever at least one assignment exists, task work is reset to the
                        // task's Duration value times DefaultHoursInDay, and this total is then
                        // shared out below.
                        if (task.ResourceAssignments.Count > 0)
                        {
                            //need to calclate the total work here, because it was previously zero
                            task.Work = new HP.MPPWork(task.ParentFile, task.Duration.Duration * (decimal)task.ParentFile.DefaultSettings.DefaultHoursInDay);
                        }

                        foreach (HP.ResourceAssignment tempra in task.ResourceAssignments)
                        {
                            if (tempra.Resource != null) //this is a weird case, but we need to check for it so that things don't throw when we save the file
                            {
                                task.ResourceNames.Add(tempra.ResourceName, "");
                                task.ResourceInitials.Add(tempra.Resource.Initials, "");
                                // Work is divided evenly by the number of assignments. A task work
                                // value of 16 with two assignments gives each 8, and the divisor
                                // counts every assignment, including those skipped for a null
                                // Resource.
                                tempra.Work = new HP.MPPWork(task.ParentFile, task.Work.Work / task.ResourceAssignments.Count);
                                // setTPD runs after the assignment's Work is set, so it sees the
                                // new share.
                                tempra.setTPD();
                            }
                        }

                        RefreshView = false;
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 47: //predecessors
                    try
                    {
                        // Predecessor lists may be separated by spaces, commas or both. Splitting
                        // "2, 5" yields an empty entry between the separators, which the loops
                        // below skip or drop.
                        string[] OrigPredSting = param.OldValue.Split(new char[]{' ', ','});
                        string[] NewPredSting = param.NewValue.Split(new char[] { ' ', ',' });
                        List<int> OldPreds = new List<int>(OrigPredSting.Length);
                        List<int> NewPreds = new List<int>(NewPredSting.Length);

                        bool InvalidPred = false;
                        // Every non-empty entry in the new list must be an integer. One bad entry
                        // marks the whole edit invalid, but the loop keeps going.
                        foreach (string str in NewPredSting)
                        {
                            try
                            {
                                if (str == "" || str == " ")
                                {
                                    continue;
                                }
                                int newPred = int.Parse(str);
                                NewPreds.Add(newPred);
                            }
                            catch(Exception)
                            {
                                InvalidPred = true;
                            }
                        }

                        // The error text comes from the file's language dictionary. The throw then
                        // sends control to the catch, which rejects the edit.
                        if( InvalidPred )
                        {
                            ret.Error = true;
                            ret.ErrorMessage = file.Lang.HPVDictionary["kException_InvalidPredecessor"].ToString();
                            throw new Exception();
                        }

                        // Old entries that fail to parse, empty ones included, are dropped
                        // silently, because the old value came from the grid and is not checked.
                        foreach (string str in OrigPredSting)
                        {
                            try
                            {
                                int wbs = int.Parse(str);
                                OldPreds.Add(wbs);
                            }
                            catch
                            {
                            }
                        }

                        List<int> RemovedPreds = new List<int>();
                        List<int> AddedPreds = new List<int>();
                        // Both lists are compared in each direction. Old "2,5" and new "5 7"
                        // remove the link from task 2 and add a link from task 7, while 5 stays.
                        foreach (int i in OldPreds)
                        {
                            if (!NewPreds.Contains(i))
                            {
                                RemovedPreds.Add(i);
                            }
                        }

                        foreach (int i in NewPreds)
                        {
                            if (!OldPreds.Contains(i))
                            {
                                AddedPreds.Add(i);
                            }
                        }

                        foreach (int id in RemovedPreds)
                        {
                            // Predecessors are looked up by the task ID shown in the grid, not by
                            // UniqueID. An ID that matches no task is ignored when it is being
                            // removed.
                            HP.Task pred = file.getTaskByID(id);
                            if (pred != null)
                            {
                                file.RemoveLink(pred, task);
                            }
                        }

                        foreach (int id in AddedPreds)
                        {
                            HP.Task pred = file.getTaskByID(id);
                            if (pred == null)
                            {
                                // A positive ID with no task behind it makes a new blank task,
                                // which is added to the view and then linked as a predecessor.
                                if (id > 0)
                                {
                                    pred = file.addInitTask();
                                    CView.AllTasks.Add(pred);
                                }
                                else
                                {
                                    // A zero or negative ID only sets Error and a message. Other
                                    // links still go ahead and the edit still reports Accept =
                                    // true.
                                    ret.Error = true;
                                    ret.ErrorMessage = file.Lang.HPVDictionary["kException_InvalidPredecessor"].ToString();
                                }
                            }
                            if (pred != null)
                            {
                                file.LinkTasks(pred, task);
                            }
                        }

                        // Link changes can move dates on both ends, so the grid always redraws
                        // after a predecessor edit.
                        RefreshView = true;
                        ret.Accept = true;
                    }
                    catch (Exception e)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = e.Message;
                    }
                    break;
                case 48: //successors
                    try
                    {
                        // Mirrors the predecessor case with the link direction reversed. An
                        // unknown successor ID only sets Error and never creates a task.
                        string[] OrigNextString = param.OldValue.Split(new char[] { ' ', ',' });
                        string[] NewNextString = param.NewValue.Split(new char[] { ' ', ',' });
                        List<int> OldNexts = new List<int>(OrigNextString.Length);
                        List<int> NewNexts = new List<int>(NewNextString.Length);

                        bool InvalidSucc = false;
                        foreach (string str in NewNextString)
                        {
                            try
                            {
                                if (str == "" || str == " ")
                                {
                                    continue;
                                }
                                int newNext = int.Parse(str);
                                NewNexts.Add(newNext);
                            }
                            catch (Exception)
                            {
                                InvalidSucc = true;
                            }
                        }

                        if (InvalidSucc)
                        {
                            ret.Error = true;
                            ret.ErrorMessage = file.Lang.HPVDictionary["kException_InvalidSuccessor"].ToString();
                            throw new Exception();
                        }

                        foreach (string str in OrigNextString)
                        {
                            try
                            {
                                int next = int.Parse(str);
                                OldNexts.Add(next);
                            }
                            catch
                            {
                            }
                        }

                        List<int> RemovedSuccs = new List<int>();
                        List<int> AddedSuccs = new List<int>();
                        foreach (int i in OldNexts)
                        {
                            if (!NewNexts.Contains(i))
                            {
                                RemovedSuccs.Add(i);
                            }
                        }

                        foreach (int i in NewNexts)
                        {
                            if (!OldNexts.Contains(i))
                            {
                                AddedSuccs.Add(i);
                            }
                        }

                        foreach (int id in RemovedSuccs)
                        {
                            HP.Task succ = file.getTaskByID(id);
                            if (succ != null)
                            {
                                // Here this task is the predecessor end of each link removed or
                                // added.
                                file.RemoveLink(task, succ);
                            }
                        }

                        foreach (int id in AddedSuccs)
                        {
                            HP.Task succ = file.getTaskByID(id);
                            if (succ == null)
                            {
                                ret.Error = true;
                                ret.ErrorMessage = file.Lang.HPVDictionary["kException_InvalidSuccessor"].ToString();
                            }
                            else
                            {
                                file.LinkTasks(task, succ);
                            }
                        }

                        RefreshView = true;
                        ret.Accept = true;
                    }
                    catch (Exception e)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = e.Message;
                    }
                    break;
                default:
                    ret.Accept = false;
                    break;
            }
            // The routing fields are copied back from param after the switch, so they carry any
            // change made above, such as a new UniqueID or a date rewritten into file format.
            ret.NewValue = param.NewValue;
            ret.OldValue = param.OldValue;
            ret.ItemUniqueID = param.ItemUniqueID;
            ret.RowType = param.RowType;
            ret.FieldType = param.FieldType;
            ret.RowIndex = param.RowIndex;
            ret.ColIndex = param.ColIndex;
            // A RefreshView left null leads to a refresh only when the task has links, because an
            // edit to a linked task can move other rows.
            if (RefreshView != null)
            {
                //just in case we haven't fully refreshed the view earlier.
                ret.Refresh = (bool)RefreshView;
            }
            //the above value might be null, depending on the field edited, in this case, we check to see if th task has any successors or predecessors
            //and refresh only if that is the case.
            else if (task.Successors.Count > 0 || task.Predecessors.Count > 0)
            {
                ret.Refresh = true;
            }
            else
            {
                ret.Refresh = false;
            }

            return ret;
        }

        /// <summary>
        /// Applies one edited resource field in the same way as the task handler. It creates the
        /// resource when the ID is negative and asks for a refresh only in that case.
        /// </summary>
        private static AJAXPackets.GridControlPacket SubmitChangesToResource(AJAXPackets.GridControlPacket param, HP.MPPFile file, HP.ViewData CView)
        {
            AJAXPackets.GridControlPacket ret = new AJAXPackets.GridControlPacket();
            bool? RefreshView = null;


            //need to create a new resource
            HP.Resource res;
            // A negative ID creates a resource that the view's AllResources list also gets when a
            // view is given; the new UniqueID is written back into param.
            if (param.ItemUniqueID < 0)
            {
                res = file.addInitResource();
                if (CView != null) //in case this is not being created in the context of a specific view, we need to catch the null reference.  we will create the new resource anyways
                {
                    CView.AllResources.Add(res); //the view has to know about it as well.
                }

                param.ItemUniqueID = res.UniqueID;
                RefreshView = true;
            }
            else
            {
                res = file.getResourceByUniqueID(param.ItemUniqueID);
            }

            switch (param.FieldType)
            {
                // Setting the name also resets the initials to its first character. An empty name
                // makes Substring throw, which rejects the edit.
                case 1: //name
                    try
                    {
                        res.Name = param.NewValue;
                        res.Initials = res.Name.Substring(0, 1);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 300: //type
                    try
                    {
                        // Enum.Parse is given ignoreCase = true, so "work" and "WORK" give the
                        // same resource type; text that names no member is rejected with the
                        // "select from the list" message.
                        HP.MPPResourceTypeEnum ri = (HP.MPPResourceTypeEnum)Enum.Parse(typeof(HP.MPPResourceTypeEnum), param.NewValue, true);
                        res.Type = new HP.MPPResourceType(file, ri);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "The resource type you entered is not valid.\n\nPlease select one from the list.";
                    }
                    break;
                case 2: //initials
                    // Initials, group and code are plain strings assigned without a try block and
                    // always accepted.
                    res.Initials = param.NewValue;
                    ret.Accept = true;
                    break;
                case 3: //group
                    res.Group = param.NewValue;
                    ret.Accept = true;
                    break;
                case 4: //max_units
                    try
                    {
                        // Units text is parsed by MPPPercent for this file. A failure sets both
                        // Error and the units message.
                        res.MaxUnits = new HP.MPPPercent(file, param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "This is not a valid Units value.";
                    }
                    break;
                case 6: //std_rate
                    try
                    {
                        // Standard and overtime rates go through MPPRate and fail the same way,
                        // each reporting the "not a valid rate" message.
                        res.StandardRate = new HP.MPPRate(file, param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "This is not a valid rate value!";
                    }
                    break;
                case 7: //Ovt. Rate
                    try
                    {
                        res.OvertimeRate = new HP.MPPRate(file, param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "This is not a valid rate value!";
                    }
                    break;
                case 299: //Material Label
                    try
                    {
                        res.MaterialLabel = param.NewValue;
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 18: //Cost
                    try
                    {
                        res.Cost = new HP.MPPCost(file, param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "This is not a valid cost value!";
                    }
                    break;
                case 699: //booking type
                    try
                    {
                        // This Enum.Parse call has no ignoreCase argument, so the booking type
                        // must match the enum member's case exactly.
                        res.BookingType.BookingType = (HP.MPPBookingTypeEnum)Enum.Parse(typeof(HP.MPPBookingTypeEnum), param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 10: //code
                    res.Code = param.NewValue;
                    ret.Accept = true;
                    break;
                case 19: //accrue at
                    try
                    {
                        // Parsing of the accrual text is left to MPPAccrueAt. The error text
                        // suggests End, Start or Prorated as accepted values.
                        res.AccrueAt = new HP.MPPAccrueAt(file, param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                        ret.Error = true;
                        ret.ErrorMessage = "There is a problem with the entry.\n\nThe accrual chioce is not valid.Try End,Start or Prorated.";
                    }
                    break;
                case 686: //Flag1(flag1=='Generic')
                    try
                    {
                        // The Generic and Inactive flags use bool.Parse, so only "true" or "false"
                        // in any letter case is accepted.
                        res.Generic.Bool = bool.Parse(param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 696: //Flag7(flag7=='Inactive')
                    try
                    {
                        res.Inactive.Bool = bool.Parse(param.NewValue);
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 35: //E-Mail Address
                    try
                    {
                        res.EmailAddress = param.NewValue;
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 311: //Windows User Account
                    try
                    {
                        res.WindowsUserAccount = param.NewValue;
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                case 28: //notes
                    try
                    {
                        res.Notes = param.NewValue;
                        ret.Accept = true;
                    }
                    catch (Exception)
                    {
                        ret.Accept = false;
                    }
                    break;
                default:
                    ret.Accept = false;
                    break;
            }

            // Resource edits never depend on links, so only creating a new row makes the grid
            // redraw.
            if (RefreshView != null)
            {
                //just in case we haven't fully refreshed the view earlier.
                ret.Refresh = (bool)RefreshView;
            }
            else
            {
                ret.Refresh = false;
            }

            // The reply echoes the routing fields from param, including the UniqueID written there
            // for a new resource.
            ret.NewValue = param.NewValue;
            ret.OldValue = param.OldValue;
            ret.ItemUniqueID = param.ItemUniqueID;
            ret.ColIndex = param.ColIndex;
            ret.RowIndex = param.RowIndex;
            ret.FieldType = param.FieldType;
            ret.RowType = param.RowType;


            return ret;
        }

        /// <summary>
        /// Returns the tasks of the view in list order, leaving out every task that lies under a
        /// collapsed ancestor. Indent, Outdent, Link and Unlink work on this list.
        /// </summary>
        public static List<HP.Task> getVisibleTasksForView(HP.ViewData CView)
        {
            List<HP.Task> VisibleTasks = new List<HP.Task>();

            //calculate the items that are not visible
            List<int> NotVisibleItemLevels = new List<int>();
            // NotVisibleItemLevels holds the outline levels of collapsed visible tasks whose
            // subtrees are still open. With levels 1 (collapsed), 2, 3, 1, the first task is shown
            // and pushes 1, the next two are hidden, and the last level-1 task pops it and is
            // shown.
            foreach (HP.Task task in CView.AllTasks)
            {
                // A task at the same or a shallower level than a stored collapsed task has left
                // that subtree, so the entry is removed; the index is stepped back to stay on the
                // shifted element.
                for (int i = 0; i < NotVisibleItemLevels.Count; i++)
                {
                    if (task.OutlineLevel <= NotVisibleItemLevels[i])
                    {
                        NotVisibleItemLevels.RemoveAt(i);
                        i--;
                    }
                }
                bool visible = NotVisibleItemLevels.Count == 0;
                if (visible)
                {
                    VisibleTasks.Add(task);
                }

                // Only a visible collapsed task starts a hidden range; a collapsed task already
                // hidden adds nothing, because its parent's entry covers it.
                if (task.Collapsed)
                {
                    if (visible)
                    {
                        NotVisibleItemLevels.Add(task.OutlineLevel);
                    }
                    continue;
                }
            }
            return VisibleTasks;
        } //end getVisibleTasksForView

        /// <summary>
        /// Does the grunt work of calculating which tasks are visible, and then strips out the unviable ones based on the pagination settings
        /// </summary>
        /// <param name="view">The view we are calclulating this for, since the Project is shared between a ton of views, it's the only way to select exactly which tasks are viz between views</param>
        /// <param name="NumberOfPages">This will be the calcuated number of pages (variable)</param>
        /// <param name="PageIndex">Which page we are on (always assumed 0 based). If this is greater than the computed number of pages, we rollover to 0</param>
        /// <param name="PaginationSize">The amount of tasks per page, taken from the session pagination settings</param>
        /// <param name="VisibleTasks">A list of all the tasks that are visible, freeform.  Will need to be manipulated if we want only a page of it</param>
        /// <param name="ShowAllTasks">Overrides the pagination settings and shows all tasks</param>
        /// <returns></returns>
        public static HP.Task[] getVisibleTasksForView(HttpSessionState Session, HP.ViewData view, ref int PageIndex, ref int PaginationSize, out int NumberOfPages, out ArrayList VisibleTasks, bool ShowAllTasks)
        {
            // Paginated form of the visibility walk. It builds the full visible list in
            // VisibleTasks, picks a page size from the session, corrects PageIndex and
            // PaginationSize through the ref parameters, and returns just the tasks on the chosen
            // page.
            VisibleTasks = new ArrayList();
            HP.Task[] ret = null;

            ArrayList NotVisibleItemLevels = new ArrayList();
            // Same collapsed-subtree walk as the List-based overload, kept in an ArrayList.
            foreach (HP.Task t in view.AllTasks)
            {
                for (int i = 0; i < NotVisibleItemLevels.Count; i++)
                {
                    if (t.OutlineLevel <= (int)NotVisibleItemLevels[i])
                    {
                        NotVisibleItemLevels.RemoveAt(i);
                        i--;
                    }
                }
                bool visible = NotVisibleItemLevels.Count == 0;
                if (visible)
                {
                    VisibleTasks.Add(t);
                }

                if (t.Collapsed)
                {
                    if (visible)
                    {
                        NotVisibleItemLevels.Add(t.OutlineLevel);
                    }
                    continue;
                }
            }

            //compute which tasks we should show, and how many "pages" we need
            int NewPaginationSize = 0;

            // Pagination is used only when ShowAllTasks is false and the session's
            // Pagination_Enabled flag is true; both session keys are unboxed directly.
            if (ShowAllTasks == false && (bool)Session["Pagination_Enabled"])
            {
                // The configured size grows one step at a time until there are at most 20 pages.
                // With 45 visible tasks and size 2, ceil(45/2) = 23, so the size becomes 3, giving
                // 15.
                NewPaginationSize = (int)Session["Pagination_TasksPageSize"];

                //we don't allow more than 20 pages
                while (Math.Ceiling((double)VisibleTasks.Count / NewPaginationSize) > 20)
                    NewPaginationSize++;
            }
            else // show all tasks
            {
                // With pagination off, a page size of 10000 puts every task of a plan up to that
                // size on one page.
                NewPaginationSize = 10000;
            }

            //set this out value to send back to JS
            int PageCount = 0;

            //page setup
            if (PaginationSize != NewPaginationSize)
            {
                // A size that differs from the caller's resets the caller's page to the first one.
                PaginationSize = NewPaginationSize;
                PageIndex = 0; 
                //if the configured task page size changes, go back to the first page automatically. otherwise increasing page size results in empty page on PageIndex of the larger size.
            }
            // Integer division plus one page whenever any task exists. For 47 tasks at size 5 this
            // gives 9 + 1 = 10 pages; zero tasks give zero pages.
            PageCount = (VisibleTasks.Count / PaginationSize) + ((VisibleTasks.Count == 0) ? 0 : 1);//the last (+ ((TaskCount == 0) ? 0 : 1)) is there to add a page if there are not enough tasks
            NumberOfPages = PageCount;

            // A page index past the last page, as after tasks are deleted, goes back to the first
            // page.
            if (PageIndex >= PageCount)
            {
                //the page no longer exists (e.g. tasks were deleted), go back to the first page
                PageIndex = PageIndex = 0;
            }

            //now, we need to return however many tasks we are suppossed to be showing
            if (VisibleTasks.Count > 0)
            {
                // For 47 tasks at size 5 and page 2, StartIndex is 10 and EndIndex is min(14, 46)
                // = 14, so five tasks come back. Page 9 gives 45 to min(49, 46) = 46, so two.
                int StartIndex = PageIndex * PaginationSize;
                int EndIndex = Math.Min(((PageIndex + 1) * PaginationSize) - 1, VisibleTasks.Count - 1); //we need to adjust the (PageIndex + 1)*paginationsize for the 0-base indexing of the items
                ret = new HP.Task[EndIndex - StartIndex + 1];
                // ArrayList.CopyTo copies the page's slice straight into the typed Task array.
                VisibleTasks.CopyTo(StartIndex, ret, 0, ret.Length);
            }
            else
            {
                ret = new HP.Task[0];
            }

            return ret;
        } // end getVisibleTasksForView

        /// <summary>
        /// Moves each selected visible task one outline level deeper under the nearest earlier
        /// sibling at its level. It then recalculates the summaries it touched and the critical
        /// path; any exception makes it return false.
        /// </summary>
        public static bool Indent(List<int> UniqueIds, HP.MPPFile mFile, HP.ViewData CView)
        {
            bool ret = false;
            try
            {
                HP.Task newNextSibling = null;
                // Only visible tasks are scanned, so a task hidden in a collapsed branch cannot be
                // indented or chosen as the new parent.
                List<HP.Task> VisibleTasks = getVisibleTasksForView(CView);
                List<HP.Task> tasksToUpdate = new List<HP.Task>();
                //for each task we need to indent, check back to see if there is a task whos outline level is the same
                for (int i = 0; i < VisibleTasks.Count; i++)
                {
                    HP.Task curTask = VisibleTasks[i];
                    // Selected tasks are handled in grid order on the same task objects, so
                    // earlier moves affect later ones. With A, B, C all at level 1 and B and C
                    // selected, B goes under A to level 2, and C then skips B and also lands under
                    // A.
                    if (UniqueIds.Contains(curTask.UniqueID))
                    {
                        newNextSibling = null;
                        // The scan goes backwards and stops at the first shallower task, which is
                        // the current parent, or at the first task at the same level, which
                        // becomes the new parent.
                        for (int j = i - 1; j >= 0; j--)
                        {
                            HP.Task prevTask = VisibleTasks[j];
                            if (prevTask.OutlineLevel < curTask.OutlineLevel)
                            {
                                break;
                            }
                            if (curTask.OutlineLevel == prevTask.OutlineLevel)
                            {
                                newNextSibling = prevTask;
                                break;
                            }
                        }
                        if (newNextSibling != null)
                        {
                            //this task needs to be indented to be a child of newNextSibling.  We just need to set its outline level to curTask.OutlineLevel + 1
                            //later we do some stuff to ensure that this is really a child of that task, but it's all taken care of in the ui.
                            HP.Task newNextSiblingF = newNextSibling;
                            HP.Task curTaskF = curTask;
                            // When the found task is already the parent, this block is skipped and
                            // the else branch below runs.
                            if (newNextSiblingF != curTaskF.ParentTask) //if the parent of the two are the same, we don't do anything
                            {
                                curTaskF.OutlineLevel = curTaskF.OutlineLevel + 1;

                                // The old parent loses this child and is queued so that its dates
                                // are recalculated.
                                if (curTaskF.ParentTask != null)
                                {
                                    curTaskF.ParentTask.ChildTasks.Remove(curTaskF);
                                    tasksToUpdate.Add(curTaskF.ParentTask);
                                }

                                // The task is attached only when the new level sits exactly one
                                // below the sibling. The sibling becomes a summary task and is
                                // queued for recalculation.
                                if( (newNextSiblingF.OutlineLevel + 1) == curTaskF.OutlineLevel )
                                {
                                    curTaskF.ParentTask = newNextSiblingF;
                                    newNextSiblingF.addChildTask(curTaskF);
                                    newNextSiblingF.Summary.Bool = true;
                                    if (!tasksToUpdate.Contains(newNextSiblingF))
                                    {
                                        tasksToUpdate.Add(newNextSiblingF);
                                    }

                                    //in our case, if we have non-zero pred/succ, we are adding a link, which we don't want to do
                                    HP.MPPRelation reta = curTaskF.Predecessors.RelationForTask(newNextSiblingF);
                                    // A link between a parent and its own child is dropped in both
                                    // directions, each on both ends, because the relation is kept
                                    // in the Predecessors of one task and the Successors of the
                                    // other.
                                    HP.MPPRelation retb = null;
                                    if (reta != null)
                                    {
                                        curTaskF.Predecessors.remove(reta);
                                        retb = newNextSiblingF.Successors.RelationForTask(curTaskF);
                                        newNextSiblingF.Successors.remove(retb);
                                    }
                                    retb = curTaskF.Successors.RelationForTask(newNextSiblingF);
                                    if (retb != null)
                                    {
                                        curTaskF.Successors.remove(retb);
                                        reta = newNextSiblingF.Predecessors.RelationForTask(curTaskF);
                                        newNextSiblingF.Predecessors.remove(reta);
                                    }
                                }
                            }
                            else if (curTaskF.OutlineLevel == newNextSiblingF.OutlineLevel)
                            {
                                // Reached only when the found task is already the parent and has
                                // the same level, in which case just the level is raised.
                                curTaskF.OutlineLevel = curTaskF.OutlineLevel + 1;
                            }
                            newNextSibling = null;
                        }
                    }
                }

                //fix start/finish
                tasksToUpdate.Reverse(); //we need to update the summary tasks from the bottom up.
                // Every queued summary gets new start and finish dates from its children before
                // the critical path runs over the whole file.
                foreach (HP.Task t in tasksToUpdate)
                {
                    mFile.CalculateNewStartFinishForSummary(t);
                }

                mFile.CalculateCriticalPath();
                ret = true;
            }
            catch (Exception)
            {
                // Any exception yields false, while changes made before it stay in the file.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Moves each selected visible task one outline level up: it becomes a child of the nearest
        /// earlier task two levels above it, or a root task when no such task exists. Summaries are
        /// recalculated or cleared afterwards.
        /// </summary>
        public static bool Outdent(List<int> UniqueIds, HP.MPPFile mFile, HP.ViewData CView)
        {
            bool ret = false;
            try
            {
                HP.Task newNextSibling = null;
                List<HP.Task> VisibleTasks = getVisibleTasksForView(CView);
                List<HP.Task> tasksToUpdate = new List<HP.Task>();
                for (int i = 0; i < VisibleTasks.Count; i++)
                {
                    HP.Task curTask = VisibleTasks[i];
                    if (UniqueIds.Contains(curTask.UniqueID))
                    {
                        // Tasks already at level 1 are skipped, since there is no level above
                        // them.
                        if (curTask.OutlineLevel > 1) //if the outline level is 1, this is already a root task and we can't do anything for it\children
                        {
                            newNextSibling = null;
                            // A level-3 task Z under Y, under level-1 X, looks back for level 1,
                            // finds X and moves under X at level 2. X and Y are then queued.
                            for (int j = i - 1; j >= 0; j--)
                            {
                                HP.Task prevTask = VisibleTasks[j];
                                if (curTask.OutlineLevel - 2 == prevTask.OutlineLevel)
                                {
                                    newNextSibling = prevTask;
                                    break;
                                }
                            }
                            //this task needs to be outdented to be a child of newNextSibling.  We just need to set its outline level to curTask.OutlineLevel - 1
                            //later we do some stuff to ensure that this is really a child of that task, but it's all taken care of in the ui.
                            HP.Task newNextSiblingF = newNextSibling;
                            HP.Task curTaskF = curTask;

                            // When no earlier visible task has the grandparent level, the task
                            // leaves its parent and has no parent at all.
                            if (newNextSibling == null)
                            {
                                //this is the case where this task is becoming a root task in which nothing exists to the left of it
                                curTaskF.ParentTask.ChildTasks.Remove(curTaskF);
                                tasksToUpdate.Add(curTaskF.ParentTask);
                                curTaskF.ParentTask = null;
                            }
                            else
                            {
                                // When the found task is already the parent, only the level
                                // changes.
                                if (newNextSiblingF != curTaskF.ParentTask)
                                {
                                    curTaskF.ParentTask.ChildTasks.Remove(curTaskF);
                                    tasksToUpdate.Add(curTaskF.ParentTask);
                                    curTaskF.ParentTask = newNextSiblingF;
                                    newNextSiblingF.addChildTask(curTaskF);
                                    tasksToUpdate.Add(newNextSiblingF);
                                }
                            }
                            // The level drops by one in every case that got past the level-1
                            // check.
                            curTaskF.OutlineLevel = curTaskF.OutlineLevel - 1;
                        }
                    }
                }

                //fix start/finish
                foreach (HP.Task t in tasksToUpdate)
                {
                    // A queued task that kept children gets its dates recalculated; one left
                    // without children is no longer a summary task.
                    if (t.ChildTasks.Count > 0)
                    {
                        mFile.CalculateNewStartFinishForSummary(t);
                    }
                    else
                    {
                        t.Summary.Bool = false; //if this was a summary task, it should be set to not be a summary task
                    }
                }

                // Link changes are unchanged here, but moved summaries change dates, so the
                // critical path is recalculated.
                mFile.CalculateCriticalPath();
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Collects the selected tasks in visible grid order and links them when there are at least
        /// two; what the links look like is up to MPPFile.LinkTasks.
        /// </summary>
        public static AJAXPackets.LinkTasksPacket Link(List<int> UniqueIds, HP.MPPFile mFile, HP.ViewData CView)
        {
            AJAXPackets.LinkTasksPacket ret = new AJAXPackets.LinkTasksPacket();
            ret.Accept = false;
            try
            {
                List<HP.Task> visibleTasks = getVisibleTasksForView(CView);
                ArrayList tasks = new ArrayList();
                for (int i = 0; i < visibleTasks.Count; i++)
                {
                    HP.Task task = visibleTasks[i];
                    if (UniqueIds.Contains(task.UniqueID))
                    {
                        tasks.Add(task);
                    }
                }
                // Fewer than two selected visible tasks leaves links alone, and the call still
                // reports success after the critical path is recalculated.
                if (tasks.Count >= 2)
                {
                    mFile.LinkTasks(tasks);
                }
                mFile.CalculateCriticalPath();
                ret.Accept = true;
            }
            catch (Exception e)
            {
                ret.Accept = false;
                ret.Error = true;
                ret.ErrorMessage = e.Message;
            }
            return ret;
        }

        /// <summary>
        /// Same collection as Link but passes the tasks to UnlinkTasks; the "at least two tasks"
        /// rule and the error reporting are the same.
        /// </summary>
        public static AJAXPackets.LinkTasksPacket Unlink(List<int> UniqueIds, HP.MPPFile mFile, HP.ViewData CView)
        {
            AJAXPackets.LinkTasksPacket ret = new AJAXPackets.LinkTasksPacket();
            ret.Accept = false;
            try
            {
                List<HP.Task> visibleTasks = getVisibleTasksForView(CView);
                ArrayList tasks = new ArrayList();
                for (int i = 0; i < visibleTasks.Count; i++)
                {
                    HP.Task task = visibleTasks[i];
                    if (UniqueIds.Contains(task.UniqueID))
                    {
                        tasks.Add(task);
                    }
                }
                if (tasks.Count >= 2)
                {
                    mFile.UnlinkTasks(tasks);
                }
                mFile.CalculateCriticalPath();
                ret.Accept = true;
            }
            catch (Exception e)
            {
                ret.Accept = false;
                ret.Error = true;
                ret.ErrorMessage = e.Message;
            }
            return ret;
        }

        /// <summary>
        /// Tells the client whether a field code gets a calendar picker and gives the selected
        /// value normalized to MM/dd/yyyy. The project is never changed.
        /// </summary>
        public static AJAXPackets.CalendarControlPacket QueryCalendar(int FieldType, string SelectedValue, HP.MPPFile mFile)
        {
            bool ret = false;
            string newVal = "";

            AJAXPackets.CalendarControlPacket Packet = new AJAXPackets.CalendarControlPacket();

            try
            {
                // The value is parsed through MPPDate for this file. Unparsable text leaves the
                // new value empty while Accept still depends only on the field code.
                newVal = new HP.MPPDate(mFile, SelectedValue).Date.ToString("MM/dd/yyyy");
            }
            catch (Exception)
            {
                newVal = "";
            }

            // Only the date field codes listed here get a calendar picker; any other code returns
            // Accept = false.
            switch (FieldType)
            {
                case 35: //start date
                case 36: //finish date
                case 37: //early start
                case 38: //early finish
                case 41: //late start
                case 42: //late finish
                case 43: //actual start
                case 44: //actual finish
                case 259: //baseline start
                case 260: //baseline finish
                case 262: //baseline1 start
                case 265: //baseline2 start
                case 270: //baseline3 start
                case 271: //baseline3 finish
                    ret = true;
                    break;
                default:
                    ret = false;
                    break;
            }

            Packet.Accept = ret;
            Packet.NewValue = newVal;

            return Packet;
        }

        /// <summary>
        /// Codes 0, 29 and 4 get a numeric up/down control; any other code returns Accept = false.
        /// </summary>
        public static AJAXPackets.NumericControlPacket QueryNumericControl(int FieldType, HP.MPPFile mFile)
        {
            AJAXPackets.NumericControlPacket ret = new AJAXPackets.NumericControlPacket();
            ret.Accept = false;
            switch (FieldType)
            {
                case 0:
                case 29: //duration
                case 4: //max_units
                    ret.Accept = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Builds the item list for a combo box as one string whose items are separated by "%,%".
        /// Field codes without a list return Accept = false.
        /// </summary>
        public static AJAXPackets.ComboControlPacket QueryComboBox(int FieldType, HP.MPPFile mFile)
        {
            AJAXPackets.ComboControlPacket ret = new AJAXPackets.ComboControlPacket();
            ret.Accept = false;
            switch (FieldType)
            {
                case 49: //resource names
                    System.Text.StringBuilder str = new System.Text.StringBuilder();
                    foreach (HP.Resource r in mFile.AllResources)
                    {
                        str.Append(r.Name + "%,%");
                    }
                    if( mFile.AllResources.Count > 0 )
                    {
                        // Every name is followed by the separator, so the last three characters
                        // are dropped: resources R1 and R2 give "R1%,%R2". An empty list skips
                        // this and returns an empty string.
                        str.Replace("%,%", "", str.Length - 3, 3);
                    }
                    ret.InnerHTML = str.ToString();
                    ret.Accept = true;
                    break;
                case 300: //resource types
                    System.Text.StringBuilder _RtypeStr = new System.Text.StringBuilder();
                    // The two resource types and the three accrual choices come from the ToString
                    // of each model object, so their display text comes from MPPResourceType and
                    // MPPAccrueAt.
                    _RtypeStr.Append(new HP.MPPResourceType(mFile, HP.MPPResourceTypeEnum.WORK) + "%,%");
                    _RtypeStr.Append(new HP.MPPResourceType(mFile, HP.MPPResourceTypeEnum.MATERIAL));
                    ret.InnerHTML = _RtypeStr.ToString();
                    ret.Accept = true;
                    break;
                case 19: //accrue at
                    System.Text.StringBuilder _strB = new System.Text.StringBuilder();
                    _strB.Append(new HP.MPPAccrueAt (mFile, HP.MPPAccrueAtEnum.PRORATED) + "%,%");
                    _strB.Append(new HP.MPPAccrueAt(mFile, HP.MPPAccrueAtEnum.END) + "%,%");
                    _strB.Append(new HP.MPPAccrueAt(mFile, HP.MPPAccrueAtEnum.START));
                    ret.InnerHTML = _strB.ToString();
                    ret.Accept = true;
                    break;
                case 5: // base_calendar
                    System.Text.StringBuilder _strBC = new System.Text.StringBuilder();
                    // Base calendar names are joined the same way as resource names, and the
                    // trailing separator is trimmed when any calendar exists.
                    foreach (HP.MPXCalendar calendar in mFile.BaseCalendars)
                    {
                        _strBC.Append(calendar.Name + "%,%");
                    }
                    if (mFile.BaseCalendars.Count > 0)
                    {
                        _strBC.Replace("%,%", "", _strBC.Length - 3, 3);
                    }
                    ret.InnerHTML = _strBC.ToString();
                    ret.Accept = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Combines the day typed by the user with the time of day of the old value and returns it
        /// formatted in the file's default view date format.
        /// </summary>
        public static AJAXPackets.DatePacket ParseDate( AJAXPackets.DatePacket Packet, HP.MPPFile mFile )
        {
            AJAXPackets.DatePacket ret = new AJAXPackets.DatePacket();
            try
            {
                HP.MPPDate oldDate;
                // A single space stands for an empty cell, so the file's default start time
                // supplies the time of day.
                if (Packet.OldValue == " ")
                {
                    oldDate = new HP.MPPDate(mFile, mFile.DateTimeSettings.DefaultStartTimeAsDate);
                }
                else
                {
                    oldDate = new HP.MPPDate(mFile, Packet.OldValue);
                }
                
                // The new value goes through DateTime.Parse in the current culture, and any
                // failure here or in MPPDate rejects the packet.
                System.DateTime tempDT = System.DateTime.Parse(Packet.NewValue);

                // Only the year, month and day come from the typed value; hour, minute and second
                // are kept from the old date.
                System.DateTime newDT = new System.DateTime(tempDT.Year, tempDT.Month, tempDT.Day, oldDate.Date.Hour, oldDate.Date.Minute, oldDate.Date.Second);

                HP.MPPDate newDate = new HP.MPPDate(mFile, newDT);

                ret.NewValue = newDate.ToString(mFile.OptionsViewDate.Default);
                ret.Accept = true;
            }
            catch (Exception)
            {
                ret.Accept = false;
            }
            return ret;
        }

        /// <summary>
        /// Produces the next value for a numeric control. Max units rise by 50 percent points and
        /// durations by one unit; the file is not changed.
        /// </summary>
        public static AJAXPackets.NumericControlPacket NumericControlUp(string value, int FieldType, HP.MPPFile mFile)
        {
            AJAXPackets.NumericControlPacket ret = new AJAXPackets.NumericControlPacket();
            switch (FieldType)
            {
                case 4: //max_units
                    // An empty cell, a single space, starts at "100%".
                    if (value == " ")
                    {
                        ret.NewValue = "100%";
                        ret.Accept = true;
                        break;
                    }

                    double _val;
                    // A plain number is treated as a percentage: "75" gives "125%".
                    if (double.TryParse(value, out _val))
                    {
                        _val = _val + 50;
                        ret.NewValue = _val + "%";
                        ret.Accept = true;
                        break;
                    }

                    // Text that is not a plain number, such as a formatted percentage, goes
                    // through MPPPercent, and its own ToString formats the result.
                    HP.MPPPercent percVal = new HP.MPPPercent(mFile, value);
                    percVal.Percent = percVal.Percent + 50;

                    ret.NewValue = percVal.ToString();
                    ret.Accept = true;
                    break;
                case 29: //duration
                    try
                    {
                        // An empty duration cell starts at "1 day".
                        if (value == " ")
                        {
                            ret.NewValue = "1 day";
                            ret.Accept = true;
                            break;
                        }

                        double _uval;
                        // A plain number is read as days: "2" gives "3 days".
                        if( double.TryParse(value, out _uval))
                        {
                            _uval++;
                            ret.NewValue = _uval + " days";
                            ret.Accept = true;
                            break;
                        }

                        // Other text is parsed as an MPXDuration, its Duration grows by 1, and
                        // MPXDuration's own ToString formats the result.
                        HP.MPXDuration mpxDurationValue = new HP.MPXDuration(mFile, value);
                        mpxDurationValue.Duration = mpxDurationValue.Duration + 1;

                        ret.NewValue = mpxDurationValue.ToString();
                        ret.Accept = true;
                    }
                    catch
                    {
                        ret.Accept = false;
                    }
                    break;
                default:
                    ret.Accept = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Steps a numeric control down, the mirror of NumericControlUp, with results clamped at
        /// zero. Accept starts false, so any path that makes no value leaves the packet rejected.
        /// </summary>
        public static AJAXPackets.NumericControlPacket NumericControlDown(string value, int FieldType, HP.MPPFile mFile)
        {
            AJAXPackets.NumericControlPacket ret = new AJAXPackets.NumericControlPacket();
            ret.Accept = false;
            switch (FieldType)
            {
                case 4: //max_units
                    if (value == " ")
                    {
                        ret.NewValue = "100%";
                        ret.Accept = true;
                        break;
                    }

                    double _val;
                    // A plain number drops by 50 and is held at zero: "30" gives "0%".
                    if (double.TryParse(value, out _val))
                    {
                        _val = _val - 50;
                        if (_val < 0)
                        {
                            _val = 0;
                        }
                        ret.NewValue = _val + "%";
                        ret.Accept = true;
                        break;
                    }


                    // A formatted percentage is parsed, lowered by 50 and clamped the same way.
                    HP.MPPPercent perVal = new HP.MPPPercent(mFile, value);
                    perVal.Percent = perVal.Percent - 50;

                    if (perVal.Percent < 0)
                    {
                        perVal.Percent = 0;
                    }

                    ret.NewValue = perVal.ToString();
                    ret.Accept = true;
                    break;
                case 29: //duration
                    try
                    {
                        if (value == " ")
                        {
                            ret.NewValue = "1 day";
                            ret.Accept = true;
                            break;
                        }

                        double _uval;
                        if (double.TryParse(value, out _uval))
                        {
                            // Only a positive number is lowered. "0" leaves Accept false with no
                            // new value, while "0.5" drops to -0.5, is clamped and gives "0 days".
                            if (_uval > 0)
                            {
                                _uval--;
                                if (_uval < 0)
                                {
                                    _uval = 0;
                                }
                                ret.NewValue = _uval + " days";
                                ret.Accept = true;
                            }
                            break;
                        }

                        HP.MPXDuration mpxDurationValue = new HP.MPXDuration(mFile, value);

                        // The same positive-only rule holds for a parsed MPXDuration, which is
                        // lowered by 1 and clamped at zero.
                        if (mpxDurationValue.Duration > 0)
                        {
                            mpxDurationValue.Duration = mpxDurationValue.Duration - 1;

                            if (mpxDurationValue.Duration < 0)
                            {
                                mpxDurationValue.Duration = 0;
                            }

                            ret.NewValue = mpxDurationValue.ToString();
                            ret.Accept = true;
                        }
                    }
                    catch
                    {
                        ret.Accept = false;
                    }
                    break;
                default:
                    ret.Accept = false;
                    break;
            }

            return ret;
        }
    }
}
