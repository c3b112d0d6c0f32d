// Stand-in for WPF's System.Windows.Media: a brush is only a colour, written as #AARRGGBB.
namespace System.Windows.Media
{
	public class Brush
	{
		public Brush(uint argb)
		{
			Argb = argb;
		}

		public uint Argb
		{ get; private set; }

		public override string ToString()
		{
			return "#" + Argb.ToString("X8");
		}
	}

	public static class Brushes
	{
		public static readonly Brush LimeGreen = new Brush(0xFF32CD32);
		public static readonly Brush Red = new Brush(0xFFFF0000);
		public static readonly Brush White = new Brush(0xFFFFFFFF);
	}
}
