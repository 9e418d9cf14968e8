/*
 * Treats any two objects as equal: Compare ignores both arguments and returns zero.
 */
using System.Collections;

namespace PelsaVik.ShiftSimulator.Utils.Config.Controls
{
    public class EmptyComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            return 0;
        }
    }
}
