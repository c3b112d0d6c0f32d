#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.NinjaScript.Indicators;
using System.Windows.Media;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Momentum oscillator based on the distance of the close from recent typical prices, scaled by the average bar range.
	/// </summary>
	public class SELRABEXMomentum : Indicator
	{
		#region Variables
		private bool bHLC = true;
		// variables to store the series when set to use the hlc3 value
		private Series<double> momRaw;
		private Series<double> momEma;
		
		private Series<double> atrRaw;
		private Series<double> atrAvg;
		
		private double constantEma;
		#endregion
		
		//constructor
		public SELRABEXMomentum()
		{
			// register your vendor information
			this.VendorLicense("SELRABEX", "SELRABEXMomentum", "www.vendor.example/nt/mom", "support@vendor.example");
		}

		/// <summary>
		/// This method is used to configure the indicator and is called once before any bar data is loaded.
		/// </summary>	
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				#region SetDefaults code
				Name										= "SELRABEX Momentum";
				Description									= Name;
				IsOverlay									= false;
				IsSuspendedWhileInactive					= true;
				BarsRequiredToPlot							= 50;
				
				LengthScope = 30;
				LengthSmooth = 6;
				NegativeColor = Brushes.Red;
				
				// add the indicator plots
				AddPlot(Brushes.LimeGreen, this.Name);
				AddLine(Brushes.White, 0.0, "ZeroLine");
				#endregion
			}
			else if (State == State.Configure)
			{		
				#region Configure code	
				// this routine is called after indicator properties are set by the user, but before any data is processed
				// set local variables based on user specified NinjaTrader.NinjaScript.NinjaScriptPropertyAttribute properties
				constantEma = 2.0 / (1 + LengthSmooth); // note that the division must be computed as a real numer
					
				// create a bolder line than default
				Plots[0].Width = 2;
				#endregion
			}
			else if (State == State.DataLoaded)
			{				
				#region DataLoaded code
				momRaw = new Series<double>(this);
				momEma = new Series<double>(this);
				
				atrRaw = new Series<double>(this);
				atrAvg = new Series<double>(this);
				#endregion
			}
		}

		public int getBarDate()
		{
			return ToDay(Time[0]);
		}
				
		/// <summary>
		/// All calculations for the indictor are done in this routine, which typically gets called for every
		/// bar on the chart. 
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (BarsInProgress != 0) 
				return;

			// One-based count of bars processed so far; it is used as the divisor of the running
			// range average.
			int iBarNumber = CurrentBars[0] + 1;
			
			double flHigh = High[0];
			double flLow = Low[0];
			double flRange = flHigh-flLow;
			double flClosePrev;
			if (CurrentBar > 0)
			{
				 flClosePrev = Close[1];
				 // True range: the widest of high-low and the gaps from the previous close. The
				 // first bar has no previous close, so it keeps high-low.
				 flRange = Math.Max(Math.Abs(flLow-flClosePrev), Math.Max(flHigh - flLow, Math.Abs(flHigh-flClosePrev)));
			}
			
			atrRaw[0] = flRange;
			
			// Running mean of every range since the first bar, not a fixed window. For example, an
			// average of 2 over 4 bars followed by a range of 3 gives (2*4+3)/5 = 2.2.
			if ( CurrentBar == 0)
				atrAvg[0] = flRange;
			else
				atrAvg[0] = (atrAvg[1] * (iBarNumber - 1) + flRange) / (iBarNumber);
	
			// need to have lenth complete before computation
			if (iBarNumber <= LengthScope)
				return;
			
			// time to perform the calculation
			double flClose = Close[0];
			double flSum = 0;
					
			// Scales the sum by lookback length; with LengthScope 30 this is 42/30 = 1.4.
			double flRatio = 42.0/LengthScope;
			for (int iIdx = 0; iIdx < LengthScope; ++iIdx)
			{				
				double flPrevClose = Close[iIdx+1];
				
				// use the hlc3 approach
				if (bHLC)
					flPrevClose = (High[iIdx+1]+Low[iIdx+1]+Close[iIdx+1])/3;
				
				// Nonpositive reference prices are left out of the sum rather than producing a
				// distance.
				if (flPrevClose > 0)
				{
					// Dividing by the average range makes the value comparable across instruments
					// with different price scales.
					double flMom = flRatio * (flClose - flPrevClose)/atrAvg[0];
					
					// Older bars count less, by 1/sqrt(k): the first bar has weight 1, and the
					// fourth bar back has weight 0.5.
					flSum += flMom/Math.Sqrt(iIdx+1);
				}
			}
			
			momRaw[0] = flSum;
			
			// check if any smoothing is needed, when LengthSmooth is 1 just do raw plot
			if (LengthSmooth > 1)
			{
				// Standard exponential smoothing. With LengthSmooth 6 the factor is 2/7, about
				// 0.286.
				momEma[0] = (CurrentBar == LengthScope) ? momRaw[0] : momEma[1] + constantEma * (momRaw[0] - momEma[1]);
				Value[0] = momEma[0];
			}
			else
			{
				Value[0] = flSum;
			}
			
			// set the individual red/green color
			if (Value[0] < 0)
				PlotBrushes[0][0] = NegativeColor;
		}

		#region Properties

		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Lookback", GroupName="NinjaScriptParameters", Order=0)]
		public int LengthScope
		{ get; set; }
  
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="Smooth", GroupName="NinjaScriptParameters", Order=1)]
		public int LengthSmooth
		{ get; set; }
		
		[XmlIgnore]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name="NegativeColor", GroupName="NinjaScriptParameters", Order=2)]
		public Brush NegativeColor
		{ get; set; }

		[Browsable(false)]
		public string NegativeColorSerialize
		{
			// NegativeColor is XmlIgnore, so the brush is saved and restored through this string
			// form.
			get { return Serialize.BrushToString(NegativeColor); }
			set { NegativeColor = Serialize.StringToBrush(value); }
		}
		#endregion
	}
}
