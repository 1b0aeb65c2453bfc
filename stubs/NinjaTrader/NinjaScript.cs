// Stands in for NinjaTrader 8 (the host program that loads NorlaDex): its NinjaScript types, written from NorlaDex's calls.
using System;
using System.Collections.Generic;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript
{
	public enum State
	{
		SetDefaults,
		Configure,
		DataLoaded,
		Historical,
		Realtime,
		Terminated
	}

	public enum Calculate
	{
		OnEachTick
	}

	// A value per bar, read and written by bars ago from the script's current bar.
	public class Series<T>
	{
		private readonly Indicator owner;
		internal readonly List<T> Items = new List<T>();

		public Series(Indicator owner)
		{
			this.owner = owner;
		}

		public T this[int barsAgo]
		{
			get
			{
				int nBar = owner.CurrentBar - barsAgo;
				return nBar < Items.Count ? Items[nBar] : default(T);
			}
			set
			{
				int nBar = owner.CurrentBar - barsAgo;
				while (Items.Count <= nBar)
				{
					Items.Add(default(T));
				}
				Items[nBar] = value;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute
	{
	}
}
