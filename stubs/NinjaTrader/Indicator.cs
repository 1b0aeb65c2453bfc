// Stands in for NinjaTrader 8 (the host program that loads NorlaDex): its Indicator base class and the host's side of it, written from NorlaDex's calls.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Indicator
	{
		private bool bLicensed = true;
		private readonly Dictionary<int, Swing> swings = new Dictionary<int, Swing>();
		private PriorDayOHLC priorDayOHLC;

		public Indicator()
		{
			CurrentBar = -1;
			Bars = new Bars(this);
			Time = new Series<DateTime>(this);
			Open = new Series<double>(this);
			High = new Series<double>(this);
			Low = new Series<double>(this);
			Close = new Series<double>(this);
			BarBrushes = new Series<Brush>(this);
			Plots = new List<Plot>();
			Values = new List<Series<double>>();
			DrawObjects = new List<DrawingTool>();
		}

		#region Set by the script
		public string Description { get; set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool ArePlotsConfigurable { get; set; }
		public bool IsAutoScale { get; set; }
		#endregion

		#region Set by the host
		public State State { get; private set; }
		public Instrument[] Instruments { get; set; }
		public BarsPeriod BarsPeriod { get; set; }
		public Bars Bars { get; private set; }
		public int CurrentBar { get; private set; }
		public bool IsFirstTickOfBar { get; private set; }
		public Series<DateTime> Time { get; private set; }
		public Series<double> Open { get; private set; }
		public Series<double> High { get; private set; }
		public Series<double> Low { get; private set; }
		public Series<double> Close { get; private set; }
		#endregion

		public Instrument Instrument
		{
			get { return Instruments[0]; }
		}

		public int BarsInProgress
		{
			get { return 0; }
		}

		public double TickSize
		{
			get { return Instrument.MasterInstrument.TickSize; }
		}

		public Series<Brush> BarBrushes { get; private set; }

		public Brush BarBrush
		{
			get { return BarBrushes[0]; }
			set { BarBrushes[0] = value; }
		}

		public List<Plot> Plots { get; private set; }
		public List<Series<double>> Values { get; private set; }
		public List<DrawingTool> DrawObjects { get; private set; }

		// False once the licence server has refused the script.
		public bool IsLicensed
		{
			get { return bLicensed; }
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		protected virtual void OnMarketData(MarketDataEventArgs marketDataUpdate)
		{
		}

		protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots.Add(new Plot(stroke, plotStyle, name));
			Values.Add(new Series<double>(this));
		}

		// The licence server's stand-in: it refuses every script.
		protected void VendorLicense(string vendor, string product, string url, string email, Func<bool> onLicense)
		{
			bLicensed = false;
			Print("The licence server refused " + vendor + "'s " + product + ": see " + url + " or write to " + email + ".");
		}

		// NinjaTrader's Output window.
		public void Print(object value)
		{
			Console.WriteLine(value);
		}

		// The sound device's stand-in.
		public void PlaySound(string soundFile)
		{
			Print("Sound: " + soundFile);
		}

		public Swing Swing(int strength)
		{
			Swing swing;
			if (!swings.TryGetValue(strength, out swing))
			{
				swing = new Swing(this, strength);
				swings[strength] = swing;
			}
			swing.Update();
			return swing;
		}

		public PriorDayOHLC PriorDayOHLC()
		{
			if (priorDayOHLC == null)
			{
				priorDayOHLC = new PriorDayOHLC(this);
			}
			priorDayOHLC.Update();
			return priorDayOHLC;
		}

		#region Host side
		public void SetState(State state)
		{
			State = state;
			OnStateChange();
		}

		// Loads a bar; UpdateBars processes it.
		public void AddBar(DateTime time, double open, double high, double low, double close)
		{
			Time.Items.Add(time);
			Open.Items.Add(open);
			High.Items.Add(high);
			Low.Items.Add(low);
			Close.Items.Add(close);
		}

		// Each loaded bar not yet processed, as its first tick.
		public void UpdateBars()
		{
			while (CurrentBar < Bars.Count - 1)
			{
				CurrentBar++;
				IsFirstTickOfBar = true;
				OnBarUpdate();
			}
		}

		// A further tick of the current bar.
		public void AddTick(double price)
		{
			High[0] = Math.Max(High[0], price);
			Low[0] = Math.Min(Low[0], price);
			Close[0] = price;
			IsFirstTickOfBar = false;
			OnBarUpdate();
		}

		public void RaiseMarketData(MarketDataType marketDataType, double price)
		{
			OnMarketData(new MarketDataEventArgs(Instrument, marketDataType, price));
		}
		#endregion
	}

	// Swing points of a strength: a bar is a swing high when its high is above the highs of the strength bars
	// before and after it, known strength bars later. SwingHigh holds the latest swing high known at each bar, 0 before the first;
	// SwingLow alike, below.
	public class Swing
	{
		private readonly Indicator owner;
		private readonly int nStrength;
		private int nNextBar;

		internal Swing(Indicator owner, int strength)
		{
			this.owner = owner;
			nStrength = strength;
			SwingHigh = new Series<double>(owner);
			SwingLow = new Series<double>(owner);
		}

		public Series<double> SwingHigh { get; private set; }
		public Series<double> SwingLow { get; private set; }

		internal void Update()
		{
			for (int nBar = nNextBar; nBar <= owner.CurrentBar; nBar++)
			{
				int nBarsAgo = owner.CurrentBar - nBar;
				int nPivot = nBarsAgo + nStrength;
				SwingHigh[nBarsAgo] = nBar > 0 ? SwingHigh[nBarsAgo + 1] : 0;
				SwingLow[nBarsAgo] = nBar > 0 ? SwingLow[nBarsAgo + 1] : 0;
				if (nBar >= 2 * nStrength && IsPivot(owner.High, nPivot, 1))
				{
					SwingHigh[nBarsAgo] = owner.High[nPivot];
				}
				if (nBar >= 2 * nStrength && IsPivot(owner.Low, nPivot, -1))
				{
					SwingLow[nBarsAgo] = owner.Low[nPivot];
				}
			}
			// The current bar may still change.
			nNextBar = owner.CurrentBar;
		}

		// Beyond every price of the strength bars on either side, upwards for a sign of 1, downwards for -1.
		private bool IsPivot(Series<double> prices, int nPivot, int nSign)
		{
			for (int i = 1; i <= nStrength; i++)
			{
				if (nSign * (prices[nPivot] - prices[nPivot - i]) <= 0 || nSign * (prices[nPivot] - prices[nPivot + i]) <= 0)
				{
					return false;
				}
			}
			return true;
		}
	}

	// PriorClose holds the close of the previous session's last bar at each bar, 0 in the first session.
	public class PriorDayOHLC
	{
		private readonly Indicator owner;
		private int nNextBar;

		internal PriorDayOHLC(Indicator owner)
		{
			this.owner = owner;
			PriorClose = new Series<double>(owner);
		}

		public Series<double> PriorClose { get; private set; }

		internal void Update()
		{
			for (int nBar = nNextBar; nBar <= owner.CurrentBar; nBar++)
			{
				int nBarsAgo = owner.CurrentBar - nBar;
				if (nBar > 0)
				{
					PriorClose[nBarsAgo] = owner.Bars.IsFirstBarOfSessionAt(nBarsAgo) ? owner.Close[nBarsAgo + 1] : PriorClose[nBarsAgo + 1];
				}
			}
			nNextBar = owner.CurrentBar + 1;
		}
	}
}
