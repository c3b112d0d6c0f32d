/*
 * Names a region highlight as either Time or Price, visible only within this assembly.
 */
namespace NinjaTrader.NinjaScript.DrawingTools
{
    internal enum RegionHighlightMode
    {
        Time,
        Price,
    }
}
