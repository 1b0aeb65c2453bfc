// Stands in for NinjaTrader 8 (the host program that loads NorlaDex): its chart renderer's drawing tools, written from NorlaDex's calls.
// A drawing is recorded in the script's drawn objects, not rendered.
using System;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public enum TextPosition
	{
		TopRight
	}

	public class ChartAnchor
	{
		public ChartAnchor(DateTime time, double price)
		{
			Time = time;
			Price = price;
		}

		public DateTime Time { get; private set; }
		public double Price { get; private set; }
	}

	public class DrawingTool
	{
		public DrawingTool(string kind, string tag, string text, ChartAnchor[] anchors, Brush[] brushes)
		{
			Kind = kind;
			Tag = tag;
			Text = text;
			Anchors = anchors;
			Brushes = brushes;
		}

		public string Kind { get; private set; }
		public string Tag { get; private set; }
		public string Text { get; private set; }
		public ChartAnchor[] Anchors { get; private set; }
		public Brush[] Brushes { get; private set; }
	}

	public static class Draw
	{
		/// <summary>
		/// This stub ignores the text position, font and area opacity and gives the drawing no
		/// anchor, whereas NinjaTrader uses them to place and style the text.
		/// </summary>
		public static DrawingTool TextFixed(Indicator owner, string tag, string text, TextPosition textPosition, Brush textBrush, SimpleFont font, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return Record(owner, "TextFixed", tag, text, new ChartAnchor[0], textBrush, outlineBrush, areaBrush);
		}

		public static DrawingTool Text(Indicator owner, string tag, string text, int barsAgo, double y)
		{
			return Record(owner, "Text", tag, text, new[] { new ChartAnchor(owner.Time[barsAgo], y) });
		}

		public static DrawingTool Text(Indicator owner, string tag, string text, int barsAgo, double y, Brush textBrush)
		{
			return Record(owner, "Text", tag, text, new[] { new ChartAnchor(owner.Time[barsAgo], y) }, textBrush);
		}

		/// <summary>
		/// This stub ignores auto-scale, dash style and width, which NinjaTrader applies when it
		/// renders the drawing.
		/// </summary>
		public static DrawingTool Line(Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Record(owner, "Line", tag, null, new[] { new ChartAnchor(startTime, startY), new ChartAnchor(endTime, endY) }, brush);
		}

		public static DrawingTool Ray(Indicator owner, string tag, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
		{
			return Record(owner, "Ray", tag, null, new[] { new ChartAnchor(startTime, startY), new ChartAnchor(endTime, endY) }, brush);
		}

		public static DrawingTool ArrowDown(Indicator owner, string tag, bool isAutoScale, DateTime time, double y, Brush brush)
		{
			return Record(owner, "ArrowDown", tag, null, new[] { new ChartAnchor(time, y) }, brush);
		}

		public static DrawingTool Rectangle(Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return Record(owner, "Rectangle", tag, null, new[] { new ChartAnchor(startTime, startY), new ChartAnchor(endTime, endY) }, brush, areaBrush);
		}

		// A drawing replaces the one with the same tag.
		private static DrawingTool Record(Indicator owner, string kind, string tag, string text, ChartAnchor[] anchors, params Brush[] brushes)
		{
			DrawingTool drawing = new DrawingTool(kind, tag, text, anchors, brushes);
			int nIndex = owner.DrawObjects.FindIndex(o => o.Tag == tag);
			if (nIndex < 0)
			{
				owner.DrawObjects.Add(drawing);
			}
			else
			{
				owner.DrawObjects[nIndex] = drawing;
			}
			return drawing;
		}
	}
}
