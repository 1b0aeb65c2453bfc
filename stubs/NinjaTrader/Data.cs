// Stands in for NinjaTrader 8 (the host program that loads NorlaDex): its bars and market data, written from NorlaDex's calls.
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.Data
{
	public enum MarketDataType
	{
		Bid,
		Last
	}

	public class MarketDataEventArgs
	{
		public MarketDataEventArgs(Instrument instrument, MarketDataType marketDataType, double price)
		{
			Instrument = instrument;
			MarketDataType = marketDataType;
			Price = price;
		}

		/// <summary>
		/// Never set here, so always false; NinjaTrader sets it true on reset events.
		/// </summary>
		public bool IsReset { get; private set; }
		public Instrument Instrument { get; private set; }
		public MarketDataType MarketDataType { get; private set; }
		public double Price { get; private set; }
	}

	public class MarketData
	{
		// Null until the host sets the prior session's close.
		public MarketDataEventArgs LastClose { get; set; }
	}

	public class BarsPeriod
	{
		// Minutes a bar.
		public int Value { get; set; }
	}

	public class Bars
	{
		private readonly Indicator owner;

		public Bars(Indicator owner)
		{
			this.owner = owner;
		}

		// The bars the host has loaded, processed or not.
		public int Count
		{
			get { return owner.Time.Items.Count; }
		}

		public bool IsFirstBarOfSession
		{
			get { return IsFirstBarOfSessionAt(0); }
		}

		// A session is a calendar date.
		internal bool IsFirstBarOfSessionAt(int nBarsAgo)
		{
			return owner.CurrentBar == nBarsAgo || owner.Time[nBarsAgo].Date != owner.Time[nBarsAgo + 1].Date;
		}
	}
}
