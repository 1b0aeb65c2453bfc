/*
 * Tracks swing highs and lows from the built-in Swing indicator once per new bar. It marks them on
 * two hash plots and can draw zigzag legs, trend rays from the most extreme swing, price labels
 * and two-bar reversal boxes with entry lines. OnMarketData keeps CurrentValue as the last trade's
 * change from the prior close. Later ticks of each bar use that value to show session high and low
 * percent text and to pick how many ticks the swing trigger levels sit from the swing. A
 * two-second Forms timer calls changeColor, which blinks the current bar while price is inside a
 * trigger level. In Configure, settings can be saved to or loaded from a one-line CSV file in the
 * user's Documents folder, and FindColor and FindDashStyleValue turn the saved text back into
 * brushes and dash styles.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Media;

using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using System.Threading;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
#endregion
//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	/// <summary>
	/// The Template group is ordered at -1 so it shows above every other property group. All swing,
	/// zigzag and ray state lives in the fields below and carries from one bar to the next, so it
	/// depends on OnBarUpdate seeing bars in order.
	/// </summary>
	[CategoryOrder("Template", -1)]
	public class NorlaDex : Indicator
	{
		/// <summary>
		/// Session's highest percent change so far. It is reset to 0 on the first tick of each
		/// session. On historical bars it is measured from the prior day's close, and on later
		/// realtime ticks from CurrentValue * 100.
		/// </summary>
		double dCurrentValueHigh;
		/// <summary>
		/// Session's lowest percent change so far, kept the same way as dCurrentValueHigh but
		/// tracking the minimum.
		/// </summary>
		double dCurrentValueLow;
		/// <summary>
		/// Prior day close, used as the base for the historical percent figures. It is refreshed on
		/// the first bar of each session.
		/// </summary>
		double dHistoricalCurrentValueStart;
		double dHistoricalCurrentValue;
		/// <summary>
		/// Slope of the buy ray, in price per day, because the x values are OLE Automation dates.
		/// It is 0 until the first ray is drawn, so before then dY2 just equals dY1.
		/// </summary>
		double dMSlope = 0;
		/// <summary>
		/// Projected price of the buy ray at the current bar's time: y = m * (x - x1) + y1. For
		/// example, a ray falling from 100 to 99 over one day (m = -1) gives 98.5 half a day later.
		/// </summary>
		double dY2 = 0;
		double dY1 = 0;
		double dX2 = 0;
		double dX1 = 0;
		
		/// <summary>
		/// Fields ending in S mirror the buy-ray fields for the sell ray drawn through rising swing
		/// lows.
		/// </summary>
		double dMSlopeS = 0;
		double dY2S = 0;
		double dY1S = 0;
		double dX2S = 0;
		double dX1S = 0;

		bool bBuySignal = false;
		bool bSellSignal = false;
		/// <summary>
		/// Last swing-high value read from Swing. A change in this value is how a new swing high is
		/// detected.
		/// </summary>
		double dSwingHigh;
		/// <summary>
		/// Set true once the current dSwingHigh has been handled, so the first-detection work runs
		/// only once per new value.
		/// </summary>
		bool bSwingHighFound;
		double dSwingLow;
		bool bSwingLowFound;
		int nSwingCurrentBar;
		int nRangeStartBar;
		int nRangeStartBarLow;
		/// <summary>
		/// Number in the zigzag line tag "Line" + n. With the default maximum of 100, tags Line0 to
		/// Line100 are used before the count wraps to 0, so the oldest legs are redrawn in place.
		/// </summary>
		int nLightning2Count = 0;
		/// <summary>
		/// Time and price where the last zigzag leg ended. The next leg in the other direction
		/// starts from here.
		/// </summary>
		DateTime tLightningTime;
		double dLastLightningYCoord = 0;
		/// <summary>
		/// Endpoints of the leg being drawn: x1/y1 is the new swing and x2/y2 is where the leg
		/// starts.
		/// </summary>
		DateTime x1;
		DateTime x2;
		/// <summary>
		/// Start point and tag number of the leg begun most recently. A further swing in the same
		/// direction redraws that same leg instead of starting a new one.
		/// </summary>
		DateTime dOriginalTime;
		double y1;
		double y2;
		double dOriginalYCoord;
		int nOriginalLightningCount;
		/// <summary>
		/// Count of swing highs since the last swing low. A value of 1 means the direction has just
		/// flipped and a new leg is needed. dLowCount works the same way for lows.
		/// </summary>
		double dHighCount;
		double dLowCount;
		/// <summary>
		/// Extreme of the current up leg. The leg is only extended when a later high goes beyond
		/// it. dLastSwingLow plays the same role for down legs.
		/// </summary>
		double dLastSwingHigh;
		double dLastSwingLow;
		/// <summary>
		/// Newest and previous swing highs. Comparing them sets bHighUp, which is true for a higher
		/// high. The Low pair sets bLowUp the same way.
		/// </summary>
		double dHigh0;
		double dHigh1;
		double dLow0;
		double dLow1;
		bool bLowUp;
		bool bHighUp;
		/// <summary>
		/// Toggles between 0 and 1 when both swings make lower highs and lower lows, or both make
		/// higher highs and higher lows.
		/// </summary>
		int nLineCount = 0;
		int nUpCount = 0;
		int nDownCount = 0;


		/// <summary>
		/// Blink phase, flipped on every timer tick. A warning color is shown only in the phase
		/// where it is true.
		/// </summary>
		bool bOnOff  = false;
		
		public bool bDataLoaded = false;
		/// <summary>
		/// fixedTextFont is rebuilt in DataLoaded with the configured font size. This initial value
		/// only covers the time before that.
		/// </summary>
		NinjaTrader.Gui.Tools.SimpleFont  myFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
		NinjaTrader.Gui.Tools.SimpleFont fixedTextFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 10) { Size = 10, Bold = true };
		/// <summary>
		/// Copy of BarsPeriod.Value. It is a count of minutes only when the chart uses minute bars.
		/// </summary>
		int tChartTimeFrameInMinutes = 1;
		
		/// <summary>
		/// Highest swing high since the last reset, and its bar time. The buy ray starts from this
		/// point.
		/// </summary>
		double dSwingHighestAnchor;
		DateTime dSwingHighestHighTime;
		
		/// <summary>
		/// Newest swing high taken as an anchor, and its pivot time.
		/// </summary>
		double dSwingHighCurrentAnchor;
		DateTime dSwingCurrentAnchorTime;
		/// <summary>
		/// Lowest of the lower highs used for the ray since the last reset. nSwingHighCount counts
		/// those rays and is 0 right after a reset.
		/// </summary>
		double dSwingLastHighAnchor;
		int nSwingHighCount;
		
		/// <summary>
		/// Lowest swing low since the last reset, and its time. The sell ray starts from this
		/// point. The fields below mirror the swing-high anchor set for lows.
		/// </summary>
		double dSwingLowestAnchor;
		DateTime dSwingLowestLowTime;
		
		double dSwingLowCurrentAnchor;
		DateTime dSwingLowCurrentAnchorTime;
		double dSwingLastLowAnchor;
		int nSwingLowCount;
		private Account account = null;
		private Instrument instrument = null;
		/// <summary>
		/// Forms timer whose Tick event runs on the thread that pumps the window message loop, not
		/// on the bar-update thread.
		/// </summary>
		System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		
		/// <summary>
		/// Platform lifecycle callback. Defaults are set first, then Configure applies template and
		/// plot settings, DataLoaded starts the timer, and Terminated disposes of it.
		/// </summary>
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "NorlaDex";
				// OnEachTick is needed because the first tick of a bar runs the swing logic, while
				// later ticks update percent text and trigger offsets.
				Calculate									= Calculate.OnEachTick;
				IsOverlay									= true;
				DisplayInDataBox							= false;
				DrawOnPricePanel							= false;
				PaintPriceMarkers							= false;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				ArePlotsConfigurable						= false;
				IsAutoScale									= false;
				// Plot order matters: index 0 backs the SwingHigh series and index 1 backs
				// SwingLow.
				AddPlot(new Stroke(Brushes.Blue, DashStyleHelper.Solid, 2), PlotStyle.Hash, "SwingHigh");
				AddPlot(new Stroke(Brushes.Lavender, DashStyleHelper.Solid, 2), PlotStyle.Hash, "SwingLow");

				string base64 = "ABC123SingleIndicator";
				string vendor = "ABC123Trader";
				string email = "register@vendor.example";
				string website = "https://www.vendor.example";
				// Registers the platform license check with these values. The delegate passed in
				// returns false.
				VendorLicense(vendor, base64,
					website, email, new Func<bool>(() => { return false; }));
				
				
				// Only the hour and minute of this default are read later; the date part plays no
				// role.
				dMarketOpen = new DateTime(2017, 1, 1, 9, 30, 0);
				
				
				// Default alert sounds are paths under the platform install folder.
				BuySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\BuyOpportunity.wav";
				SellSoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\SellOpportunity.wav";
				
				// Percent makes CurrentValue a fraction, so 0.005 means 0.5%, which is what the
				// tick-band thresholds in OnBarUpdate expect.
				Unit = PerformanceUnit.Percent;
				
			}
			else if (State == State.Configure)
			{
				Name = "";
				// Saving runs before loading, so with both flags set the current values are
				// written and then read straight back. If no file exists, loading leaves every
				// setting unchanged.
				if (bSaveTemplate)
				{
					SaveTemplateParameters();
				}
				if (bLoadTemplate)
				{
					readParameters();
				}
				
				// Plot appearance is copied from the properties after any template load, so loaded
				// widths, styles and colors take effect.
				Plots[0].Width = this.nSwingHighLineWidth;
				Plots[0].DashStyleHelper = this.eSwingHighLineStyle;
				Plots[0].Brush = this.eSwingHighColor;

				Plots[1].Width = this.nSwingLowLineWidth;
				Plots[1].DashStyleHelper = this.eSwingLowLineStyle;
				Plots[1].Brush = this.eSwingLowColor;
			}
			
			else if (State == State.DataLoaded)
			{
				// The timer is wired and started only once data is loaded. With a 2000 ms interval
				// and the toggle in changeColor, a warning color shows for two seconds and then
				// clears for two.
				instrument = Instruments[0];
				myTimer.Tick += new EventHandler(TimerEventProcessor);

				// Sets the interval to 2 seconds.
				myTimer.Interval = 2000;
				myTimer.Start();
				
				
				tChartTimeFrameInMinutes = BarsPeriod.Value;//bar timeframe
				// The font is rebuilt here because nFixedTextFontSize is only final after
				// Configure.
				fixedTextFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", nFixedTextFontSize) { Size = nFixedTextFontSize, Bold = true };

			}
			else if (State == State.Historical)
			{
			}
			else if (State == State.Realtime)
			{
				
				// Clearing this on the switch to realtime makes the next non-first tick recompute
				// both trigger levels with a dTicks value taken from live data.
				bSwingActivated = false;
				if (!bReportRead)
				{
					bReportRead = true;
				}
			}
			else if (State == State.Terminated)
				{
					// Stops and releases the timer so it does not keep firing after the indicator
					// is removed.
					myTimer.Dispose();
				}
		}
		
		/// <summary>
		/// Timer callback. Any exception from changeColor is discarded here, so the Tick event
		/// never throws.
		/// </summary>
		private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
		{
			try
			{
				changeColor();
			
			}
			catch { }
		}
		/// <summary>
		/// Flips the blink phase on each call. In the true phase, the bar is painted when price has
		/// come back inside the active trigger level. For example, a swing high of 100.00 with 35
		/// ticks of 0.01 gives a level of 99.65, and a close at 99.60 paints the high warning
		/// color. In the false phase the bar brush is cleared.
		/// </summary>
		public void changeColor()
		{
			try
			{
				if (!bOnOff)
				{
					bOnOff = true;

				}
				else
				{
					bOnOff = false;
				}
				if (bOnOff)
				{
					// The high and low flags are set as a pair in OnBarUpdate, so only one of
					// these two blocks can paint on a given call.
					if (bSwingHighActivated && bSwingActivated && bDisplayCandleColors)
					{
						if (Close[0] <= dSwingPointHigh)
						{
							BarBrush = eMarketAnalyzerSwingHigh;
						}
						else
						{
							BarBrush = null;
						}
					}
					if (bSwingLowActivated && bDisplayCandleColors)
					{
						// Unlike the high check above, bSwingActivated is tested inside the
						// comparison here, so the brush is cleared when activation is off.
						if (Close[0] >= dSwingPointLow && bSwingActivated)
						{
							BarBrush = eMarketAnalyzerSwingLow;
						}
						else
						{
							BarBrush = null;
						}
					}
				}
				else
				{
					BarBrush = null;
				}
			}
			catch { }
		}

		/// <summary>
		/// Runs the swing detection, zigzag, rays and candle patterns on the first tick of each
		/// bar, and the percent text and trigger offsets on later ticks. Historical bars processed
		/// without tick replay arrive as a single tick each, so the later-tick branch runs mainly
		/// in realtime.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// Starts the session high and low from zero at each session's first bar.
			if (Bars.IsFirstBarOfSession && IsFirstTickOfBar)
			{
				dCurrentValueHigh = 0;
				dCurrentValueLow = 0;
			}
			
			// Historical bars have no live CurrentValue, so the high and low percents are rebuilt
			// from bar prices against the prior close.
			if (State == State.Historical)//dispay netpercentage lables
			{
				if (Bars.IsFirstBarOfSession)
				{
					dHistoricalCurrentValueStart = PriorDayOHLC().PriorClose[0];
					// The first bar seeds the values from its own open. The checks below then
					// replace them whenever the move from the prior close is more extreme. For
					// example, with a prior close of 100, an open of 101 and a high of 102, the
					// seed is about 0.99 and is then replaced by 2.
					dCurrentValueHigh = ((High[0] - Open[0]) / Open[0]) * 100;
					dCurrentValueLow = ((Low[0] - Open[0]) / Open[0]) * 100;
					// Writes the session's first open to the NinjaScript output window.
					Print(Open[0]);
				}
				
				if (dCurrentValueHigh < ((High[0] - dHistoricalCurrentValueStart) / dHistoricalCurrentValueStart) * 100)
				{
					dCurrentValueHigh = ((High[0] - dHistoricalCurrentValueStart) / dHistoricalCurrentValueStart) * 100;
				}
				if (dCurrentValueLow > ((Low[0] - dHistoricalCurrentValueStart) / dHistoricalCurrentValueStart) * 100)
				{
					dCurrentValueLow = ((Low[0] - dHistoricalCurrentValueStart) / dHistoricalCurrentValueStart) * 100;
				}
				
				// Draws the gold market-open figure once per day. For a 9:30 open the test is hour
				// 9 and minute 29 or later, and bOpenDrawn stops it repeating on later bars of
				// that hour.
				if(Time[0].Hour == dMarketOpen.Hour && Time[0].Minute >= dMarketOpen.AddMinutes(-1).Minute && !bOpenDrawn)
				{
					 Draw.TextFixed(this, "NetPercentMarket", "\n\n\n" + Math.Round(dCurrentValueLow, 2).ToString() + " % ", TextPosition.TopRight, Brushes.Gold, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
					 bOpenDrawn = true;
				}
				else if (Time[0].Hour == dMarketOpen.AddHours(-9).Hour)
				{
					bOpenDrawn = false;
				}
				
				// The three texts share the top-right corner and are stacked by their leading line
				// breaks. Reusing the same tags replaces the previous text instead of adding more.
				Draw.TextFixed(this, "NetPercent1", "\n\n" + Math.Round(dCurrentValueLow, 2).ToString() + " % ", TextPosition.TopRight, this.eBelowZeroColor, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
				Draw.TextFixed(this, "NetPercent2", "\n" + Math.Round(dCurrentValueHigh, 2).ToString() + " % ", TextPosition.TopRight, this.eAboveZeroColor, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
				Draw.TextFixed(this, "NetPercent3", Math.Round(CurrentValue * 100, 2).ToString() + " % ", TextPosition.TopRight, this.eCurrentPercentColor, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
			}
			// Any exception in the rest of the bar update is caught and dropped, so one bad bar
			// does not stop later calls.
			try
			{
				if (IsFirstTickOfBar)
				{
					// Second-to-last bar of the loaded data. Brushes on the current bar and two
					// bars back are cleared there, and bStartAnalyzing is raised.
					if (CurrentBar == Bars.Count - 2)
					{
						bStartAnalyzing = true;
						BarBrushes[0] = null;
						BarBrushes[2] = null;
					}
					// Clears the previous bar's brush on each new bar, so a blink color only stays
					// on the latest bar. The guard keeps the index valid.
					if (CurrentBar > 1)
					{
						BarBrushes[1] = null;
					}
					
					// Seeds every anchor once, when there are just enough bars for Time[nSwingSize
					// + 1] to exist. All three high anchors start equal, so the first real swing
					// takes one of the branches below.
					if (CurrentBar == nSwingSize + 2)
					{
						dSwingHighestAnchor = High[0];
						dSwingHighestHighTime = Time[nSwingSize + 1];
						
						dSwingHighCurrentAnchor = High[0];
						dSwingCurrentAnchorTime = Time[nSwingSize + 1];
						dSwingLastHighAnchor = High[0];
						
						dSwingLowestAnchor = Low[0];
						dSwingLowestLowTime = Time[nSwingSize + 1];
						
						dSwingLowCurrentAnchor = Low[0];
						dSwingLowCurrentAnchorTime = Time[nSwingSize + 1];
						dSwingLastLowAnchor = Low[0];
					}
					if (IsFirstTickOfBar)
					{
						// Needs nSwingSize + 3 bars before swings are read. This return also skips
						// the candle pattern block further down.
						if (CurrentBar < (nSwingSize + 3))
							return;

						// Moves both ray projections to this bar's time using the last slopes
						// found.
						dY2 = dMSlope * (Time[0].ToOADate() - dX1) + dY1;
						dY2S = dMSlopeS * (Time[0].ToOADate() - dX1S) + dY1S;
						
						if (BarsInProgress == 0)
						{
							// The Swing value is compared with the one saved on the previous bar.
							// When it changes, the else branch saves it and clears
							// bSwingHighFound. On the next bar the values match with the flag
							// still false, so each new swing is handled exactly once, one bar
							// after Swing first reports it.
							if (dSwingHigh == Swing(nSwingSize).SwingHigh[0])
							{
								if (!bSwingHighFound)
								{
									// A swing high makes the high side active for candle coloring
									// and switches the low side off.
									bSwingHighActivated = true;
									bSwingLowActivated = false;
									dHigh0 = dSwingHigh;
									// Trigger level dTicks ticks below the swing high. With 35
									// ticks of 0.25 under a high of 4000, it is 3991.25.
									dSwingPointHigh = dHigh0 - this.dTicks * this.TickSize;
									
									// The pivot is taken as nSwingSize + 1 bars back, because
									// Swing needs nSwingSize later bars to confirm it and this
									// branch runs one bar after that.
									dSwingCurrentAnchorTime = Time[nSwingSize + 1];
									dSwingHighCurrentAnchor = dSwingHigh;
									
									if (dHigh0 > dHigh1)
									{
										bHighUp = true;
									}
									else
									{
										
										bHighUp = false;
									}
									dHigh1 = dHigh0;
									nRangeStartBar = nSwingCurrentBar;
									// Back-fills the plot from the pivot bar to the current bar.
									// With nSwingSize 5 that is indexes 0 through 6, seven bars.
									for (int i = 0; i <= nSwingSize + 1; i++)
									{
										SwingHigh[i] = dSwingHigh;
									}

									if (bShowPrice)
									{
										// The label sits on the pivot bar, nTicksBack ticks above
										// the high.
										Draw.Text(this, CurrentBar.ToString(), dSwingHigh.ToString(), nSwingSize + 1, dSwingHigh + nTicksBack * TickSize, Plots[0].Brush);
									}
									if (bShowLightning2)
									{

										// Wraps the tag number before the next leg is drawn, so
										// tag numbers stay within 0 to nMaxZigZagLines.
										if (nLightning2Count > nMaxZigZagLines)
										{
											nLightning2Count = 0;
										}

										dHighCount ++;
										// First high after a low: a new leg runs from where the
										// last leg ended up to this high.
										if (dHighCount == 1)
										{
											dLowCount = 0;
											x1 = Time[0];
											x2 = tLightningTime;
											y1 = dSwingHigh;
											y2 = dLastLightningYCoord;
											dLastSwingHigh = y1;

											
											// Remembers where this leg starts and which tag it
											// used, so a later, higher high in the same run can
											// redraw the same line.
											dOriginalTime = x2;
											dOriginalYCoord = y2;
											nOriginalLightningCount = nLightning2Count;
											// Higher highs use the up-trend color and lower highs
											// the down-trend color.
											if (bHighUp)
												{
													Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eLongBrushColor, DashStyleHelper.Solid, nLineWidth);
												}
												else
												{
													Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eDownTrendLineColor, DashStyleHelper.Solid, nLineWidth);
													nUpCount = 0;
													nDownCount++;
												}
											nLightning2Count++;
											dLastLightningYCoord = dSwingHigh;
											tLightningTime = Time[0];
											dLastSwingHigh = dSwingHigh;
										}
										else
										{
											// A further high with no low in between: the tag
											// number is reset to this leg's, so Draw.Line replaces
											// the existing leg rather than adding one.
											x1 = Time[0];
											x2 = dOriginalTime;
											y1 = dSwingHigh;
											y2 = dOriginalYCoord;
											nLightning2Count = nOriginalLightningCount;
											
											// The leg is only stretched when the new high tops the
											// leg's extreme. A lower high leaves the line as it
											// is.
											if (dSwingHigh > dLastSwingHigh)
											{
											
												if (bHighUp)
												{
													Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eLongBrushColor, DashStyleHelper.Solid, nLineWidth);
												}
												else
												{
													Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eDownTrendLineColor, DashStyleHelper.Solid, nLineWidth);
												}
												// The count is drawn only when the toggle lands on
												// 1, so a label appears on every other such
												// extension.
												if (!bHighUp && !bLowUp)
												{
													if (nLineCount == 0)
													{
														nLineCount ++;
													}
													else
													{
														nLineCount = 0;
													}
													if (nLineCount > 0)
													{
														Draw.Text(this,CurrentBar.ToString(), nLineCount.ToString(), 0, High[0] + (2*TickSize));
													}
												}
												// Moves the counter one past the reused tag. The
												// else branch does the same, so the next new leg
												// gets a fresh tag either way.
												nLightning2Count++;
												dLastLightningYCoord = dSwingHigh;
												tLightningTime = Time[0];
												dLastSwingHigh = dSwingHigh;
											}
											else
											{
												nLightning2Count++;
											}
										}
									}

									if (bPlaySound)
									{
										// A swing high plays the sell sound file; the PlaySound
										// property hides the inherited method, so the call goes
										// through base.
										base.PlaySound(SellSoundFile);
									}

									
									// Buy-ray logic, for when the new high is below the highest
									// anchor. For example, with a highest of 105, a high of 103
									// draws the ray 105→103. A later 102 redraws it as 105→102. A
									// later 104 is above 102, so it becomes the new highest and
									// gets a yellow arrow.
									if (dSwingHighestAnchor > dSwingHighCurrentAnchor)
									{
										
										if (dSwingHighCurrentAnchor < dSwingLastHighAnchor || nSwingHighCount == 0)
										{
											dSwingLastHighAnchor = dSwingHighCurrentAnchor;
											
											dSwingCurrentAnchorTime = Time[nSwingSize + 1];
											
											nSwingHighCount ++;
											
											Draw.Ray(this, "BuyRay", dSwingHighestHighTime, dSwingHighestAnchor, dSwingCurrentAnchorTime, dSwingHighCurrentAnchor, this.eTrendBuyColor, this.eTrendBuyLineStyle, this.nTrendBuyLineWidth);
											
											dY2 = dSwingHighCurrentAnchor;
											dY1 = dSwingHighestAnchor;
											dX2 = dSwingCurrentAnchorTime.ToOADate();
											dX1 = dSwingHighestHighTime.ToOADate();
											// Slope in price per day between the two anchors. Both
											// anchors use pivot times nSwingSize + 1 bars back, so
											// their x values differ and the divisor is not zero.
											dMSlope = (dY2 - dY1) / (dX2 - dX1);
										}
										
										else if (dSwingHighCurrentAnchor > dSwingLastHighAnchor)
										{

											dSwingHighestAnchor = dSwingHighCurrentAnchor;

											nSwingHighCount = 0;
											
											dSwingCurrentAnchorTime = Time[nSwingSize + 1];
											
											dSwingHighestHighTime = Time[nSwingSize + 1];
											
											dSwingLastHighAnchor = dSwingHighCurrentAnchor;
											// Each arrow uses the same "ADown" tag, so only the
											// latest marker stays on the chart.
											Draw.ArrowDown(this, "ADown", false, Time[nSwingSize + 1], dSwingHighCurrentAnchor, Brushes.Yellow);
										}
									}
									
									else if (dSwingHighestAnchor < dSwingHighCurrentAnchor)
									{
										dSwingHighestAnchor = dSwingHighCurrentAnchor;

										nSwingHighCount = 0;

										dSwingCurrentAnchorTime = Time[nSwingSize + 1];

										dSwingHighestHighTime = Time[nSwingSize + 1];

										dSwingLastHighAnchor = dSwingHighCurrentAnchor;

										Draw.ArrowDown(this, "ADown", false, Time[nSwingSize + 1], dSwingHighCurrentAnchor, Brushes.Green);
									}
								}
								// Runs on later bars while the value is unchanged. It fills
								// nSwingCurrentBar - nRangeStartBar + 1 bars; while the two are
								// equal, that is just the current bar, which carries the level
								// forward one bar at a time.
								if (bSwingHighFound)
								{
									for (int i = 0; i <= (nSwingCurrentBar - nRangeStartBar); i++)
									{
										SwingHigh[i] = dSwingHigh;
									}
								}

								bSwingHighFound = true;
							} 
							else
							{
								// A new value is stored here and handled on the next bar by the
								// first-detection block above.
								dSwingHigh = Swing(nSwingSize).SwingHigh[0];
								bSwingHighFound = false;
							}
							// The swing-low handling mirrors the swing-high block, with the
							// comparisons reversed.
							if (dSwingLow == Swing(nSwingSize).SwingLow[0])
							{
								if (!bSwingLowFound)
								{
									bSwingHighActivated = false;
									bSwingLowActivated = true;
									dLow0 = dSwingLow;
									// Trigger level dTicks ticks above the swing low.
									dSwingPointLow = dLow0 + this.dTicks * this.TickSize;
									
									dSwingLowCurrentAnchor = dSwingLow;
									dSwingLowCurrentAnchorTime = Time[nSwingSize + 1];
									if (dLow0 > dLow1)
									{
										bLowUp = true;
									}
									else
									{
										bLowUp = false;
									}
									dLow1 = dLow0;
									nRangeStartBarLow = nSwingCurrentBar;
									for (int i = 0; i <= nSwingSize + 1; i++)
									{
										SwingLow[i] = dSwingLow;
									}
									if (bShowPrice)
									{
										Draw.Text(this, CurrentBar.ToString(), dSwingLow.ToString(), nSwingSize + 1, dSwingLow - nTicksBack * TickSize, Plots[1].Brush);
									}
									if (bShowLightning2)
									{

										dLowCount++;
										// First low after a high starts a new leg from the last
										// leg's end down to this low.
										if (dLowCount == 1)
										{
											dHighCount = 0;
											x1 = Time[0];
											x2 = tLightningTime;
											y1 = dSwingLow;
											y2 = dLastLightningYCoord;
											
											dOriginalTime = x2;
											dOriginalYCoord = y2;
											nOriginalLightningCount = nLightning2Count;
											
											if (nLightning2Count > nMaxZigZagLines)
											{
												nLightning2Count = 0;
											}
											

											if (bLowUp)
											{
												Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eLongBrushColor, DashStyleHelper.Solid, nLineWidth);
												nDownCount = 0;
												nUpCount ++;
											}
											else
											{
												Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eDownTrendLineColor, DashStyleHelper.Solid, nLineWidth);
												nUpCount ++;
											}
											
											// nLineCount toggles when both the latest highs and
											// lows are rising.
											if (bHighUp && bLowUp)
											{
												if (nLineCount == 0)
												{
													nLineCount = 1;
												}
												else
												{
													nLineCount = 0;
												}
											}
											
											nLightning2Count++;
											dLastLightningYCoord = dSwingLow;
											tLightningTime = Time[0];
											dLastSwingLow = dSwingLow;
										}
										else
										{
											x1 = Time[0];
											x2 = dOriginalTime;
											y1 = dSwingLow;
											y2 = dOriginalYCoord;
											nLightning2Count = nOriginalLightningCount;
											
											// A down leg is only stretched when the new low goes
											// below the leg's extreme.
											if (dSwingLow < dLastSwingLow)
											{

												if (bLowUp)
												{
													Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eLongBrushColor, DashStyleHelper.Solid, nLineWidth);
												}
												else
												{
													Draw.Line(this, "Line" + nLightning2Count.ToString(), false, x1, y1, x2, y2, this.eDownTrendLineColor, DashStyleHelper.Solid, nLineWidth);
												}
												nLightning2Count++;
												dLastLightningYCoord = dSwingLow;
												tLightningTime = Time[0];
												dLastSwingLow = dSwingLow;
											}
											else
											{
												nLightning2Count++;
											}
										}
									}
											if (bPlaySound)
											{
												// A swing low plays the buy sound file.
												base.PlaySound(BuySoundFile);
											}
										
											
										
									
									
									


									// Sell-ray logic mirrors the buy ray. For example, with a
									// lowest of 95, lows of 97 and then 98 draw rays 95→97 and
									// 95→98. A later 96 is below 98, so it becomes the new lowest
									// without an arrow.
									if (dSwingLowestAnchor < dSwingLowCurrentAnchor)
									{
										if (dSwingLowCurrentAnchor > dSwingLastLowAnchor || nSwingLowCount == 0)
										{
											dSwingLastLowAnchor = dSwingLowCurrentAnchor;
											
											dSwingLowCurrentAnchorTime = Time[nSwingSize + 1];
											
											nSwingLowCount ++;
											
											Draw.Ray(this, "SellRay", dSwingLowestLowTime, dSwingLowestAnchor, dSwingLowCurrentAnchorTime, dSwingLowCurrentAnchor, this.eTrendSellColor, this.eTrendSellLineStyle, this.nTrendSellLineWidth);
											
											
											
											dY2S = dSwingLowCurrentAnchor;
											dY1S = dSwingLowestAnchor;
											dX2S = dSwingLowCurrentAnchorTime.ToOADate();
											dX1S = dSwingLowestLowTime.ToOADate();
											// Slope of the sell ray in price per day, used to
											// project dY2S on later bars.
											dMSlopeS = (dY2S - dY1S) / (dX2S - dX1S);
										}
										
										else if (dSwingLowCurrentAnchor < dSwingLastLowAnchor)
										{
											dSwingLowestAnchor = dSwingLowCurrentAnchor;

											nSwingLowCount = 0;

											dSwingLowCurrentAnchorTime = Time[nSwingSize + 1];

											dSwingLowestLowTime = Time[nSwingSize + 1];

											dSwingLastLowAnchor = dSwingLowCurrentAnchor;
										}
									}
									
									else if (dSwingLowestAnchor > dSwingLowCurrentAnchor)
									{
										dSwingLowestAnchor = dSwingLowCurrentAnchor;

										nSwingLowCount = 0;

										dSwingLowCurrentAnchorTime = Time[nSwingSize + 1];

										dSwingLowestLowTime = Time[nSwingSize + 1];

										dSwingLastLowAnchor = dSwingLowCurrentAnchor;
									}
								}
								if (bSwingLowFound)
								{
									for (int i = 0; i <= (nSwingCurrentBar - nRangeStartBarLow); i++)
									{
										SwingLow[i] = dSwingLow;
									}
								}

								bSwingLowFound = true;
							} 
							else
							{
								dSwingLow = Swing(nSwingSize).SwingLow[0];
								bSwingLowFound = false;
							}
						}


						
					}
					// Candle pattern scan on the first tick of a bar. It looks for a bullish or
					// bearish two-bar reversal near the swing range and draws a bar, box and entry
					// line for each hit.
					if (bDisplayCandle)
					{
						//this will analyze candlestick patterns and draw boxes around found candles
						
						//if the current bar more than 1 bar
						if (CurrentBar < 1) 
							return;

						//if current bar higher than the previous bar
						if (Close[0] > Open[1])
						{
							//if the previous bar is down or transitioning
							if (Open[1] > Close[1] || Close[1] == Open[1])
							{
							
								//check the current candle, if it is up. 
								if (Open[0] < Close[0])
								{   
								
							//create two new veriables called hightemp and lowtemp
							double hightemp = 0;
							// hightemp and lowtemp become the highest high and lowest low of the
							// two bars. Ties fall to the current bar, which has the same value.
							double lowtemp = 0;
							//if current bar is highter than previous bar
							if (High[0] > High[1])
							{
								//set hightemp to Current High
								hightemp = High[0];
								}else if (High[0] < High[1])  //else if current high is lower than previous high
								{
									//set hightemp to previous high
									hightemp = High[1];
								}
								else //if high of both bars the same
								{
									//set hightemp to High of current
									hightemp = High[0];
								}
								//IF LOW of current bar low than the low of previous bar
								if (Low[0] < Low[1])
								{
									//set lowtemp to Low of current bar
									lowtemp = Low[0];
								}else if (Low[0] > Low[1])//if low of current bar is hightr than previous bar
									{
										//set lowtemp to low of previous bar
										lowtemp = Low[1];
									}
									else //else to set lowtemp to low of current bar
									{
										lowtemp = Low[0];
									}
									//vertical line X coordinate
					double x = (Time[0].ToOADate()+Time[1].ToOADate())/2;
					 // Vertical marker x position, halfway between the two bar times, computed
					 // through OLE Automation dates.
					 DateTime MyTime = DateTime.FromOADate(x);
							//used to measure the percentage of what is above the low or current bar of the range and compares to threshold
							double dOpenQuality = (Open[1] - lowtemp) / (hightemp - lowtemp);
							//used to measure the close of the current bar and compares to threshold
							double dCloseQuality = (Close[0] - Low[0]) / (High[0] - Low[0]);
							
							//used to measure the percent from previous level of retrace and compares to threshold
							double dRetraceQuality = (High[0] - dSwingLow) / (dSwingHigh - dSwingLow);
							
							// Open quality places the prior open inside the two-bar range: for a
							// range of 100 to 110 and an open of 104 it is 0.4, which passes the
							// default 30%. Close quality needs the close in the upper part of its
							// own bar; a bar with no range gives NaN, which fails every
							// comparison. Retrace quality places the current high between the last
							// swing low and high.
							double dEntryLinePositionUp = 0;
							// ThirtyEight puts the entry 61.8% up from the range low, Fifty at the
							// midpoint, and SixtyOne 38.2% up. For a range of 100 to 110 that
							// gives 106.18, 105 and 103.82.
							if (eSwingRetracement == eEnumMSwingRetracement1.ThirtyEight)
							{
								dEntryLinePositionUp = ((hightemp - lowtemp) * .618) + lowtemp;
							}
							if (eSwingRetracement == eEnumMSwingRetracement1.Fifty)
							{
								dEntryLinePositionUp = ((hightemp - lowtemp) / 2) + lowtemp;
							}
							if (eSwingRetracement == eEnumMSwingRetracement1.SixtyOne)
							{
								dEntryLinePositionUp = ((hightemp - lowtemp) * .382) + lowtemp;
							}
								
								//if the previous high reached the minimum threshold for acceptance, and check the size of the rectangle for quality, and check the opening of the bar with the previous low to accept the quality of the candle.
								if (dOpenQuality >= dOpenPositon/100 && dCloseQuality > dClosePosition/100 && dRetraceQuality < dSwingRetraceThreshold/100)
								{
									//draw rectancle
									//draw Line
									Draw.Line(this, "LineUp" + CurrentBar.ToString(), false, MyTime, hightemp, MyTime, lowtemp, this.eUpSwingColor, DashStyleHelper.Solid, 3);
									// The box spans the prior open to the current close across
									// both bars, with opacity 100.
									Draw.Rectangle(this, "Rect1" + CurrentBar.ToString(), false, Time[0], Open[1], Time[1], Close[0], this.eUpSwingColor, this.eUpSwingColor, 100);
									// The entry line reaches 5 * BarsPeriod.Value minutes past the
									// bar, which equals five bars only on minute charts.
									Draw.Line(this, "entryline1" + CurrentBar.ToString(), false, MyTime, dEntryLinePositionUp, Time[0].AddMinutes(5 * BarsPeriod.Value), dEntryLinePositionUp, this.eUpSwingColor, DashStyleHelper.Solid, 3);
								}
								}//end down candle chcek
	
							}
						}
						//if the current bar is lower than the open of the previous bar
						if (Close[0] < Open[1])
						{
							//if the previous bar is up or transitioning
							if (Open[1] < Close[1] || Close[1] == Open[1])
							{
							
								//check the current candle, if it is down. 
								if (Open[0] > Close[0])
								{   
								
							
							//create two new veriables called hightemp and lowtemp
							double hightemp = 0;
							// Bearish mirror: same two-bar high and low, with the current bar
							// required to be down after an up or flat prior bar.
							double lowtemp = 0;
							//if current bar is highter than previous bar
							if (High[0] > High[1])
							{
								//set hightemp to Current High
								hightemp = High[0];
								}else if (High[0] < High[1])  //else if current high is lower than previous high
								{
									//set hightemp to previous high
									hightemp = High[1];
								}
								else //if high of both bars the same
								{
									//set hightemp to High of current
									hightemp = High[0];
								}
								//IF LOW of current bar low than the low of previous bar
								if (Low[0] < Low[1])
								{
									//set lowtemp to Low of current bar
									lowtemp = Low[0];
								}else if (Low[0] > Low[1])//if low of current bar is hightr than previous bar
									{
										//set lowtemp to low of previous bar
										lowtemp = Low[1];
									}
									else //else to set lowtemp to low of current bar
									{
										lowtemp = Low[0];
									}
								//vertical line X coordinate
								double x = (Time[0].ToOADate()+Time[1].ToOADate())/2;
								 DateTime MyTime = DateTime.FromOADate(x);
												
							//used to measure the percentage of what is above the low or current bar of the range and compares to threshold
							double dOpenQuality = (hightemp - Open[1]) / (hightemp - lowtemp);
							//used to measure the close of the current bar and compares to threshold
							double dCloseQuality = (High[0] - Close[0]) / (High[0] - Low[0]);
							
							//used to measure the percent from previous level of retrace and compares to threshold
							double dRetraceQuality = (dSwingHigh - Low[0]) / (dSwingHigh - dSwingLow);
							
							
							// In the bearish case, open quality is measured down from the range
							// high, close quality down from the bar high, and retrace quality from
							// the swing high down to the current low. The thresholds are the same.
							double dEntryLinePosition = 0;
							if (eSwingRetracement == eEnumMSwingRetracement1.ThirtyEight)
							{
								// Mirror of the bullish placements: for a range of 100 to 110,
								// ThirtyEight gives 103.82, Fifty 105 and SixtyOne 106.18.
								dEntryLinePosition = ((hightemp - lowtemp) * .382) + lowtemp;
							}
							if (eSwingRetracement == eEnumMSwingRetracement1.Fifty)
							{
								dEntryLinePosition = ((hightemp - lowtemp) /2) + lowtemp;
							}
							if (eSwingRetracement == eEnumMSwingRetracement1.SixtyOne)
							{
								dEntryLinePosition = ((hightemp - lowtemp) * .618) + lowtemp;
							}
							
								
								//if the previous high reached the minimum threshold for acceptance, and check the size of the rectangle for quality, and check the opening of the bar with the previous low to accept the quality of the candle.
								if (dOpenQuality >= dOpenPositon/100  && dCloseQuality > dClosePosition/100 && dRetraceQuality < dSwingRetraceThreshold/100)
								{
									//draw rectancle
									//draw Line
									Draw.Line(this, "LineDown" + CurrentBar.ToString(), false, MyTime, hightemp, MyTime, lowtemp, this.eDownSwingColor, DashStyleHelper.Solid, 3);
									Draw.Rectangle(this, "RectDown" + CurrentBar.ToString(), false, Time[0], Open[1], Time[1], Close[0], this.eDownSwingColor, this.eDownSwingColor, 100);
									// Tags carry CurrentBar, so the marks from each bar stay on
									// the chart and are not replaced by later ones.
									Draw.Line(this, "entrylineDown" + CurrentBar.ToString(), false, MyTime, dEntryLinePosition, Time[0].AddMinutes(5 * BarsPeriod.Value), dEntryLinePosition, this.eDownSwingColor, DashStyleHelper.Solid, 3);
								}
								}//end DOWN candle chcek
	
								
							}
						}
						
					}
				}
				else
				{
					// Later ticks of a bar update the session extremes from the live percent and
					// redraw the three texts with the same tags used on history.
					if (this.bDisplayText)
					{
						if (CurrentValue * 100 > dCurrentValueHigh)
						{
							dCurrentValueHigh = CurrentValue * 100;
						}
						if (CurrentValue * 100 < dCurrentValueLow)
						{
							dCurrentValueLow = CurrentValue * 100;
						}
						// Realtime draws the market-open figure on ticks whose minute is exactly
						// one before the open minute, for example 9:29 for a 9:30 open.
						if (Time[0].Hour == dMarketOpen.Hour && Time[0].Minute == dMarketOpen.AddMinutes(-1).Minute)
						{
							 Draw.TextFixed(this, "NetPercentMarket", "\n\n\n" + Math.Round(dCurrentValueLow, 2).ToString() + " % ", TextPosition.TopRight, Brushes.Gold, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
						}
						Draw.TextFixed(this, "NetPercent1", "\n\n" + Math.Round(dCurrentValueLow, 2).ToString() + " % ", TextPosition.TopRight, this.eBelowZeroColor, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
						Draw.TextFixed(this, "NetPercent2", "\n" + Math.Round(dCurrentValueHigh, 2).ToString() + " % ", TextPosition.TopRight, this.eAboveZeroColor, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
						Draw.TextFixed(this, "NetPercent3", Math.Round(CurrentValue * 100, 2).ToString() + " % ", TextPosition.TopRight, this.eCurrentPercentColor, fixedTextFont, Brushes.Transparent, Brushes.Transparent, 0);
					}
					
					// Picks the trigger offset from the size of today's move, whichever direction
					// it goes. With the default values, a move of 0.7% falls in the second band
					// and gives 75 ticks.
					if (Math.Abs(CurrentValue) < .005)
					{
						dTicks = nMarketAnalyzer1;
					}
					else if (Math.Abs(CurrentValue) < .01)
					{
						dTicks = nMarketAnalyzer2;
					}
					else if (Math.Abs(CurrentValue) < .015)
					{
						dTicks = nMarketAnalyzer3;
					}
					else
					{
						dTicks = nMarketAnalyzer4;
					}
					// Recomputes both trigger levels once per activation from the latest swings
					// and the band chosen above. After that, only a new swing moves them.
					if (!bSwingActivated)
					{
						bSwingActivated = true;
						dSwingPointHigh = dHigh0 - this.dTicks * this.TickSize;
						dSwingPointLow = dLow0 + this.dTicks * this.TickSize;
					}
				}
			}
			catch
			{
			}
		}

				
		/// <summary>
		/// Named like the inherited PlaySound method, which is why the sound calls above use base.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Play Sound", GroupName = "Sounds", Order = 1)]
		public bool PlaySound
		{ get{return bPlaySound;} set{bPlaySound = value;}} bool bPlaySound = false;

		[Display(Name="Buy Alert sound", Order=2, GroupName="Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string BuySoundFile {get; set; }

		[Display(Name="Sell Alert sound", Order=3, GroupName="Sounds")]
		[PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter="Wav Files (*.wav)|*.wav")]
		public string SellSoundFile { get; set; }

		/// <summary>
		/// Exposes plot 0 so other scripts can read swing-high levels. It is hidden from the grid
		/// and from XML.
		/// </summary>
		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> SwingHigh
		{
			get { return Values[0]; }
		}

		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> SwingLow
		{
			get { return Values[1]; }
		}
		
		
		
		#region Variables

		/// <summary>
		/// Backing fields for the properties, with their defaults. Most setters below clamp to at
		/// least 1.
		/// </summary>
		private int					nMaxZigZagLines				= 100;
		private int					nSwingSize					= 5;
		
		
		private Brush				eLongBrushColor				= Brushes.Green;
		private Brush				eDownTrendLineColor		= Brushes.Red;
		private int					nLineWidth					= 1;

		private int					nTicksBack					= 4;

		
		private Brush				eSwingHighColor				= Brushes.Tomato;
		private int					nSwingHighLineWidth			= 2;



		private Brush				eSwingLowColor				= Brushes.LimeGreen;
		private int					nSwingLowLineWidth			= 2;


		

		private Brush				eTrendBuyColor				= Brushes.LimeGreen;
		private int					nTrendBuyLineWidth			= 2;



		private Brush				eTrendSellColor				= Brushes.Tomato;
		
		private int					nTrendSellLineWidth			= 2;

		
		/// <summary>
		/// Tick offsets for moves under 0.5%, under 1%, under 1.5%, and above that, in that order.
		/// </summary>
		private int					nMarketAnalyzer1			= 35;
		private int					nMarketAnalyzer2			= 75;
		
		private int					nMarketAnalyzer3			= 105;
		private int					nMarketAnalyzer4			= 120;

		
		/// <summary>
		/// Painted when price sits at or below the high trigger level. The grid labels this brush
		/// "Low Warning Color".
		/// </summary>
		private Brush				eMarketAnalyzerSwingHigh    = Brushes.LavenderBlush;


		/// <summary>
		/// Painted when price sits at or above the low trigger level.
		/// </summary>
		private Brush				eMarketAnalyzerSwingLow		= Brushes.RoyalBlue;


		private bool				bDisplayText				= true;

		
		
		private int					nFixedTextFontSize			= 25;



		private Brush				eAboveZeroColor  = Brushes.LimeGreen;


		private Brush				eBelowZeroColor				= Brushes.Tomato;


		

		private Brush				eCurrentPercentColor		= Brushes.White;



		/// <summary>
		/// Percent thresholds for the candle pattern. They are divided by 100 before being compared
		/// with the 0–1 quality ratios.
		/// </summary>
		double					dOpenPositon				= 30;
		
		double					dClosePosition				= 50;
		
		double					dSwingRetraceThreshold		= 50;

		
		private Brush				eUpSwingColor				= Brushes.HotPink;


		private Brush				eDownSwingColor				= Brushes.Azure;


		#endregion

		#region showlighting 2
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Swing Line", GroupName="TrendLine", Order=0)]
		public bool ShowLightning2
		{ get{return bShowLightning2;} set{bShowLightning2 = value;}} bool bShowLightning2 = false;
		#endregion
		#region MaxLines

		[Display(ResourceType = typeof(Custom.Resource), Name="Max Lines Drawn", GroupName="TrendLine", Order=4)]
		public int MaxZigZagLines
		{
			get { return nMaxZigZagLines; }
			set { nMaxZigZagLines = Math.Max(1, value); }
		}
		#endregion


		#region swing size
		/// <summary>
		/// Marks SwingSize as a script parameter, so it is part of how the indicator is created
		/// from other scripts.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(ResourceType = typeof(Custom.Resource), Name="Swing Size", GroupName="Swing", Order=2)]
		public int SwingSize
		{
			get { return nSwingSize; }
			set { nSwingSize = Math.Max(1, value); }
		}
		#endregion


		#region long Lines
		/// <summary>
		/// Brushes are skipped by XML serialization; the string property below saves and restores
		/// the brush instead.
		/// </summary>
		[XmlIgnore()]		
		[Display(Name="Up Trend Line Color", Description="", GroupName="TrendLine", Order=1)]
		public Brush LongColor
		{ get{return eLongBrushColor;} set{eLongBrushColor = value;}}

		
		[Browsable(false)]
		public string LongColorSerialize
		{ get{return Serialize.BrushToString(eLongBrushColor);} set{eLongBrushColor = Serialize.StringToBrush(value);}}
		#endregion

		#region pup trend lightning color
		/// <summary>
		/// Despite the property name, this backs eDownTrendLineColor, which colors legs drawn when
		/// the highs or lows are not rising.
		/// </summary>
		[XmlIgnore()]		
		[Display(ResourceType = typeof(Custom.Resource), Name="Down Trend Line Color", GroupName="TrendLine", Order=2)]
		public Brush UpTrendLightningColor
		{ get{return eDownTrendLineColor;} set{eDownTrendLineColor = value;}}

		
		[Browsable(false)]
		public string pUpTrendLightningColorSerialize
		{ get{return Serialize.BrushToString(eDownTrendLineColor);} set{eDownTrendLineColor = Serialize.StringToBrush(value);}}
		#endregion

		#region lineWidth
		[Display(ResourceType = typeof(Custom.Resource), Name="Line Width", GroupName="TrendLine", Order=3)]
		public int LineWidth
		{
			get { return nLineWidth; }
			set { nLineWidth = Math.Max(1, value); }
		}
		#endregion


		#region Show Price

		[Display(ResourceType = typeof(Custom.Resource), Name="Show Price", GroupName="Price", Order=1)]
		public bool ShowPrice
		{ get{return bShowPrice;} set{bShowPrice = value;}} bool bShowPrice = true;
		#endregion



		#region Ticks Back
		[Display(ResourceType = typeof(Custom.Resource), Name="Price Offset in Ticks ", GroupName="Price", Order=5)]
		public int TicksBack
		{
			get { return nTicksBack; }
			set { nTicksBack = Math.Max(1, value); }
		}
		#endregion


		#region swing High
		[XmlIgnore()]		
		[Display(Name="Swing High Color", Description="", GroupName="Swing High", Order=1)]
		public Brush SwingHighColor
		{ get{return eSwingHighColor;} set{eSwingHighColor = value;}}

		
		[Browsable(false)]
		public string eSwingHighColorSerialize
		{ get{return Serialize.BrushToString(eSwingHighColor);} set{eSwingHighColor = Serialize.StringToBrush(value);}}


		[Display(ResourceType = typeof(Custom.Resource), Name="Swing High Line Style", GroupName="Swing High", Order=2)]
		public DashStyleHelper SwingHighLineStyle
		{ get{return eSwingHighLineStyle;} set{eSwingHighLineStyle = value;}} DashStyleHelper eSwingHighLineStyle = DashStyleHelper.Solid;


		#region lineSize

		[Display(Name="Swing High Line Width", Order=3, GroupName="Swing High")]
		public int SwingHighLineWidth
		{
			get { return nSwingHighLineWidth; }
			set { nSwingHighLineWidth = Math.Max(1, value); }
		}
		#endregion
		#endregion




		#region swing Low
		[XmlIgnore()]		
		[Display(Name="Swing Low Color", Description="", GroupName="Swing Low", Order=1)]
		public Brush SwingLowColor
		{ get{return eSwingLowColor;} set{eSwingLowColor = value;}}

		
		[Browsable(false)]
		public string eSwingLowColorSerialize
		{ get{return Serialize.BrushToString(eSwingLowColor);} set{eSwingLowColor = Serialize.StringToBrush(value);}}


		[Display(ResourceType = typeof(Custom.Resource), Name="Swing Low Line Style", GroupName="Swing Low", Order=2)]
		public DashStyleHelper SwingLowLineStyle
		{ get{return eSwingLowLineStyle;} set{eSwingLowLineStyle = value;}} DashStyleHelper eSwingLowLineStyle = DashStyleHelper.Solid;


		#region lineSize

		[Display(Name="Swing Low Line Width", Order=3, GroupName="Swing Low")]
		public int SwingLowLineWidth
		{
			get { return nSwingLowLineWidth; }
			set { nSwingLowLineWidth = Math.Max(1, value); }
		}
		#endregion
		#endregion






		#region TrendBuy
		[XmlIgnore()]		
		[Display(Name="Trend Buy Color", Description="", GroupName="Trend Buy", Order=1)]
		public Brush TrendBuyColor
		{ get{return eTrendBuyColor;} set{eTrendBuyColor = value;}}

		
		[Browsable(false)]
		public string eTrendBuyColorSerialize
		{ get{return Serialize.BrushToString(eTrendBuyColor);} set{eTrendBuyColor = Serialize.StringToBrush(value);}}


		[Display(ResourceType = typeof(Custom.Resource), Name="Trend Buy Line Style", GroupName="Trend Buy", Order=2)]
		public DashStyleHelper TrendBuyLineStyle
		{ get{return eTrendBuyLineStyle;} set{eTrendBuyLineStyle = value;}} DashStyleHelper eTrendBuyLineStyle = DashStyleHelper.Solid;


		#region lineSize

		[Display(Name="Trend Buy Line Width", Order=3, GroupName="Trend Buy")]
		public int TrendBuyLineWidth
		{
			get { return nTrendBuyLineWidth; }
			set { nTrendBuyLineWidth = Math.Max(1, value); }
		}
		#endregion
		#endregion


		#region TrendSell
		[XmlIgnore()]		
		[Display(Name="Trend Sell Color", Description="", GroupName="Trend Sell", Order=1)]
		public Brush TrendSellColor
		{ get{return eTrendSellColor;} set{eTrendSellColor = value;}}

		
		[Browsable(false)]
		public string eTrendSellColorSerialize
		{ get{return Serialize.BrushToString(eTrendSellColor);} set{eTrendSellColor = Serialize.StringToBrush(value);}}


		[Display(ResourceType = typeof(Custom.Resource), Name="Trend Sell Line Style", GroupName="Trend Sell", Order=2)]
		public DashStyleHelper TrendSellLineStyle
		{ get{return eTrendSellLineStyle;} set{eTrendSellLineStyle = value;}} DashStyleHelper eTrendSellLineStyle = DashStyleHelper.Solid;


		#region lineSize

		[Display(Name="Trend Sell Line Width", Order=3, GroupName="Trend Sell")]
		public int TrendSellLineWidth
		{
			get { return nTrendSellLineWidth; }
			set { nTrendSellLineWidth = Math.Max(1, value); }
		}
		#endregion
		#endregion
		










		#region
		/// <summary>
		/// Turns the blinking bar colors from changeColor on or off.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Candle Color", GroupName="Market Analyzer in Ticks", Order=0)]
		public bool DisplayCandleColors
		{ get{return bDisplayCandleColors;} set{bDisplayCandleColors = value;}} bool bDisplayCandleColors = true;


		#region markerComp1
		/// <summary>
		/// Tick offset used when the absolute move is below 0.5%.
		/// </summary>
		[Display(Name="Under .5%", Order=1, GroupName="Market Analyzer in Ticks")]
		public int MarketAnalyzer1
		{
			get { return nMarketAnalyzer1; }
			set { nMarketAnalyzer1 = Math.Max(1, value); }
		}
		#endregion
		#endregion

		#region 
		#region markerComp2

		[Display(Name=".5% % to 1%", Order=2, GroupName="Market Analyzer in Ticks")]
		public int MarketAnalyzer2
		{
			get { return nMarketAnalyzer2; }
			set { nMarketAnalyzer2 = Math.Max(1, value); }
		}
		#endregion
		#endregion

		#region 
		#region markerComp3

		[Display(Name="1% to 1.5%", Order=3, GroupName="Market Analyzer in Ticks")]
		public int MarketAnalyzer3
		{
			get { return nMarketAnalyzer3; }
			set { nMarketAnalyzer3 = Math.Max(1, value); }
		}
		#endregion
		#endregion

		#region 
		#region markerComp4

		[Display(Name="Over 1.5%", Order=4, GroupName="Market Analyzer in Ticks")]
		public int MarketAnalyzer4
		{
			get { return nMarketAnalyzer4; }
			set { nMarketAnalyzer4 = Math.Max(1, value); }
		}
		#endregion
		#endregion

		#region 
		#region Market Analyzer above threshold candle color
		[XmlIgnore()]		
		[Display(Name="Low Warning Color", Description="", GroupName="Market Analyzer in Ticks", Order=5)]
		public Brush MarketAnalyzerSwingHigh
		{ get{return eMarketAnalyzerSwingHigh;} set{eMarketAnalyzerSwingHigh = value;}}


		[Browsable(false)]
		public string eMarketAnalyzerSwingHighSerialize
		{ get{return Serialize.BrushToString(eMarketAnalyzerSwingHigh);} set{eMarketAnalyzerSwingHigh = Serialize.StringToBrush(value);}}
		#endregion
		#endregion

		#region Market Analyzer below threshold candle color
		[XmlIgnore()]		
		[Display(Name="High Warning Color", Description="", GroupName="Market Analyzer in Ticks", Order=6)]
		public Brush MarketAnalyzerSwingLow
		{ get{return eMarketAnalyzerSwingLow;} set{eMarketAnalyzerSwingLow = value;}}
		
		[Browsable(false)]
		public string eMarketAnalyzerSwingLowSerialize
		{ get{return Serialize.BrushToString(eMarketAnalyzerSwingLow);} set{eMarketAnalyzerSwingLow = Serialize.StringToBrush(value);}}
		#endregion
		#region 
		#region Show Percent

		/// <summary>
		/// Turns the top-right percent texts on or off on later realtime ticks. Historical bars
		/// draw them whatever this is set to.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Show Percent", GroupName="Market Analyzer in Ticks", Order=7)]
		public bool DisplayText
		{ get{return bDisplayText;} set{bDisplayText = value;}} 
		#endregion
		#endregion

		#region 
		#region fixedSize
		[Display(Name="Font Size", Order=8, GroupName="Market Analyzer in Ticks")]
		public int FixedTextFontSize
		{
			get { return nFixedTextFontSize; }
			set { nFixedTextFontSize = Math.Max(1, value); }
		}
		#endregion
		#endregion

		#region 
		#region above zero color

		[XmlIgnore()]		
		[Display(Name="Above Zero Color", Description="", GroupName="Market Analyzer in Ticks", Order=9)]
		public Brush AboveZeroColor
		{ get{return eAboveZeroColor;} set{eAboveZeroColor = value;}}

		
		[Browsable(false)]
		public string eAboveZeroColorSerialize
		{ get{return Serialize.BrushToString(eAboveZeroColor);} set{eAboveZeroColor = Serialize.StringToBrush(value);}}
		#endregion
		#endregion

		#region
		#region below zero color
		[XmlIgnore()]		
		[Display(Name="Below Zero Color", Description="", GroupName="Market Analyzer in Ticks", Order=10)]
		public Brush BelowZeroColor
		{ get{return eBelowZeroColor;} set{eBelowZeroColor = value;}}

		
		[Browsable(false)]
		public string eBelowZeroColorSerialize
		{ get{return Serialize.BrushToString(eBelowZeroColor);} set{eBelowZeroColor = Serialize.StringToBrush(value);}}
		#endregion
		#endregion

		#region
		#region Current percent color
		[XmlIgnore()]		
		[Display(Name="Current Percent Color", Description="", GroupName="Market Analyzer in Ticks", Order=11)]
		public Brush CurrentPercentColor
		{ get{return eCurrentPercentColor;} set{eCurrentPercentColor = value;}}

		
		[Browsable(false)]
		public string eCurrentPercentColorSerialize
		{ get{return Serialize.BrushToString(eCurrentPercentColor);} set{eCurrentPercentColor = Serialize.StringToBrush(value);}}
		#endregion
		#endregion

		#region
		#region candle on off switch

		[Display(ResourceType = typeof(Custom.Resource), Name="Display Candle", GroupName="Swing Alert Candle", Order=0)]
		public bool DisplayCandle
		{ get{return bDisplayCandle;} set{bDisplayCandle = value;}} bool bDisplayCandle = false;
		#endregion
		#endregion

		#region open position percentage
		[Display(Name="Open Position Percentage", Order=1, GroupName="Swing Alert Candle")]
		public double OpenPositon
		{
			get { return dOpenPositon; }
			set { dOpenPositon = Math.Max(1, value); }
		}
		#endregion
		#region closeposition percentage

		[Display(Name="Close Position Percentage", Order=2, GroupName="Swing Alert Candle")]
		public double ClosePosition
		{
			get { return dClosePosition; }
			set { dClosePosition = Math.Max(1, value); }
		}
		#endregion

		#region swingTrend retracement
		[Display(Name="Swing Retrace Threshold", Order=3, GroupName="Swing Alert Candle")]
		public double SwingRetraceThreshold
		{
			get { return dSwingRetraceThreshold; }
			set { dSwingRetraceThreshold = Math.Max(1, value); }
		}
		#endregion

		#region up swing
		[XmlIgnore()]		
		[Display(Name="Up Swing Color", Description="", GroupName="Swing Alert Candle", Order=4)]
		public Brush UpSwingColor
		{ get{return eUpSwingColor;} set{eUpSwingColor = value;}}

		
		[Browsable(false)]
		public string eUpSwingColorSerialize
		{ get{return Serialize.BrushToString(eUpSwingColor);} set{eUpSwingColor = Serialize.StringToBrush(value);}}
		#endregion

		#region Down swing
		[XmlIgnore()]		
		[Display(Name="Down Swing Color", Description="", GroupName="Swing Alert Candle", Order=5)]
		public Brush DownSwingColor
		{ get{return eDownSwingColor;} set{eDownSwingColor = value;}}

		
		[Browsable(false)]
		public string eDownSwingColorSerialize
		{ get{return Serialize.BrushToString(eDownSwingColor);} set{eDownSwingColor = Serialize.StringToBrush(value);}}
		#endregion

		#region retracement amount
		/// <summary>
		/// Chooses where the candle entry line sits. An unset value is the enum's first member,
		/// ThirtyEight.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Candle Retrace amount", GroupName="Swing Alert Candle", Order=6)]
		public eEnumMSwingRetracement1 eSwingRetracement
		{ get; set;}
		public enum eEnumMSwingRetracement1
		{
			ThirtyEight,
			Fifty,
			SixtyOne
		}
		#endregion
		
		#region market open time

		/// <summary>
		/// Only the hour and minute are read, for the once-per-day market-open figure.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(ResourceType = typeof(Custom.Resource), Name="Market Open", GroupName="Market Open Time", Order=1)]
		public DateTime dMarketOpen
		{ get; set; }
		#endregion
		/// <summary>
		/// Keeps CurrentValue as the last trade's change from the prior close, in the unit set by
		/// Unit.
		/// </summary>
		protected override void OnMarketData(MarketDataEventArgs marketDataUpdate)
		{
			// Only last-price updates are processed
			if (marketDataUpdate.IsReset)
			{
				// A reset stores double.MinValue. Its absolute value is above every band, so the
				// next tick band check picks nMarketAnalyzer4.
				CurrentValue = double.MinValue;
				return;
			}
			// Only last-trade updates with a known prior close go on; a null close would break
			// every case below.
			if (marketDataUpdate.MarketDataType != MarketDataType.Last || marketDataUpdate.Instrument.MarketData.LastClose == null)
				return;

			bool isFound;
			double rate		= 0;

			// rate stays 0 when no account is set, and only the Currency case multiplies by it.
			if (account != null)
				rate = marketDataUpdate.Instrument.GetConversionRate(MarketDataType.Bid, account.Denomination, out isFound);

			switch (Unit)
			{
				case PerformanceUnit.Percent:
					// Fractional change: a last close of 100 and a price of 101 give 0.01.
					CurrentValue = (marketDataUpdate.Price - marketDataUpdate.Instrument.MarketData.LastClose.Price) / marketDataUpdate.Instrument.MarketData.LastClose.Price;
					break;
				case PerformanceUnit.Pips:
					// Ticks from the prior close, scaled by 0.1 for forex.
					CurrentValue = (marketDataUpdate.Price - marketDataUpdate.Instrument.MarketData.LastClose.Price) / Instrument.MasterInstrument.TickSize * (Instrument.MasterInstrument.InstrumentType == InstrumentType.Forex ? .1 : 1);
					break;
				case PerformanceUnit.Ticks:
					CurrentValue = (marketDataUpdate.Price - marketDataUpdate.Instrument.MarketData.LastClose.Price) / Instrument.MasterInstrument.TickSize;
					break;
				case PerformanceUnit.Currency:
					// Money value of the move: points × point value × rate, times the lot size for
					// forex (1000 with no account).
					CurrentValue = (marketDataUpdate.Price - marketDataUpdate.Instrument.MarketData.LastClose.Price) * Instrument.MasterInstrument.PointValue * rate * (Instrument.MasterInstrument.InstrumentType == InstrumentType.Forex ? (account != null ? account.ForexLotSize : 1000) : 1);
					break;
				case PerformanceUnit.Points:
					CurrentValue = (marketDataUpdate.Price - marketDataUpdate.Instrument.MarketData.LastClose.Price);
					break;
			}
		}
		
		[Browsable(false)]
		public PerformanceUnit Unit { get; set; }

		private void MyCustomHandler(Object state)
		{

		}
		
		
		/// <summary>
		/// Both template flags are only acted on during Configure.
		/// </summary>
		[Display(ResourceType = typeof(Custom.Resource), Name="Save Template", GroupName="Template", Order=1)]
		public bool SaveTemplate
		{ get{return bSaveTemplate;} set{bSaveTemplate = value;}} bool bSaveTemplate = false;
		[Display(ResourceType = typeof(Custom.Resource), Name="Load Template", GroupName="Template", Order=2)]
		public bool LoadTemplate
		{ get{return bLoadTemplate;} set{bLoadTemplate = value;}} bool bLoadTemplate = false;

		/// <summary>
		/// Its value becomes part of the template file name, so different names keep separate saved
		/// settings.
		/// </summary>
		[Browsable(false)]
		[Display(ResourceType = typeof(Custom.Resource), Name="Report Name", GroupName="Template", Order=3)]
		public string ReportName
		{ get{return sReportName;} set{sReportName = value;}} string sReportName = "OBVIVAN_Swing Report";

		/// <summary>
		/// Fraction or amount written by OnMarketData and read by OnBarUpdate on later ticks.
		/// </summary>
		double CurrentValue;

		/// <summary>
		/// Current tick offset for the trigger levels, chosen from the move-size bands.
		/// </summary>
		double dTicks;

		/// <summary>
		/// Prices the bar must come back inside for changeColor to paint it.
		/// </summary>
		double dSwingPointHigh;
		
		double dSwingPointLow;

		bool bSwingLowActivated = false;

		bool bSwingHighActivated = false;
		/// <summary>
		/// False until trigger levels have been computed from a band offset. It is cleared again on
		/// entering realtime.
		/// </summary>
		bool bSwingActivated = false;

		bool bOpenDrawn = false;

		/// <summary>
		/// Plain data holder; the constructor copies each argument into the field of the same
		/// meaning.
		/// </summary>
		public class SwingAnalysisStats
		{
			public DateTime TimeIn;
			public DateTime TimeOut;
			public double SwingLowPrice;
			public double SwingHighPrice;
			public int Ticks;
			public double NetGainIn;
			public double NetGainOut;
			public double ABSNetGain;
			public int SwingSize;

			public SwingAnalysisStats(DateTime tTimeIn, DateTime tTimeOut, double dSwingLowPrice, double dSwingHighPrice, int nTicks, double dNetGainIn, double dNetGainOut, double dABSNetGain, int nSwingSize)
			{
				TimeIn = tTimeIn;
				TimeOut = tTimeOut;
				SwingLowPrice = dSwingLowPrice;
				
				SwingHighPrice = dSwingHighPrice;
				Ticks = nTicks;
				NetGainIn = dNetGainIn;
				NetGainOut = dNetGainOut;
				ABSNetGain = dABSNetGain;
				SwingSize = nSwingSize;
			}
		}
		
		SwingAnalysisStats SwingPivotPoint;
		
		bool bReportRead = false;
		bool bStartAnalyzing = false;
		
		public event EventHandler ThresholdReached;
		
		
		/// <summary>
		/// Writes thirty settings as one comma-separated line. readParameters reads them back by
		/// position, so the order here and there must match exactly. Brushes are written with
		/// ToString, which is the hex text FindColor expects, and booleans as text that bool.Parse
		/// accepts.
		/// </summary>
		public void SaveTemplateParameters()
		{
			// Creates the template folder under the user's Documents folder if it does not exist.
			string sTemplateDirectory = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates");
			if (!Directory.Exists(sTemplateDirectory))
			{
				Directory.CreateDirectory(sTemplateDirectory);
			}

			string sSaveParameters = "";
			
			// The file name is the report name, a space and a fixed suffix. Opening it this way
			// overwrites any earlier file of that name.
			StreamWriter oWriter = new System.IO.StreamWriter(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " " + "ABC123SwingMarketAnalyzer" +".csv"));
			sSaveParameters = BuySoundFile + "," + SellSoundFile + "," + bShowLightning2 + "," + nMaxZigZagLines + "," + nSwingSize + "," + eLongBrushColor + "," + eDownTrendLineColor + "," + nLineWidth + "," + bShowPrice + "," + nTicksBack + "," + eSwingHighColor + "," + eSwingHighLineStyle + "," + nSwingHighLineWidth + "," + eSwingLowColor + "," + eSwingLowLineStyle + "," + nSwingLowLineWidth + "," + eTrendBuyColor + "," + eTrendBuyLineStyle + "," + nTrendBuyLineWidth + "," + eTrendSellColor + "," + nTrendSellLineWidth + "," + bPlaySound + "," + bDisplayCandleColors + "," + nMarketAnalyzer1 + "," + nMarketAnalyzer2 + "," + nMarketAnalyzer3 + "," + nMarketAnalyzer4 + "," + eMarketAnalyzerSwingHigh + "," + eMarketAnalyzerSwingLow + "," + bDisplayText;
			oWriter.WriteLine(sSaveParameters);
			oWriter.Close();
		}

		/// <summary>
		/// Loads the first line of the template file into the backing fields by position and
		/// returns true. If the file does not exist it returns false and leaves every setting as it
		/// was.
		/// </summary>
		public bool readParameters()
		{
			string[] columns;
			char[] delimiters = new char[] {','}; //csv file

			string FileName = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " " + "ABC123SwingMarketAnalyzer" +".csv");

			
			
			if (File.Exists(FileName))
			{
				
			StreamReader oReader = new System.IO.StreamReader(Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ABC123IndicatorTemplates\\" + sReportName + " " + "ABC123SwingMarketAnalyzer" + ".csv"));
			string oLine = oReader.ReadLine();
			// Empty fields are dropped by the split, so every field must be non-empty for the
			// positions below to line up.
			columns = oLine.Split(delimiters,StringSplitOptions.RemoveEmptyEntries);
			
				BuySoundFile = columns[0];
				SellSoundFile = columns[1];
				bShowLightning2 = bool.Parse(columns[2]);
				nMaxZigZagLines = int.Parse(columns[3]);
				nSwingSize = int.Parse(columns[4]);
				eLongBrushColor = FindColor(columns[5]);
				eDownTrendLineColor = FindColor(columns[6]);
				nLineWidth = int.Parse(columns[7]);
				bShowPrice = bool.Parse(columns[8]);
				nTicksBack = int.Parse(columns[9]);
				eSwingHighColor = FindColor(columns[10]);
				// Dash styles are stored by enum name and matched by FindDashStyleValue.
				eSwingHighLineStyle = FindDashStyleValue(columns[11]);
				nSwingHighLineWidth = int.Parse(columns[12]);
				eSwingLowColor = FindColor(columns[13]);
				eSwingLowLineStyle = FindDashStyleValue(columns[14]);
				nSwingLowLineWidth = int.Parse(columns[15]);
				eTrendBuyColor = FindColor(columns[16]);
				eTrendBuyLineStyle = FindDashStyleValue(columns[17]);
				nTrendBuyLineWidth = int.Parse(columns[18]);
				eTrendSellColor = FindColor(columns[19]);
				nTrendSellLineWidth = int.Parse(columns[20]);
				bPlaySound = bool.Parse(columns[21]);
				bDisplayCandleColors = bool.Parse(columns[22]);
				nMarketAnalyzer1 = int.Parse(columns[23]);
				nMarketAnalyzer2 = int.Parse(columns[24]);
				nMarketAnalyzer3 = int.Parse(columns[25]);
				nMarketAnalyzer4 = int.Parse(columns[26]);
				eMarketAnalyzerSwingHigh = FindColor(columns[27]);
				eMarketAnalyzerSwingLow = FindColor(columns[28]);
				bDisplayText = bool.Parse(columns[29]);
				oReader.Close();
				
				return true;
				}
				else
				
				{
					return false;
				}



		}
		
		/// <summary>
		/// Maps a dash style name to its value, falling back to Solid for any name not listed.
		/// </summary>
		public DashStyleHelper FindDashStyleValue(string sEnumType)
		{
			DashStyleHelper eDashStyle = DashStyleHelper.Solid;
			if (sEnumType == "Solid")
			{
				eDashStyle = DashStyleHelper.Solid;
			}
			if (sEnumType == "Dash")
			{
				eDashStyle = DashStyleHelper.Dash;
			}
			if (sEnumType == "DashDotDot")
			{
				eDashStyle = DashStyleHelper.DashDotDot;
			}
			if (sEnumType == "Dot")
			{
				eDashStyle = DashStyleHelper.Dot;
			}
			if (sEnumType == "DashDot")
			{
				eDashStyle = DashStyleHelper.DashDot;
			}
			return eDashStyle;
		}
		/// <summary>
		/// Maps a plot style name to its value, falling back to Line for any name not listed.
		/// </summary>
		public PlotStyle FindPlotStyleValue(string sEnumType)
		{
			PlotStyle eDashStyle = PlotStyle.Line;
			if (sEnumType == "Line")
			{
				eDashStyle = PlotStyle.Line;
			}
			if (sEnumType == "Bar")
			{
				eDashStyle = PlotStyle.Bar;
			}
			if (sEnumType == "Block")
			{
				eDashStyle = PlotStyle.Block;
			}
			if (sEnumType == "Cross")
			{
				eDashStyle = PlotStyle.Cross;
			}
			if (sEnumType == "Dot")
			{
				eDashStyle = PlotStyle.Dot;
			}
			if (sEnumType == "Hash")
			{
				eDashStyle = PlotStyle.Hash;
			}
			if (sEnumType == "HLine")
			{
				eDashStyle = PlotStyle.HLine;
			}
			if (sEnumType == "Square")
			{
				eDashStyle = PlotStyle.Square;
			}
			if (sEnumType == "TriangleDown")
			{
				eDashStyle = PlotStyle.TriangleDown;
			}
			if (sEnumType == "TriangleLeft")
			{
				eDashStyle = PlotStyle.TriangleLeft;
			}
			if (sEnumType == "TriangleRight")
			{
				eDashStyle = PlotStyle.TriangleRight;
			}
			if (sEnumType == "TriangleUp")
			{
				eDashStyle = PlotStyle.TriangleUp;
			}
			return eDashStyle;
		}


		/// <summary>
		/// Maps the hex text of a solid color brush to the matching named brush, and gives Green
		/// for anything else, including custom colors. Every check runs, so when two names share a
		/// code, the later check wins: Cyan over Aqua and Magenta over Fuchsia.
		/// </summary>
		public Brush FindColor(string sColor)
		{
			Brush eDashStyle = Brushes.Green;
			if (sColor == "#FFF0F8FF")
			{
				eDashStyle = Brushes.AliceBlue;
			}
			if (sColor == "#FFFAEBD7")
			{
				eDashStyle = Brushes.AntiqueWhite;
			}
			if (sColor == "#FF00FFFF")
			{
				eDashStyle = Brushes.Aqua;
			}
			if (sColor == "#FF7FFFD4")
			{
				eDashStyle = Brushes.Aquamarine;
			}
			if (sColor == "#FFF0FFFF")
			{
				eDashStyle = Brushes.Azure;
			}
			if (sColor == "#FFF5F5DC")
			{
				eDashStyle = Brushes.Beige;
			}
			if (sColor == "#FFFFE4C4")
			{
				eDashStyle = Brushes.Bisque;
			}
			if (sColor == "#FF000000")
			{
				eDashStyle = Brushes.Black;
			}
			if (sColor == "#FFFFEBCD")
			{
				eDashStyle = Brushes.BlanchedAlmond;
			}
			if (sColor == "#FF0000FF")
			{
				eDashStyle = Brushes.Blue;
			}
			if (sColor == "#FF8A2BE2")
			{
				eDashStyle = Brushes.BlueViolet;
			}
			if (sColor == "#FFA52A2A")
			{
				eDashStyle = Brushes.Brown;
			}
			if (sColor == "#FFDEB887")
			{
				eDashStyle = Brushes.BurlyWood;
			}
			if (sColor == "#FF5F9EA0")
			{
				eDashStyle = Brushes.CadetBlue;
			}
			if (sColor == "#FF7FFF00")
			{
				eDashStyle = Brushes.Chartreuse;
			}
			if (sColor == "#FFD2691E")
			{
				eDashStyle = Brushes.Chocolate;
			}
			if (sColor == "#FFFF7F50")
			{
				eDashStyle = Brushes.Coral;
			}
			if (sColor == "#FF6495ED")
			{
				eDashStyle = Brushes.CornflowerBlue;
			}
			if (sColor == "#FFFFF8DC")
			{
				eDashStyle = Brushes.Cornsilk;
			}
			if (sColor == "#FFDC143C")
			{
				eDashStyle = Brushes.Crimson;
			}
			if (sColor == "#FF00FFFF")
			{
				eDashStyle = Brushes.Cyan;
			}
			if (sColor == "#FF00008B")
			{
				eDashStyle = Brushes.DarkBlue;
			}
			if (sColor == "#FF008B8B")
			{
				eDashStyle = Brushes.DarkCyan;
			}
			if (sColor == "#FFB8860B")
			{
				eDashStyle = Brushes.DarkGoldenrod;
			}
			if (sColor == "#FFA9A9A9")
			{
				eDashStyle = Brushes.DarkGray;
			}
			if (sColor == "#FF006400")
			{
				eDashStyle = Brushes.DarkGreen;
			}
			if (sColor == "#FFBDB76B")
			{
				eDashStyle = Brushes.DarkKhaki;
			}
			if (sColor == "#FF8B008B")
			{
				eDashStyle = Brushes.DarkMagenta;
			}
			if (sColor == "#FF556B2F")
			{
				eDashStyle = Brushes.DarkOliveGreen;
			}
			if (sColor == "#FFFF8C00")
			{
				eDashStyle = Brushes.DarkOrange;
			}
			if (sColor == "#FF9932CC")
			{
				eDashStyle = Brushes.DarkOrchid;
			}
			if (sColor == "#FF8B0000")
			{
				eDashStyle = Brushes.DarkRed;
			}
			if (sColor == "#FFE9967A")
			{
				eDashStyle = Brushes.DarkSalmon;
			}
			if (sColor == "#FF8FBC8F")
			{
				eDashStyle = Brushes.DarkSeaGreen;
			}
			if (sColor == "#FF483D8B")
			{
				eDashStyle = Brushes.DarkSlateBlue;
			}
			if (sColor == "#FF2F4F4F")
			{
				eDashStyle = Brushes.DarkSlateGray;
			}
			if (sColor == "#FF00CED1")
			{
				eDashStyle = Brushes.DarkTurquoise;
			}
			if (sColor == "#FF9400D3")
			{
				eDashStyle = Brushes.DarkViolet;
			}
			if (sColor == "#FFFF1493")
			{
				eDashStyle = Brushes.DeepPink;
			}
			if (sColor == "#FF00BFFF")
			{
				eDashStyle = Brushes.DeepSkyBlue;
			}
			if (sColor == "#FF696969")
			{
				eDashStyle = Brushes.DimGray;
			}
			if (sColor == "#FF1E90FF")
			{
				eDashStyle = Brushes.DodgerBlue;
			}
			if (sColor == "#FFB22222")
			{
				eDashStyle = Brushes.Firebrick;
			}
			if (sColor == "#FFFFFAF0")
			{
				eDashStyle = Brushes.FloralWhite;
			}
			if (sColor == "#FF228B22")
			{
				eDashStyle = Brushes.ForestGreen;
			}
			if (sColor == "#FFFF00FF")
			{
				eDashStyle = Brushes.Fuchsia;
			}
			if (sColor == "#FFDCDCDC")
			{
				eDashStyle = Brushes.Gainsboro;
			}
			if (sColor == "#FFF8F8FF")
			{
				eDashStyle = Brushes.GhostWhite;
			}
			if (sColor == "#FFFFD700")
			{
				eDashStyle = Brushes.Gold;
			}
			if (sColor == "#FFDAA520")
			{
				eDashStyle = Brushes.Goldenrod;
			}
			if (sColor == "#FF808080")
			{
				eDashStyle = Brushes.Gray;
			}
			if (sColor == "#FF008000")
			{
				eDashStyle = Brushes.Green;
			}
			if (sColor == "#FFADFF2F")
			{
				eDashStyle = Brushes.GreenYellow;
			}
			if (sColor == "#FFF0FFF0")
			{
				eDashStyle = Brushes.Honeydew;
			}
			if (sColor == "#FFFF69B4")
			{
				eDashStyle = Brushes.HotPink;
			}
			if (sColor == "#FFCD5C5C")
			{
				eDashStyle = Brushes.IndianRed;
			}
			if (sColor == "#FF4B0082")
			{
				eDashStyle = Brushes.Indigo;
			}
			if (sColor == "#FFFFFFF0")
			{
				eDashStyle = Brushes.Ivory;
			}
			if (sColor == "#FFF0E68C")
			{
				eDashStyle = Brushes.Khaki;
			}
			if (sColor == "#FFE6E6FA")
			{
				eDashStyle = Brushes.Lavender;
			}
			if (sColor == "#FFFFF0F5")
			{
				eDashStyle = Brushes.LavenderBlush;
			}
			if (sColor == "#FF7CFC00")
			{
				eDashStyle = Brushes.LawnGreen;
			}
			if (sColor == "#FFFFFACD")
			{
				eDashStyle = Brushes.LemonChiffon;
			}
			if (sColor == "#FFADD8E6")
			{
				eDashStyle = Brushes.LightBlue;
			}
			if (sColor == "#FFF08080")
			{
				eDashStyle = Brushes.LightCoral;
			}
			if (sColor == "#FFE0FFFF")
			{
				eDashStyle = Brushes.LightCyan;
			}
			if (sColor == "#FFFAFAD2")
			{
				eDashStyle = Brushes.LightGoldenrodYellow;
			}
			if (sColor == "#FFD3D3D3")
			{
				eDashStyle = Brushes.LightGray;
			}
			if (sColor == "#FF90EE90")
			{
				eDashStyle = Brushes.LightGreen;
			}
			if (sColor == "#FFFFB6C1")
			{
				eDashStyle = Brushes.LightPink;
			}
			if (sColor == "#FFFFA07A")
			{
				eDashStyle = Brushes.LightSalmon;
			}
			if (sColor == "#FF20B2AA")
			{
				eDashStyle = Brushes.LightSeaGreen;
			}
			if (sColor == "#FF87CEFA")
			{
				eDashStyle = Brushes.LightSkyBlue;
			}
			if (sColor == "#FF778899")
			{
				eDashStyle = Brushes.LightSlateGray;
			}
			if (sColor == "#FFB0C4DE")
			{
				eDashStyle = Brushes.LightSteelBlue;
			}
			if (sColor == "#FFFFFFE0")
			{
				eDashStyle = Brushes.LightYellow;
			}
			if (sColor == "#FF00FF00")
			{
				eDashStyle = Brushes.Lime;
			}
			if (sColor == "#FF32CD32")
			{
				eDashStyle = Brushes.LimeGreen;
			}
			if (sColor == "#FFFAF0E6")
			{
				eDashStyle = Brushes.Linen;
			}
			if (sColor == "#FFFF00FF")
			{
				eDashStyle = Brushes.Magenta;
			}
			if (sColor == "#FF800000")
			{
				eDashStyle = Brushes.Maroon;
			}
			if (sColor == "#FF66CDAA")
			{
				eDashStyle = Brushes.MediumAquamarine;
			}
			if (sColor == "#FF0000CD")
			{
				eDashStyle = Brushes.MediumBlue;
			}
			if (sColor == "#FFBA55D3")
			{
				eDashStyle = Brushes.MediumOrchid;
			}
			if (sColor == "#FF9370DB")
			{
				eDashStyle = Brushes.MediumPurple;
			}
			if (sColor == "#FF3CB371")
			{
				eDashStyle = Brushes.MediumSeaGreen;
			}
			if (sColor == "#FF7B68EE")
			{
				eDashStyle = Brushes.MediumSlateBlue;
			}
			if (sColor == "#FF00FA9A")
			{
				eDashStyle = Brushes.MediumSpringGreen;
			}
			if (sColor == "#FF48D1CC")
			{
				eDashStyle = Brushes.MediumTurquoise;
			}
			if (sColor == "#FFC71585")
			{
				eDashStyle = Brushes.MediumVioletRed;
			}
			if (sColor == "#FF191970")
			{
				eDashStyle = Brushes.MidnightBlue;
			}
			if (sColor == "#FFF5FFFA")
			{
				eDashStyle = Brushes.MintCream;
			}
			if (sColor == "#FFFFE4E1")
			{
				eDashStyle = Brushes.MistyRose;
			}
			if (sColor == "#FFFFE4B5")
			{
				eDashStyle = Brushes.Moccasin;
			}
			if (sColor == "#FFFFDEAD")
			{
				eDashStyle = Brushes.NavajoWhite;
			}
			if (sColor == "#FF000080")
			{
				eDashStyle = Brushes.Navy;
			}
			if (sColor == "#FFFDF5E6")
			{
				eDashStyle = Brushes.OldLace;
			}
			if (sColor == "#FF808000")
			{
				eDashStyle = Brushes.Olive;
			}
			if (sColor == "#FF6B8E23")
			{
				eDashStyle = Brushes.OliveDrab;
			}
			if (sColor == "#FFFFA500")
			{
				eDashStyle = Brushes.Orange;
			}
			if (sColor == "#FFFF4500")
			{
				eDashStyle = Brushes.OrangeRed;
			}
			if (sColor == "#FFDA70D6")
			{
				eDashStyle = Brushes.Orchid;
			}
			if (sColor == "#FFEEE8AA")
			{
				eDashStyle = Brushes.PaleGoldenrod;
			}
			if (sColor == "#FF98FB98")
			{
				eDashStyle = Brushes.PaleGreen;
			}
			if (sColor == "#FFAFEEEE")
			{
				eDashStyle = Brushes.PaleTurquoise;
			}
			if (sColor == "#FFDB7093")
			{
				eDashStyle = Brushes.PaleVioletRed;
			}
			if (sColor == "#FFFFEFD5")
			{
				eDashStyle = Brushes.PapayaWhip;
			}
			if (sColor == "#FFFFDAB9")
			{
				eDashStyle = Brushes.PeachPuff;
			}
			if (sColor == "#FFCD853F")
			{
				eDashStyle = Brushes.Peru;
			}
			if (sColor == "#FFFFC0CB")
			{
				eDashStyle = Brushes.Pink;
			}
			if (sColor == "#FFDDA0DD")
			{
				eDashStyle = Brushes.Plum;
			}
			if (sColor == "#FFB0E0E6")
			{
				eDashStyle = Brushes.PowderBlue;
			}
			if (sColor == "#FF800080")
			{
				eDashStyle = Brushes.Purple;
			}
			if (sColor == "#FFFF0000")
			{
				eDashStyle = Brushes.Red;
			}
			if (sColor == "#FFBC8F8F")
			{
				eDashStyle = Brushes.RosyBrown;
			}
			if (sColor == "#FF4169E1")
			{
				eDashStyle = Brushes.RoyalBlue;
			}
			if (sColor == "#FF8B4513")
			{
				eDashStyle = Brushes.SaddleBrown;
			}
			if (sColor == "#FFFA8072")
			{
				eDashStyle = Brushes.Salmon;
			}
			if (sColor == "#FFF4A460")
			{
				eDashStyle = Brushes.SandyBrown;
			}
			if (sColor == "#FF2E8B57")
			{
				eDashStyle = Brushes.SeaGreen;
			}
			if (sColor == "#FFFFF5EE")
			{
				eDashStyle = Brushes.SeaShell;
			}
			if (sColor == "#FFA0522D")
			{
				eDashStyle = Brushes.Sienna;
			}
			if (sColor == "#FFC0C0C0")
			{
				eDashStyle = Brushes.Silver;
			}
			if (sColor == "#FF87CEEB")
			{
				eDashStyle = Brushes.SkyBlue;
			}
			if (sColor == "#FF6A5ACD")
			{
				eDashStyle = Brushes.SlateBlue;
			}
			if (sColor == "#FF708090")
			{
				eDashStyle = Brushes.SlateGray;
			}
			if (sColor == "#FFFFFAFA")
			{
				eDashStyle = Brushes.Snow;
			}
			if (sColor == "#FF00FF7F")
			{
				eDashStyle = Brushes.SpringGreen;
			}
			if (sColor == "#FF4682B4")
			{
				eDashStyle = Brushes.SteelBlue;
			}
			if (sColor == "#FFD2B48C")
			{
				eDashStyle = Brushes.Tan;
			}
			if (sColor == "#FF008080")
			{
				eDashStyle = Brushes.Teal;
			}
			if (sColor == "#FFD8BFD8")
			{
				eDashStyle = Brushes.Thistle;
			}
			if (sColor == "#FFFF6347")
			{
				eDashStyle = Brushes.Tomato;
			}
			if (sColor == "#00FFFFFF")
			{
				eDashStyle = Brushes.Transparent;
			}
			if (sColor == "#FF40E0D0")
			{
				eDashStyle = Brushes.Turquoise;
			}
			if (sColor == "#FFEE82EE")
			{
				eDashStyle = Brushes.Violet;
			}
			if (sColor == "#FFF5DEB3")
			{
				eDashStyle = Brushes.Wheat;
			}
			if (sColor == "#FFFFFFFF")
			{
				eDashStyle = Brushes.White;
			}
			if (sColor == "#FFF5F5F5")
			{
				eDashStyle = Brushes.WhiteSmoke;
			}
			if (sColor == "#FFFFFF00")
			{
				eDashStyle = Brushes.Yellow;
			}
			if (sColor == "#FF9ACD32")
			{
				eDashStyle = Brushes.YellowGreen;
			}
			return eDashStyle;
		}
		
		
	}
}
