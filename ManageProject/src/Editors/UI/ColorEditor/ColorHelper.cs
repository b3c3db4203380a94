using System;
using System.Drawing;
using System.Globalization;

namespace ManageProject.Editors.UI.ColorEditor
{
    /// <summary>
    /// Converts between a Color and the "#RRGGBB" text the model keeps.
    /// </summary>
    public class ColorHelper
    {
        /// <summary>
        /// Accepts "#RRGGBB", "0xRRGGBB" or "RRGGBB"; throws on anything else.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            string digits = hex.Trim().TrimStart('#');
            if (digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) digits = digits.Substring(2);
            if (digits.Length != 6) throw new FormatException(String.Format("Not a colour: {0}", hex));
            return Color.FromArgb(int.Parse(digits, NumberStyles.HexNumber) | unchecked((int)0xFF000000));
        }

        public static string ColorToHex(Color color)
        {
            return String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }
}
