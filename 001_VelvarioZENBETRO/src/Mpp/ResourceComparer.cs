/*
 * Orders Resource objects by ascending ID for non-generic sorts that take an IComparer; equal IDs
 * compare as 0, which leaves their order to the sort.
 */
using System.Collections.Generic;

namespace Velvario.ZENBETRO.Mpp
{
    class ResourceComparer : System.Collections.IComparer
    {

        #region IComparer Members

        public int Compare(object x, object y)
        {
            Resource ResourceX;
            Resource ResourceY;

            ResourceX = (Resource)(x);
            ResourceY = (Resource)(y);


            // For IDs 7 and 3 this returns 1, so the resource with ID 3 sorts first.
            if (ResourceX.ID > ResourceY.ID)
            {
                return 1;
            }

            else if(ResourceX.ID < ResourceY.ID)
            {
                return -1;
            }

            else { return 0; } // If this code is reached, the objects are equal.
        }

        #endregion
    }
}
