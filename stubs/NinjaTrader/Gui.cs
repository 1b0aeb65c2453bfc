// Stands in for NinjaTrader 8 (the host program that loads NorlaDex): its plot, property grid and program types, written from NorlaDex's calls.
using System;
using System.Windows.Media;

namespace NinjaTrader.Gui
{
	public enum DashStyleHelper
	{
		Dash,
		DashDot,
		DashDotDot,
		Dot,
		Solid
	}

	public enum PlotStyle
	{
		Bar,
		Block,
		Cross,
		Dot,
		Hash,
		HLine,
		Line,
		Square,
		TriangleDown,
		TriangleLeft,
		TriangleRight,
		TriangleUp
	}

	public class Stroke
	{
		public Stroke(Brush brush, DashStyleHelper dashStyleHelper, float width)
		{
			Brush = brush;
			DashStyleHelper = dashStyleHelper;
			Width = width;
		}

		public Brush Brush { get; set; }
		public DashStyleHelper DashStyleHelper { get; set; }
		public float Width { get; set; }
	}

	// A plot's style and name are read by the chart, which the stand-in does not draw.
	public class Plot : Stroke
	{
		public Plot(Stroke stroke, PlotStyle plotStyle, string name) : base(stroke.Brush, stroke.DashStyleHelper, stroke.Width)
		{
		}
	}

	// Read by NinjaTrader's property grid, which the stand-in does not have.
	[AttributeUsage(AttributeTargets.Class)]
	public class CategoryOrderAttribute : Attribute
	{
		public CategoryOrderAttribute(string category, int order)
		{
		}
	}

	// Read by NinjaTrader's property grid, which the stand-in does not have.
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorKey)
		{
		}

		public string Filter { get; set; }
	}

	// A brush to its string and back, through WPF's brush converter.
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return new BrushConverter().ConvertToInvariantString(brush);
		}

		public static Brush StringToBrush(string value)
		{
			return (Brush)new BrushConverter().ConvertFromInvariantString(value);
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont(string family, double size)
		{
			Size = size;
		}

		public double Size { get; set; }
		public bool Bold { get; set; }
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification
	{
		Right
	}
}

namespace NinjaTrader.Core
{
	public static class Globals
	{
		// The folder the program runs from.
		public static string InstallDir
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}
	}
}

namespace NinjaTrader.Custom
{
	// NinjaTrader's localized property names, read by its property grid, which the stand-in does not have.
	public static class Resource
	{
	}
}
