// Does the platform's part for SELRABEXMomentum: licence check, parameters, states and daily bars.
// Usage: BARS [LOOKBACK [SMOOTH]]; BARS has one bar a line: yyyyMMdd;open;high;low;close;volume
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;

public static class Program
{
	public static int Main(string[] args)
	{
		SELRABEXMomentum indicator = new SELRABEXMomentum();
		// The platform runs no script whose vendor licence is refused.
		if (indicator.LicenseRefusal != null)
		{
			Console.Error.WriteLine(indicator.LicenseRefusal);
			return 1;
		}
		return Run(indicator, args);
	}

	// The platform's part once a licence is granted.
	public static int Run(SELRABEXMomentum indicator, string[] args)
	{
		CultureInfo culture = CultureInfo.InvariantCulture;
		indicator.SetState(State.SetDefaults);
		if (args.Length > 1)
			indicator.LengthScope = int.Parse(args[1], culture);
		if (args.Length > 2)
			indicator.LengthSmooth = int.Parse(args[2], culture);
		try
		{
			Validator.ValidateObject(indicator, new ValidationContext(indicator), true);
		}
		catch (ValidationException e)
		{
			Console.Error.WriteLine(e.Message);
			return 2;
		}
		indicator.SetState(State.Configure);
		indicator.SetState(State.DataLoaded);
		foreach (string line in File.ReadAllLines(args[0]))
		{
			string[] f = line.Split(';');
			indicator.AddBar(DateTime.ParseExact(f[0], "yyyyMMdd", culture), double.Parse(f[2], culture), double.Parse(f[3], culture), double.Parse(f[4], culture));
			if (indicator.CurrentBar >= indicator.BarsRequiredToPlot)
				Console.WriteLine(string.Format(culture, "{0};{1};{2}", indicator.getBarDate(), indicator.Value[0], indicator.PlotBrushes[0][0] ?? indicator.Plots[0].Brush));
		}
		return 0;
	}
}
