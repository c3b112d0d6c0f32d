// Stand-in for the NinjaTrader 8 platform's namespaces that the scripts name: the ones
// empty here hold nothing the scripts use. Resource holds the display names of parameters.
using System.Globalization;
using System.Windows.Media;

namespace NinjaTrader.Cbi { }
namespace NinjaTrader.Data { }
namespace NinjaTrader.Gui.Chart { }
namespace NinjaTrader.Gui.Tools { }
namespace NinjaTrader.Core.FloatingPoint { }

namespace NinjaTrader.Gui
{
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return brush.ToString();
		}

		public static Brush StringToBrush(string text)
		{
			return new Brush(uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber));
		}
	}
}

namespace NinjaTrader.Custom
{
	public static class Resource
	{
		public static string Lookback { get { return "Lookback"; } }
		public static string Smooth { get { return "Smooth"; } }
		public static string NegativeColor { get { return "Negative color"; } }
		public static string NinjaScriptParameters { get { return "Parameters"; } }
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	// The platform's drawing tool; no member of it is called here.
	public class PriceLevel { }
}
