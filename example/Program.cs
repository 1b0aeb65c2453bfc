// The start: does NinjaTrader 8's part for NorlaDex on the stand-in in stubs/NinjaTrader, from a bars file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

namespace NorlaDexExample
{
	/// <summary>
	/// Feeds a bars file to NorlaDex as a host would: the historical bars in one pass, then the
	/// last bars tick by tick on a Windows Forms timer, and prints what the indicator drew.
	/// </summary>
	public static class Program
	{
		// The last bars of the file come in as ticks, in real time.
		const int nRealtimeBars = 6;
		// Milliseconds between ticks: the realtime bars last long enough for the indicator's 2-second timer to tick a few times.
		const int nTickInterval = 300;

		[STAThread]
		public static int Main(string[] args)
		{
			// The exit code is 2 for wrong usage, 1 when the licence is refused and 0 after a full
			// run.
			if (args.Length != 1)
			{
				Console.WriteLine("usage: Example <bars.csv>");
				return 2;
			}
			NorlaDex indicator = new NorlaDex();
			// The licence flag is read only after the indicator has handled SetDefaults, so the
			// check sees whatever its state handler did there.
			indicator.SetState(State.SetDefaults);
			if (!indicator.IsLicensed)
			{
				Console.WriteLine("NinjaTrader applies no script whose licence is refused: NorlaDex is not applied.");
				return 1;
			}
			Run(indicator, args[0]);
			return 0;
		}

		// The host's part past the licence check, for an indicator already in SetDefaults.
		public static void Run(NorlaDex indicator, string sBarsFile)
		{
			indicator.ShowLightning2 = true;
			indicator.DisplayCandle = true;
			indicator.PlaySound = true;
			indicator.SetState(State.Configure);

			// The instrument and bar period must be set before DataLoaded, because the indicator
			// may read them in that state.
			indicator.Instruments = new[] { new Instrument { MasterInstrument = new MasterInstrument { TickSize = 0.25, PointValue = 50, InstrumentType = InstrumentType.Future } } };
			indicator.BarsPeriod = new BarsPeriod { Value = 1 };
			indicator.SetState(State.DataLoaded);

			// time, open, high, low, close
			string[][] bars = File.ReadAllLines(sBarsFile).Skip(1).Select(sLine => sLine.Split(',')).ToArray();
			indicator.SetState(State.Historical);
			// With 100 data lines, bars 0 to 93 load here and bars 94 to 99 become ticks. A file
			// with fewer than six bars loads nothing here and sends every bar as ticks.
			foreach (string[] bar in bars.Take(bars.Length - nRealtimeBars))
			{
				indicator.AddBar(DateTime.Parse(bar[0], CultureInfo.InvariantCulture), Price(bar[1]), Price(bar[2]), Price(bar[3]), Price(bar[4]));
			}
			indicator.UpdateBars();

			// Seeds the last price with the prior session's close at the last historical bar,
			// which is 0 while still in the first session.
			indicator.Instrument.MarketData.LastClose = new MarketDataEventArgs(indicator.Instrument, MarketDataType.Last, indicator.PriorDayOHLC().PriorClose[0]);
			indicator.SetState(State.Realtime);
			// Each realtime bar gives four ticks: a new bar opened flat at its open, then its
			// high, low and close in that order. Six bars make 24 ticks, about 7.2 seconds at 300
			// ms.
			Queue<Action> ticks = new Queue<Action>();
			foreach (string[] bar in bars.Skip(bars.Length - nRealtimeBars))
			{
				DateTime tTime = DateTime.Parse(bar[0], CultureInfo.InvariantCulture);
				double dOpen = Price(bar[1]);
				ticks.Enqueue(() =>
				{
					// Market data is raised before the bar update, so the indicator sees the price
					// before the bar changes.
					indicator.RaiseMarketData(MarketDataType.Last, dOpen);
					indicator.AddBar(tTime, dOpen, dOpen, dOpen, dOpen);
					indicator.UpdateBars();
				});
				foreach (string sPrice in bar.Skip(2))
				{
					double dPrice = Price(sPrice);
					ticks.Enqueue(() =>
					{
						indicator.RaiseMarketData(MarketDataType.Last, dPrice);
						indicator.AddTick(dPrice);
					});
				}
			}
			// The timer ticks on this thread's message loop, started by Application.Run below.
			// ExitThread ends that loop once the queue is empty, and the indicator is then
			// terminated.
			Timer feed = new Timer { Interval = nTickInterval };
			feed.Tick += (sender, e) =>
			{
				if (ticks.Count > 0)
				{
					ticks.Dequeue()();
				}
				else
				{
					feed.Stop();
					Application.ExitThread();
				}
			};
			feed.Start();
			Application.Run();
			indicator.SetState(State.Terminated);

			Console.WriteLine("Drawn objects:");
			foreach (DrawingTool drawing in indicator.DrawObjects)
			{
				Console.WriteLine("  {0} {1} {2} {3}", drawing.Kind, drawing.Tag, string.Join(" ", drawing.Anchors.Select(a => a.Time.ToString("yyyy-MM-dd HH:mm") + " @ " + a.Price)), (drawing.Text ?? "").Replace("\n", " ").Trim());
			}
			Console.WriteLine("Last bars: time, SwingHigh, SwingLow, bar brush");
			// Prints the realtime bars oldest first; a bar with no brush set shows "none".
			for (int i = nRealtimeBars - 1; i >= 0; i--)
			{
				Brush brush = indicator.BarBrushes[i];
				Console.WriteLine("  {0:yyyy-MM-dd HH:mm} {1} {2} {3}", indicator.Time[i], indicator.SwingHigh[i], indicator.SwingLow[i], brush == null ? "none" : brush.ToString());
			}
		}

		/// <summary>
		/// Invariant culture, so the decimal separator is a point whatever the machine's locale.
		/// </summary>
		private static double Price(string sPrice)
		{
			return double.Parse(sPrice, CultureInfo.InvariantCulture);
		}
	}
}
