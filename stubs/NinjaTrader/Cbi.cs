// Stands in for NinjaTrader 8 (the host program that loads NorlaDex): its accounts and instruments, written from NorlaDex's calls.
using NinjaTrader.Data;

namespace NinjaTrader.Cbi
{
	public enum PerformanceUnit
	{
		Currency,
		Percent,
		Pips,
		Points,
		Ticks
	}

	public enum InstrumentType
	{
		Forex,
		Future
	}

	public enum Currency
	{
		UsDollar
	}

	public class Account
	{
		public Currency Denomination { get; set; }
		public double ForexLotSize { get; set; }
	}

	public class MasterInstrument
	{
		public double TickSize { get; set; }
		public InstrumentType InstrumentType { get; set; }
		public double PointValue { get; set; }
		public Currency Currency { get; set; }
	}

	public class Instrument
	{
		private readonly MarketData marketData = new MarketData();

		public MasterInstrument MasterInstrument { get; set; }

		public MarketData MarketData
		{
			get { return marketData; }
		}

		// The host has no exchange rates: only the instrument's own currency converts, at 1.
		public double GetConversionRate(MarketDataType marketDataType, Currency currency, out bool isFound)
		{
			isFound = currency == MasterInstrument.Currency;
			return isFound ? 1 : 0;
		}
	}
}
