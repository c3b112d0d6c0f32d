/*
 * Enumerates five text placements: the four corners and the center.
 */
using System.ComponentModel;
namespace NinjaTrader.NinjaScript.DrawingTools
{
    [TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
    public enum TextPosition
    {
        BottomLeft,
        BottomRight,
        Center,
        TopLeft,
        TopRight,
    }
}
