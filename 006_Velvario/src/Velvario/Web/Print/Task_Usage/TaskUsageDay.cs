/*
 * TaskUsageDay holds one day cell of a task-usage row: the work in hours, its display text, a
 * position and size, and a string key. Setting work formats the text. Setting xPixel and calling
 * UpdateParent write into the parent TaskUsageInfo's Days dictionary, and when the parent has no
 * cell with the same key they create one at the parent's YOffset. Both then continue up the Parent
 * chain, so ancestor rows get matching cells.
 */
using System;

namespace Velvario.HPV_Solo.Screens.Task_Usage
{
    public class TaskUsageDay
    {
        private string Name = "TaskUsageDay";

        private string _key;
        private double _work;
        private string _text;
        private System.Drawing.Point _location;
        private System.Drawing.Size _size;
        private int _xPixel;

        private TaskUsageInfo parent;
        private TaskUsageInfo owner;

        /// <summary>
        /// Values are set through the properties, so work = 0 also sets text to "".
        /// </summary>
        public TaskUsageDay()
        {
            key = "";
            work = 0;
            location = new System.Drawing.Point(0, 0);
            size = new System.Drawing.Size(0, 0);
        }

        public TaskUsageDay(TaskUsageInfo TUParent, TaskUsageInfo TUOwner)
            : this()
        {
            parent = TUParent;
            owner = TUParent;
        }

        /// <summary>
        /// this(TUParent, TUOwner) sets parent before xPixel is assigned, and location and size are
        /// set before it too, so the xPixel setter can create the parent's cell with this cell's X
        /// and size.
        /// </summary>
        public TaskUsageDay(string mKey, TaskUsageInfo TUParent, TaskUsageInfo TUOwner, double mWork, System.Drawing.Point mLocation,
            System.Drawing.Size mSize, int mXPixel)
            : this(TUParent, TUOwner)
        {
            key = mKey;
            work = mWork;
            location = mLocation;
            size = mSize;
            xPixel = mXPixel;
        }


        public double work
        {
            get { return _work; }
            set
            {
                _work = value;
                // The text follows the value: 0 gives "", 8 gives "8 h", 7.5 gives "7.50 h".
                if (_work == 0)
                {
                    _text = "";
                }
                else if ((_work - (int)_work) > 0)
                {
                    _text = _work.ToString("0.00 h");
                }
                else
                {
                    _text = _work.ToString("0 h");
                }
            }
        }

        public void UpdateParent(TaskUsageInfo p, double mValue)
        {
            try
            {
                if (p != null)
                {
                    // A missing ancestor cell starts with mValue as its work, while an existing
                    // one adds it. For example, adding 2 where the parent cell holds 3 makes it 5.
                    if (!p.Days.ContainsKey(_key))
                        p.Days.Add(_key, new TaskUsageDay(_key, p.Parent, p, mValue, new System.Drawing.Point(_location.X, p.YOffset), _size, _xPixel));
                    else
                        p.Days[_key].work += mValue;

                    if (p.Parent != null)
                    {
                        UpdateParent(p.Parent, mValue);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        public System.Drawing.Point location
        {
            get { return _location; }
            set { _location = value; }
        }

        public System.Drawing.Size size
        {
            get { return _size; }
            set { _size = value; }
        }

        public int xPixel
        {
            get { return _xPixel; }
            set
            {
                _xPixel = value;
                if (parent != null)
                {
                    if (!parent.Days.ContainsKey(_key))
                        parent.Days.Add(_key, new TaskUsageDay(_key, parent.Parent, parent, 0, new System.Drawing.Point(_location.X, parent.YOffset), _size, _xPixel));

                    // Assigning through the property repeats the same step in the parent's cell,
                    // so the pixel position climbs the chain until a level has no parent.
                    parent.Days[_key].xPixel = _xPixel;
                }
            }
        }
    }
}
