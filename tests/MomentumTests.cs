/*
 * Unit tests drive SELRABEXMomentum through the platform's order of calls: SetDefaults, parameter
 * changes, Configure, DataLoaded, then one AddBar per bar. They check the defaults, hand-worked
 * momentum values, the colouring of negative bars, the serialised colour and the bar date. They
 * also check the exit codes and the text that Program writes to standard error and standard
 * output, which they read by swapping the Console writers. The shared Run helper feeds three bars
 * with Lookback 1, so its values can be worked by hand.
 */
using System;
using System.IO;
using System.Linq;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

// Each test drives the script as the platform does once a licence is granted.
public class MomentumTests
{
	/// <summary>
	/// Parameters are set after SetDefaults and before Configure, in the same order Program.Run
	/// uses.
	/// </summary>
	private static SELRABEXMomentum Run(int smooth)
	{
		SELRABEXMomentum indicator = new SELRABEXMomentum();
		indicator.SetState(State.SetDefaults);
		indicator.LengthScope = 1;
		indicator.LengthSmooth = smooth;
		indicator.SetState(State.Configure);
		indicator.SetState(State.DataLoaded);
		indicator.AddBar(new DateTime(2026, 3, 4), 11, 9, 10);
		indicator.AddBar(new DateTime(2026, 3, 5), 13, 11, 12);
		indicator.AddBar(new DateTime(2026, 3, 6), 11, 9, 9.5);
		return indicator;
	}

	[Fact]
	public void DefaultsAndConfigure()
	{
		SELRABEXMomentum indicator = new SELRABEXMomentum();
		indicator.SetState(State.SetDefaults);
		Assert.Equal(30, indicator.LengthScope);
		Assert.Equal(6, indicator.LengthSmooth);
		Assert.Equal("SELRABEX Momentum", indicator.Plots[0].Name);
		Assert.Equal("#FF32CD32", indicator.Plots[0].Brush.ToString());
		Assert.Equal("ZeroLine", indicator.Lines[0].Name);
		Assert.Equal(0, indicator.Lines[0].Value);
		indicator.SetState(State.Configure);
		Assert.Equal(2, indicator.Plots[0].Width);
	}

	// Worked by hand: momentum 33.6 then -39.375; with Smooth 3 the EMA starts at 33.6, factor 0.5.
	[Theory]
	[InlineData(1, 33.6, -39.375)]
	[InlineData(3, 33.6, -2.8875)]
	public void MomentumFromBarLookback(int smooth, double second, double third)
	{
		SELRABEXMomentum indicator = Run(smooth);
		// The first bar has no earlier bar to compare with, and 0 passes whether the indicator
		// writes 0 or leaves the value unset, since an unset Series value reads as default.
		Assert.Equal(0, indicator.Value[2]);
		Assert.Equal(second, indicator.Value[1], 1e-9);
		// Traced with Smooth 3: 33.6 + 0.5 × (−39.375 − 33.6) = 33.6 − 36.4875 = −2.8875.
		Assert.Equal(third, indicator.Value[0], 1e-9);
	}

	[Fact]
	public void NegativeBarsTakeNegativeColor()
	{
		SELRABEXMomentum indicator = Run(1);
		// Null means the bar keeps the plot's own brush, and Program.Run falls back to
		// Plots[0].Brush when it prints such a bar.
		Assert.Null(indicator.PlotBrushes[0][2]);
		Assert.Null(indicator.PlotBrushes[0][1]);
		Assert.Same(indicator.NegativeColor, indicator.PlotBrushes[0][0]);
	}

	[Fact]
	public void ZeroLookbackIsRefusedByDisplayName()
	{
		StringWriter error = new StringWriter();
		Console.SetError(error);
		// Lookback 0 fails validation before the bars file is opened, so the file need not exist;
		// the message carries the display name from Resource.
		Assert.Equal(2, Program.Run(new SELRABEXMomentum(), new[] { "bars.txt", "0" }));
		Assert.Equal("The field Lookback must be between 1 and 2147483647.", error.ToString().Trim());
	}

	[Fact]
	public void NegativeColorRoundTripsAsText()
	{
		SELRABEXMomentum indicator = new SELRABEXMomentum();
		indicator.SetState(State.SetDefaults);
		// The default negative colour is red, written as #AARRGGBB.
		Assert.Equal("#FFFF0000", indicator.NegativeColorSerialize);
		indicator.NegativeColorSerialize = "#FF0000FF";
		Assert.Equal("#FF0000FF", indicator.NegativeColor.ToString());
	}

	[Fact]
	public void BarDateIsYearMonthDay()
	{
		// The last bar added sets the date, given as a yyyyMMdd integer.
		Assert.Equal(20260306, Run(1).getBarDate());
	}

	[Fact]
	public void StartStopsOnLicenceRefusal()
	{
		StringWriter error = new StringWriter();
		Console.SetError(error);
		// The licence refusal is checked before the bars file is read; the message must carry the
		// vendor, the product, the web address and the email.
		Assert.Equal(1, Program.Main(new[] { "bars.txt" }));
		foreach (string part in new[] { "SELRABEX", "SELRABEXMomentum", "www.vendor.example/nt/mom", "support@vendor.example" })
			Assert.Contains(part, error.ToString());
	}

	[Fact]
	public void StartPrintsPlottedBars()
	{
		string bars = Path.GetTempFileName();
		// Closes on a wave, so the plotted bars 50 to 59 turn from negative to positive.
		File.WriteAllLines(bars, Enumerable.Range(0, 60).Select(i => string.Format("{0:yyyyMMdd};0;{1};{1};{1};0", new DateTime(2026, 1, 1).AddDays(i), Math.Round(100 + 10 * Math.Sin(i / 3.0), 2))));
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Assert.Equal(0, Program.Run(new SELRABEXMomentum(), new[] { bars }));
		string[] lines = output.ToString().Trim().Split('\n');
		// CurrentBar runs from 0 to 59, and only bars at or above BarsRequiredToPlot print, so ten
		// lines means bars 50 to 59.
		Assert.Equal(10, lines.Length);
		// Bar 50 falls 50 days after the first bar, which is the date expected on the first
		// printed line.
		Assert.Equal("20260220", lines[0].Split(';')[0]);
		Assert.Contains(lines, l => l.EndsWith("#FFFF0000"));
		Assert.Contains(lines, l => l.EndsWith("#FF32CD32"));
		foreach (string[] f in lines.Select(l => l.Split(';')))
			Assert.Equal(double.Parse(f[1]) < 0 ? "#FFFF0000" : "#FF32CD32", f[2]);
	}
}
