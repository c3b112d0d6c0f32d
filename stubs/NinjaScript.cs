// Stand-in for the NinjaTrader 8 platform's script host: the members that the indicator
// calls, and the platform's side (SetState, AddBar) that a start or a test drives.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript
{
	/// <summary>
	/// The platform's State enum has more values, such as Historical, Realtime and Terminated; this
	/// stub has only the three that Run and the tests step through.
	/// </summary>
	public enum State
	{
		SetDefaults,
		Configure,
		DataLoaded
	}

	public class NinjaScriptPropertyAttribute : Attribute { }

	/// <summary>
	/// Values by bar, indexed by bars ago from the script's current bar; a value never set reads as default(T).
	/// </summary>
	public class Series<T>
	{
		private readonly Indicator owner;
		private readonly List<T> values = new List<T>();

		public Series(Indicator owner)
		{
			this.owner = owner;
		}

		public T this[int barsAgo]
		{
			get
			{
				int index = owner.CurrentBar - barsAgo;
				return index < values.Count ? values[index] : default(T);
			}
			set
			{
				int index = owner.CurrentBar - barsAgo;
				while (values.Count <= index)
					values.Add(default(T));
				values[index] = value;
			}
		}
	}

	public class Plot
	{
		public Brush Brush
		{ get; set; }

		public string Name
		{ get; set; }

		public int Width
		{ get; set; }
	}

	public class Line : Plot
	{
		public double Value
		{ get; set; }
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public abstract class Indicator
	{
		protected Indicator()
		{
			CurrentBars = new int[] { -1 };
			Plots = new List<Plot>();
			Lines = new List<Line>();
			PlotBrushes = new List<Series<Brush>>();
			Time = new Series<DateTime>(this);
			High = new Series<double>(this);
			Low = new Series<double>(this);
			Close = new Series<double>(this);
			Value = new Series<double>(this);
		}

		public State State
		{ get; private set; }

		public string Name
		{ get; set; }

		public string Description
		{ get; set; }

		public bool IsOverlay
		{ get; set; }

		public bool IsSuspendedWhileInactive
		{ get; set; }

		public int BarsRequiredToPlot
		{ get; set; }

		public List<Plot> Plots
		{ get; private set; }

		public List<Line> Lines
		{ get; private set; }

		public List<Series<Brush>> PlotBrushes
		{ get; private set; }

		public Series<DateTime> Time
		{ get; private set; }

		public Series<double> High
		{ get; private set; }

		public Series<double> Low
		{ get; private set; }

		public Series<double> Close
		{ get; private set; }

		public Series<double> Value
		{ get; private set; }

		public int[] CurrentBars
		{ get; private set; }

		public int CurrentBar
		{
			get { return CurrentBars[0]; }
		}

		// One data series, so every bar update is for series 0.
		public int BarsInProgress
		{ get; private set; }

		// The licence server's answer; its stand-in refuses every script.
		public string LicenseRefusal
		{ get; private set; }

		/// <summary>
		/// The platform itself checks the vendor licence and stops an unlicensed script; this stub
		/// only records a refusal text built from its four arguments and leaves stopping to the
		/// caller.
		/// </summary>
		protected void VendorLicense(string vendorName, string productName, string vendorUrl, string vendorEmail)
		{
			LicenseRefusal = string.Format("{0} {1}: no licence on this machine; see {2} or write to {3}.", vendorName, productName, vendorUrl, vendorEmail);
		}

		protected void AddPlot(Brush brush, string name)
		{
			Plots.Add(new Plot { Brush = brush, Name = name, Width = 1 });
			PlotBrushes.Add(new Series<Brush>(this));
		}

		protected void AddLine(Brush brush, double value, string name)
		{
			Lines.Add(new Line { Brush = brush, Value = value, Name = name, Width = 1 });
		}

		protected int ToDay(DateTime time)
		{
			return time.Year * 10000 + time.Month * 100 + time.Day;
		}

		public void SetState(State state)
		{
			State = state;
			OnStateChange();
		}

		public void AddBar(DateTime time, double high, double low, double close)
		{
			CurrentBars[0]++;
			Time[0] = time;
			High[0] = high;
			Low[0] = low;
			Close[0] = close;
			OnBarUpdate();
		}

		protected virtual void OnStateChange() { }

		protected virtual void OnBarUpdate() { }
	}
}
