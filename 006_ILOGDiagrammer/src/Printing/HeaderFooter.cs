/*
 * Describes one header or footer line with left, centre and right texts, each with its own font,
 * plus a colour and a margin. Texts may contain placeholder patterns read from resources; the
 * static constructor maps each pattern to a function that asks the ExtendedPrintDocument for the
 * matching value, and Substitute applies them all before drawing. Height is recomputed by the text
 * and font setters and read by the document to lay out its header and footer bands. ToString with
 * a document gives a one-line summary for display outside printing.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using ILOG.Diagrammer.Properties;
using System.Text;

namespace ILOG.Diagrammer.Printing
{
	public class HeaderFooter : ICloneable
	{
		public static readonly string PagePattern = Resources.Printing_pagePattern;
		public static readonly string PagesPattern = Resources.Printing_pagesPattern;
		public static readonly string DatePattern = Resources.Printing_datePattern;
		public static readonly string TimePattern = Resources.Printing_timePattern;
		public static readonly string FileNamePattern = Resources.Printing_fileNamePattern;
		public static readonly string DocumentPattern = Resources.Printing_documentPattern;
		public static readonly string AuthorPattern = Resources.Printing_authorPattern;

		int _margin;
		string _leftText;
		string _centerText;
		string _rightText;
		int _height;

		/// <summary>
		/// Maps each pattern to its value function; ListDictionary keeps insertion order, which
		/// sets the order of replacements, and throws on Add for a duplicate key.
		/// </summary>
		static ListDictionary _Substitutions = new ListDictionary();
		/// <summary>
		/// Runs after the pattern fields and the dictionary are initialized, because static field
		/// initializers run first in textual order; two patterns with equal resource text would
		/// make Add throw during type initialization.
		/// </summary>
		static  HeaderFooter()
		{
			AddPattern(PagePattern,new GetReplacingValue(GetPageIndex));
			AddPattern(PagesPattern,new GetReplacingValue(GetPages));
			AddPattern(DatePattern,new GetReplacingValue(GetDate));
			AddPattern(TimePattern,new GetReplacingValue(GetTime));
			AddPattern(FileNamePattern,new GetReplacingValue(GetFile));
			AddPattern(DocumentPattern,new GetReplacingValue(GetDocument));
			AddPattern(AuthorPattern,new GetReplacingValue(GetAuthor));
		}

		public HeaderFooter(): this("","","")
		{
		}

		/// <summary>
		/// Field initializers run before the constructor body, so these fonts exist when the
		/// constructor calls ComputeHeight.
		/// </summary>
		private Font _leftFont = Control.DefaultFont;
		private Font _centerFont = Control.DefaultFont;
		private Font _rightFont = Control.DefaultFont;
		private Color _color = Color.Black;

		public HeaderFooter(string left, string center, string right)
		{
			_leftText = left;
			_centerText = center;
			_rightText = right;
			// The margin is set before ComputeHeight because the computed height includes it.
			_margin = 1;

			ComputeHeight();
		}

		public Font LeftFont
		{
			get
			{
				return _leftFont;
			}
			set
			{
				_leftFont = value;
				ComputeHeight();
			}
		}

		public Font CenterFont
		{
			get
			{
				return _centerFont;
			}
			set
			{
				_centerFont = value;
				ComputeHeight();
			}
		}

		public Font RightFont
		{
			get
			{
				return _rightFont;
			}
			set
			{
				_rightFont = value;
				ComputeHeight();
			}
		}

		public string LeftText
		{
			get
			{
				return _leftText;
			}
			set
			{
				_leftText = value;
				ComputeHeight();
			}
		}

		public string CenterText
		{
			get
			{
				return _centerText;
			}
			set
			{
				_centerText = value;
				ComputeHeight();
			}
		}

		public string RightText
		{
			get
			{
				return _rightText;
			}
			set
			{
				_rightText = value;
				ComputeHeight();
			}
		}

		public int Height
		{
			get
			{
				return _height;
			}
		}

		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color =value;
			}
		}
		public int Margin
		{
			get
			{
				return _margin;
			}
			set
			{
				_margin = value;
			}
		}

		/// <summary>
		/// All three texts are drawn into the same rectangle and differ only in alignment, with
		/// ellipsis trimming for text that does not fit. The clip is narrowed to the bounds, and
		/// the finally block restores the old clip and disposes the brush and format even if
		/// drawing throws.
		/// </summary>
		protected internal virtual void Print(Graphics g, RectangleF bounds, ExtendedPrintDocument doc)
		{
			Region oldClip = g.Clip;
			g.IntersectClip(bounds);

			Brush brush = new SolidBrush(Color);
			StringFormat style = new StringFormat();
			style.Trimming = StringTrimming.EllipsisCharacter;

			RectangleF textRectangle = bounds;

			try
			{
				// Null or empty texts are skipped, and each text is substituted at draw time so
				// the page number and date reflect the current page.
				if (_leftText!=null && _leftText.Length>0)
				{
					style.Alignment = StringAlignment.Near;
					string s = Substitute(_leftText, doc);
					g.DrawString(s,_leftFont, brush, textRectangle, style);
				}
				if (_centerText!=null && _centerText.Length>0)
				{
					style.Alignment = StringAlignment.Center;
					string s = Substitute(_centerText, doc);
					g.DrawString(s,_centerFont, brush, textRectangle, style);
				}
				if (_rightText!=null && _rightText.Length>0)
				{
					style.Alignment = StringAlignment.Far;
					string s = Substitute(_rightText, doc);
					g.DrawString(s,_rightFont,brush, textRectangle, style);
				}

			}
			finally
			{
				style.Dispose();
				brush.Dispose();
				g.Clip=oldClip;
			}
		}

		delegate string GetReplacingValue(ExtendedPrintDocument document);

		static void AddPattern(string pattern, GetReplacingValue func)
		{
			_Substitutions.Add(pattern,func);
		}			

		/// <summary>
		/// Height is the tallest non-empty text, font height times line count, plus the margin; two
		/// lines in a 13-unit font beside one line in a 16-unit font with margin 1 give 26 plus 1,
		/// so 27.
		/// </summary>
		void ComputeHeight()
		{
			_height = 0;
			if (_leftText!=null && _leftText.Length>0)
			{
				_height = _leftFont.Height * GetNumberOfLines(_leftText);
			}
			if (_centerText!=null && _centerText.Length>0)
			{
				_height = Math.Max(_height, _centerFont.Height * GetNumberOfLines(_centerText));
			}
			if (_rightText!=null && _rightText.Length>0)
			{
				_height = Math.Max(_height, _rightFont.Height * GetNumberOfLines(_rightText));
			}
			_height += _margin;

		}

		/// <summary>
		/// Counts newline characters and adds one, so an empty string or a text without newlines
		/// gives 1, and a text with one newline, even a trailing one, gives 2.
		/// </summary>
		static int GetNumberOfLines(string s)
		{
			int count = 0;
			int start = 0;
			int index;
			while (start < s.Length && (index = s.IndexOf('\n', start) )!=-1)
			{
				count ++;
				start = index + 1;
			}
			return count+1;

		}

		/// <summary>
		/// Applies every registered pattern in dictionary order, calling each value function even
		/// when its pattern does not occur in the text.
		/// </summary>
		static string Substitute(string original, ExtendedPrintDocument doc)
		{
			string result = original;

			foreach (string i in _Substitutions.Keys)
			{
				GetReplacingValue function = (GetReplacingValue) _Substitutions[i];
				string replacement = function(doc);
				result = result.Replace(i, replacement);
			}

			return result;
		}

		static string GetPageIndex(ExtendedPrintDocument doc)
		{
			return doc.FormatPageIndex();
		}

		static string GetPages(ExtendedPrintDocument doc)
		{
			return doc.FormatNumberOfPages();
		}

		static string GetDate(ExtendedPrintDocument doc)
		{
			return doc.FormatDate();
		}

		static string GetTime(ExtendedPrintDocument doc)
		{
			return doc.FormatTime();
		}

		static string GetFile(ExtendedPrintDocument doc)
		{
			return doc.FormatFile();
		}

		static string GetAuthor(ExtendedPrintDocument doc)
		{
			return doc.FormatAuthor();
		}

		static string GetDocument(ExtendedPrintDocument doc)
		{
			return doc.FormatDocument();
		}

		#region ICLONEABLE
		/// <summary>
		/// MemberwiseClone copies fields shallowly, so the clone shares its Font objects with the
		/// original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

		public override string ToString()
		{
			return (_leftText == null ? "" : _leftText) + ";" + (_centerText == null ? "" : _centerText) + ";" + (_rightText == null ? "" : _rightText);
		}

		/// <summary>
		/// Returns the localized none text when all three parts are empty; otherwise joins the
		/// non-empty parts with " , ". In each part the page-count pattern becomes ? and the page
		/// pattern becomes 1 before the remaining patterns are substituted from the document.
		/// </summary>
		internal string ToString(ExtendedPrintDocument document)
		{
			if (LeftText == null || LeftText.Length == 0)
			{
				if (RightText == null || RightText.Length == 0)
				{
                    if (CenterText == null || CenterText.Length == 0)
                    {
                        return Resources.Printing_none;
                    }
				}
			}
			StringBuilder builder = new StringBuilder();
			bool isFilled = false;
			if (LeftText!=null && LeftText.Length!=0)
			{
				String before = LeftText.Replace(PagesPattern, "?").Replace(PagePattern, "1");
				builder.Append(Substitute(before, document));
				isFilled = true;
			}
			if (CenterText != null && CenterText.Length != 0)
			{
				if (isFilled)
				{
					builder.Append(" , ");
				}
				String before = CenterText.Replace(PagesPattern, "?").Replace(PagePattern, "1");
				builder.Append(Substitute(before, document));
				isFilled = true;
			}
			if (RightText != null && RightText.Length != 0)
			{
				if (isFilled)
				{
					builder.Append(" , ");
				}
				String before = RightText.Replace(PagesPattern, "?").Replace(PagePattern, "1");
				builder.Append(Substitute(before, document));
			}

			return builder.ToString();
		}
	}
}
