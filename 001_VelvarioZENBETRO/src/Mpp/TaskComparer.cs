/*
 * Orders Task objects by ascending ID, the same way as the resource comparer: a larger ID gives 1,
 * a smaller one -1 and an equal one 0.
 */
using System.Collections.Generic;


namespace Velvario.ZENBETRO.Mpp
{
    class TaskComparer : System.Collections.IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            Task TaskX;
            Task TaskY;

            // An argument that is not a Task makes this cast throw.
            TaskX = (Task)(x);
            TaskY = (Task)(y);

            if (TaskX.ID > TaskY.ID)
            {
                return 1;
            }

            else if (TaskX.ID < TaskY.ID)
            {
                return -1;
            }

            else { return 0; } // If this code is reached, the objects are equal.
        }

        #endregion
    }
}
