/*
 * Extends the framework print document with a printing area limited by both the page margins and
 * the printer's physical margins, an optional header and footer band, an optional frame, and page
 * counting for all pages or a page range. OnBeginPrint resets the per-job state; the first
 * OnPrintPage of a job computes the printing area once. Each page then raises the base PrintPage
 * event, draws the header, raises PrintPageContent clipped to the client area between header and
 * footer, draws the footer and finally the frame. Header and footer read the page index, page
 * count, date, file, author and document name back through the Format methods.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Properties;
using UnsafeNativeMethods = ILOG.Diagrammer.Util.UnsafeNativeMethods;

namespace ILOG.Diagrammer.Printing
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ExtendedPrintDocument : PrintDocument
	{
		/// <summary>
		/// Set on the first page of each job from the device and margin bounds; a zero width or
		/// height suppresses all drawing and ends the job.
		/// </summary>
		RectangleF _printingArea;
		bool _isPrintingAreaInitialized;
		HeaderFooter _header;
		HeaderFooter _footer;
		bool _mustPrintFrame = false;
		/// <summary>
		/// Reset to the client area on each page before PrintPage handlers run, so they may replace
		/// it through FrameSize before the frame is drawn.
		/// </summary>
		RectangleF _frameArea;
		/// <summary>
		/// Zero-based index of the page being printed; reset to zero at the start of a job and
		/// after the last page.
		/// </summary>
		int _pageIndex = 0;
		bool _isOverThenDownOrder = true;
		/// <summary>
		/// Total pages for PrintRange.AllPages; it stays 2 until a derived class calls SetPages.
		/// </summary>
		int _pages = 2;
		DateTime _printingDate = DateTime.Now;
		bool _preview = false;
		string _author;
		string _file;

		public ExtendedPrintDocument()
		{
		}

		public ExtendedPrintDocument(PageSettings settings)
		{
			DefaultPageSettings = settings;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint (e);
			// Preview output skips the physical-margin offset applied in GetActualPrintingArea.
			_preview = (e.PrintAction == PrintAction.PrintToPreview); 
			_pageIndex = 0;
			// Forces the printing area to be recomputed on the first page of this job rather than
			// reusing the previous job's device values.
			_isPrintingAreaInitialized = false;
			_printingDate = DateTime.Now;
		}

		[SecurityPermission(SecurityAction.Assert, Unrestricted=true)]
		protected override sealed void OnPrintPage(PrintPageEventArgs e)
		{
			if (!_isPrintingAreaInitialized)
			{
				InitializeMargins(e);
				// For a range the zero-based index starts at FromPage minus one; FromPage 3 starts
				// at index 2.
				if (PrinterSettings.PrintRange == PrintRange.SomePages)
					_pageIndex = (PrinterSettings.FromPage) - 1;
				_isPrintingAreaInitialized = true;
			}

			if (_printingArea.Width != 0 && _printingArea.Height != 0) // don't draw anything if printing area is empty
			{
				Graphics g = e.Graphics;

				// save the current Clip so that we can restore it after clipping on the printing area.
				GraphicsState state = g.Save();
				g.IntersectClip(_printingArea);

				// tracks the client zone
				RectangleF clientZone = this.ClientPrintingArea;
				_frameArea = clientZone;

				// Base PrintPage handlers run clipped to the whole printing area, not the client
				// area, and may still change FrameSize.
				base.OnPrintPage(e);

				// draws the header & footer, if the footer or the header are non-null
				GraphicsState clientState = g.Save();
				// The header is drawn under the saved clientState, so restoring it after the
				// content removes the client clip before the footer, which lies outside the client
				// area.
				PrintHeader(g);

				// draws the client contents
				if (clientZone.Width != 0 && clientZone.Height != 0)
				{
					g.IntersectClip(clientZone);
					OnPrintPageContent(e);
				}
				g.Restore(clientState);
				PrintFooter(g);

				// restore clip
				g.Restore(state);

				// The frame is drawn after the original clip is restored, so its edges are not cut
				// by the printing area.
				if (_mustPrintFrame)
				{
					Pen p = Pens.Black;
					g.DrawRectangle(p, _frameArea.X, _frameArea.Y, _frameArea.Width, _frameArea.Height);
				}

				_pageIndex++;
				// Worked range: FromPage 3 and ToPage 4 start at index 2; after printing, index 3
				// is below 4 so another page follows, then index 4 ends the job, giving pages 3
				// and 4.
				switch (PrinterSettings.PrintRange)
				{
					case PrintRange.AllPages:
						e.HasMorePages = (_pageIndex < this.Pages);
						break;
					case PrintRange.SomePages:
						e.HasMorePages = (_pageIndex < PrinterSettings.ToPage);
						break;
					case PrintRange.Selection:
						throw new NotSupportedException("PrintRange.Selection not supported");
				}
			}
			else
			{
				e.HasMorePages = false;
			}

			if (!e.HasMorePages)
			{
				// Resetting here leaves the index at zero for a later print or preview pass.
				_pageIndex = 0;
			}
		}

		#region Events
		PrintPageContentEventHandler _printPageContentEvent;

		[LocalizedCategory("Behavior"), LocalizedDescription("ExtendedPrintDocument_PrintPageContentDescription")]
		public event PrintPageContentEventHandler PrintPageContent
		{
			// Add and remove lock the instance, so concurrent subscriptions do not lose each
			// other's delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_printPageContentEvent = (PrintPageContentEventHandler) Delegate.Combine(_printPageContentEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_printPageContentEvent = (PrintPageContentEventHandler) Delegate.Remove(_printPageContentEvent, value);
			}
		}
		protected virtual void OnPrintPageContent(PrintPageEventArgs e)
		{
			// Copying to a local keeps the null check and the call on the same delegate even if a
			// handler is removed in between.
			PrintPageContentEventHandler printPageContentEvent = _printPageContentEvent;
			if (printPageContentEvent != null)
			{
				printPageContentEvent(this, e);
			}
		}
		#endregion

		void PrintHeader(Graphics g)
		{
			if (Header == null)
				return;

			// The header band is the top strip of the printing area, exactly Header.Height tall;
			// Header.Margin is not part of the band.
			RectangleF bounds = _printingArea;
			bounds.Height = Header.Height;

			Header.Print(g, bounds, this);
		}

		void PrintFooter(Graphics g)
		{
			if (Footer == null)
				return;

			// The footer band is the bottom strip: with an area at Y 50 that is 1000 high and a
			// footer 20 high it spans Y 1030 to 1050.
			RectangleF bounds = _printingArea;
			bounds.Y = bounds.Bottom - Footer.Height;
			bounds.Height = Footer.Height;

			Footer.Print(g, bounds, this);
		}

		/// <summary>
		/// Gets the printing area that defines the client
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectangleF PrintingArea
		{
			get { return _printingArea; }
		}

		/// <summary>
		/// Gets the client printing area:
		/// it is the printing area minus the header and footer margins
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectangleF ClientPrintingArea
		{
			get
			{
				// Worked example: area height 1000, header 20 plus margin 5, footer 15 plus margin
				// 5; Y moves down 25, the combined offset becomes 45 and the height 955. Math.Min
				// caps the offset at the area height and Math.Max keeps the height from going
				// negative when the bands are taller than the area.
				RectangleF clientPrintingArea = _printingArea;
				float headerOffSet = 0;
				if (Header != null)
				{
					headerOffSet = Math.Min(_printingArea.Height, Header.Height + Header.Margin);
					clientPrintingArea.Y += headerOffSet;
				}

				if (Footer!=null)
				{
					headerOffSet = Math.Min(_printingArea.Height, headerOffSet + Footer.Height + Footer.Margin);
				}
				clientPrintingArea.Height = Math.Max(0, clientPrintingArea.Height - headerOffSet);
				return clientPrintingArea;
			}
		}			

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectangleF FrameSize
		{
			get { return _frameArea; }
			set { _frameArea = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Pages
		{
			get { return _pages; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageIndex
		{
			get { return _pageIndex; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime PrintingDate
		{
			get { return _printingDate; }
		}

		[Browsable(true), LocalizedCategory("Appearance"), LocalizedDescription("ExtendedPrintDocument_AuthorDescription")]
		public string Author
		{
			get { return _author; }
			set { _author = value; }
		}

		[Browsable(true), LocalizedCategory("Appearance"), LocalizedDescription("ExtendedPrintDocument_FileDescription")]
		public string File
		{
			get { return _file; }
			set { _file = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderFooter Header
		{
			get
			{
				return _header;
			}
			set
			{
				_header = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderFooter Footer
		{
			get
			{
				return _footer;
			}
			set
			{
				_footer = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MustPrintFrame
		{
			get
			{
				return _mustPrintFrame;
			}
			set
			{
				_mustPrintFrame = value;
			}
		}

		[Browsable(true), LocalizedCategory("Appearance"), LocalizedDescription("ExtendedPrintDocument_IsOverThenDownOrderDescription")]
		public bool IsOverThenDownOrder
		{
			get
			{
				return _isOverThenDownOrder;
			}
			set
			{
				_isOverThenDownOrder = value;
			}
		}

		/// <summary>
		/// PageIndex is zero-based, so the first page shows 1.
		/// </summary>
		protected internal virtual string FormatPageIndex()
		{
			return (PageIndex + 1).ToString();
		}

		protected internal virtual string FormatNumberOfPages()
		{
			return Pages.ToString();
		}

		/// <summary>
		/// Uses the current culture's long date and long time patterns, taken from the time the job
		/// began so every page of one job shows the same value.
		/// </summary>
		protected internal virtual string FormatDate()
		{
			return PrintingDate.ToString("D", CultureInfo.CurrentCulture);
		}

		protected internal virtual string FormatTime()
		{
			return PrintingDate.ToString("T", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Null values become empty strings before they are substituted into header and footer
		/// text.
		/// </summary>
		protected internal virtual string FormatFile()
		{
			if (this.File != null)
			{
				return File;
			}
			return "";
		}

		protected internal virtual string FormatAuthor()
		{
			if (this.Author != null)
			{
				return Author;
			}
			return "";
		}

		protected internal virtual string FormatDocument()
		{
			if (this.DocumentName != null)
			{
				return DocumentName;
			}
			return "";
		}

		/// <summary>
		/// Feeds both the AllPages end test in OnPrintPage and the page-count text of headers and
		/// footers.
		/// </summary>
		protected void SetPages(int pages)
		{
			_pages = pages;
		}

		void InitializeMargins(PrintPageEventArgs ppea)
		{
			_printingArea = GetActualPrintingArea(ppea);
		}

		/// <summary>
		/// Combines the margin bounds with the printer's physical printable area, both in
		/// hundredths of an inch: left and top take the larger value, right and bottom the tighter
		/// one, and the result is clipped to the page bounds.
		/// </summary>
		RectangleF GetActualPrintingArea(PrintPageEventArgs ppea)
		{
			float x, y;
			float x1, y1, x2, y2;

			// The device context is released right after its metrics are read, before the Graphics
			// is used for drawing.
			IntPtr hDC = ppea.Graphics.GetHdc();
			GetPhysicalMargins(hDC, out x1, out y1, out x2, out y2);
			ppea.Graphics.ReleaseHdc(hDC);

			// For example a physical left of 25 and a margin left of 100 give x 100; with a margin
			// width of 650, a physical right of 825 is not below 750, so the margin right 750 is
			// kept.
			x = (x1 > ppea.MarginBounds.X) ? x1 : ppea.MarginBounds.X;
			y = (y1 > ppea.MarginBounds.Y) ? y1 : ppea.MarginBounds.Y;
			float right = (x2 < x + ppea.MarginBounds.Width) ? x2 : ppea.MarginBounds.Right;
			float bottom = (y2 < y + ppea.MarginBounds.Height) ? y2 : ppea.MarginBounds.Bottom;

			float width = right - x;
			float height = bottom - y;

			RectangleF printingArea = new RectangleF(x, y, width, height);
			
			printingArea.Intersect(ppea.PageBounds);

			// Outside preview the rectangle is shifted by the physical left and top offsets, so it
			// is measured from the printable corner instead of the paper edge.
			if (!_preview)
				printingArea.Offset(-x1, -y1);

			return printingArea;
		}

		/// <summary>
		/// Reads GDI device capabilities and returns the printable rectangle in hundredths of an
		/// inch: HORZSIZE and VERTSIZE are millimetres, so dividing by 25.4 gives inches, and
		/// pixels per inch converts the physical offsets. A 50-pixel offset on a 4800-pixel area
		/// 203.2 mm wide gives 600 per inch and a left of about 8.33.
		/// </summary>
		[SecurityPermission(SecurityAction.Assert, Flags=SecurityPermissionFlag.UnmanagedCode)]
		static void GetPhysicalMargins(IntPtr hDC,
			out float left, out float top, out float right, out float bottom)
		{
			float physicalLeft, physicalTop;
			float printableWidth, printableHeight;
			float horizontalInchSize, verticalInchSize;
			float horizontalScale, verticalScale;

			// Get the Page's physical offset, which lets us figure out
			// its actual margins
			physicalLeft         = Convert.ToSingle(UnsafeNativeMethods.GetDeviceCaps(hDC, UnsafeNativeMethods.PHYSICALOFFSETX));
			physicalTop          = Convert.ToSingle(UnsafeNativeMethods.GetDeviceCaps(hDC, UnsafeNativeMethods.PHYSICALOFFSETY));
			
			// Get the printable size of the page in device units.
			printableWidth       = Convert.ToSingle(UnsafeNativeMethods.GetDeviceCaps(hDC, UnsafeNativeMethods.HORZRES));
			printableHeight      = Convert.ToSingle(UnsafeNativeMethods.GetDeviceCaps(hDC, UnsafeNativeMethods.VERTRES));

			// Get the printable size of the page in inches.
			horizontalInchSize = Convert.ToSingle(UnsafeNativeMethods.GetDeviceCaps(hDC, UnsafeNativeMethods.HORZSIZE)) / 25.4f;
			verticalInchSize   = Convert.ToSingle(UnsafeNativeMethods.GetDeviceCaps(hDC, UnsafeNativeMethods.VERTSIZE)) / 25.4f;

			// Convert these metrics into something more suitable for
			// calculation
			horizontalScale = printableWidth  / horizontalInchSize;
			verticalScale   = printableHeight / verticalInchSize;
			left            = (physicalLeft / horizontalScale) * 100;
			top             = (physicalTop  / verticalScale)   * 100;
			right           = left + horizontalInchSize * 100;
			bottom          = top  + verticalInchSize   * 100;
		}

	}
}
