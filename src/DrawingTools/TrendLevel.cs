/*
 * Derives TrendLevel from PriceLevel, adding only an empty public parameterless constructor.
 */
using NinjaTrader.NinjaScript.Indicators;
namespace NinjaTrader.NinjaScript.DrawingTools
{
    public class TrendLevel : PriceLevel
    {
        public TrendLevel()
        {
        }
    }
}
