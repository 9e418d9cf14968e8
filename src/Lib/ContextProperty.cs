using System.Drawing;
using System.Linq;

namespace PelsaVik.ShiftSimulator.Utils.Config.Lib
{
    public static class ContextProperty
    {
        /// <summary>
        /// The 16 login-text colours as opaque ARGB values; colour number N is Colors[N - 1].
        /// </summary>
        public static readonly int[] Colors = new[]
        {
            Color.Black, Color.Maroon, Color.Green, Color.Olive,
            Color.Navy, Color.Purple, Color.Teal, Color.Silver,
            Color.Gray, Color.Red, Color.Lime, Color.Yellow,
            Color.Blue, Color.Fuchsia, Color.Aqua, Color.White
        }.Select(color => color.ToArgb()).ToArray();
    }
}
