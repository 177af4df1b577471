// Stand-in for the Infragistics.Excel workbook model (commercial, not served): only the members this
// project's code calls, written from its callers. Workbooks are read and written as real .xls/.xlsx
// files through the NuGet package NPOI; the extension chooses the format (.xlsx, else .xls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Excel
{
    public enum ExcelDefaultableBoolean { Default, True, False }
    public enum CellBorderLineStyle { Default, None, Thin, Medium, Thick, Dotted, Dashed, Double }
    public enum FillPatternStyle { Default, None, Solid }

    public class DocumentProperties
    {
        public string Author { get; set; }
        public string Title { get; set; }
    }

    public class Workbook
    {
        private readonly WorksheetCollection _worksheets = new WorksheetCollection();
        private readonly DocumentProperties _properties = new DocumentProperties();
        public WorksheetCollection Worksheets { get { return _worksheets; } }
        public DocumentProperties DocumentProperties { get { return _properties; } }

        public static Workbook Load(string fileName)
        {
            Workbook result = new Workbook();
            IWorkbook book;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                book = WorkbookFactory.Create(stream);
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                Worksheet target = result.Worksheets.Add(sheet.SheetName);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    // A row the file holds is a row of the sheet even when it only carries formatting.
                    WorksheetRow loaded = target.Rows[r];
                    foreach (ICell cell in row.Cells)
                        target.Rows[r].Cells[cell.ColumnIndex].Value = ReadValue(cell, cell.CellType);
                }
            }
            return result;
        }

        // Numbers and dates come back as double (dates as OLE automation dates), text as string,
        // empty cells as null.
        private static object ReadValue(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                case CellType.Formula: return ReadValue(cell, cell.CachedFormulaResultType);
                default: return null;
            }
        }

        public void Save(string fileName)
        {
            bool xlsx = string.Equals(Path.GetExtension(fileName), ".xlsx", StringComparison.OrdinalIgnoreCase);
            IWorkbook book = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            if (!xlsx)
            {
                HSSFWorkbook hssf = (HSSFWorkbook)book;
                hssf.CreateInformationProperties();
                hssf.SummaryInformation.Title = _properties.Title;
                hssf.SummaryInformation.Author = _properties.Author;
            }
            else
            {
                XSSFWorkbook xssf = (XSSFWorkbook)book;
                xssf.GetProperties().CoreProperties.Title = _properties.Title;
                xssf.GetProperties().CoreProperties.Creator = _properties.Author;
            }
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet worksheet in _worksheets)
            {
                ISheet sheet = book.CreateSheet(worksheet.Name);
                foreach (KeyValuePair<int, WorksheetColumn> column in worksheet.Columns.Items)
                    if (column.Value.Width > 0) sheet.SetColumnWidth(column.Key, Math.Min(column.Value.Width, 255 * 256));
                foreach (WorksheetRow row in worksheet.Rows)
                {
                    IRow target = sheet.CreateRow(row.Index);
                    foreach (KeyValuePair<int, WorksheetCell> pair in row.Cells.Items)
                    {
                        ICell cell = target.CreateCell(pair.Key);
                        WriteValue(cell, pair.Value.Value);
                        WorksheetCellFormat format = WorksheetCellFormat.Merge(row.CellFormat, pair.Value.CellFormat);
                        if (!format.IsEmpty) cell.CellStyle = GetStyle(book, styles, format);
                    }
                }
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                book.Write(stream);
        }

        private static void WriteValue(ICell cell, object value)
        {
            if (value == null || value is DBNull) return;
            if (value is DateTime) cell.SetCellValue(((DateTime)value).ToOADate());
            else if (value is bool) cell.SetCellValue((bool)value);
            else if (value is string || value is char || value is Guid) cell.SetCellValue(value.ToString());
            else if (value is IConvertible) cell.SetCellValue(Convert.ToDouble(value));
            else cell.SetCellValue(value.ToString());
        }

        private static ICellStyle GetStyle(IWorkbook book, Dictionary<string, ICellStyle> styles, WorksheetCellFormat format)
        {
            string key = format.Key;
            ICellStyle style;
            if (styles.TryGetValue(key, out style)) return style;
            style = book.CreateCellStyle();
            WorkbookFont f = format.WorkbookFont;
            if (f.Bold == ExcelDefaultableBoolean.True || f.Italic == ExcelDefaultableBoolean.True || f.Height > 0 || !f.Color.IsEmpty)
            {
                IFont font = book.CreateFont();
                font.IsBold = f.Bold == ExcelDefaultableBoolean.True;
                font.IsItalic = f.Italic == ExcelDefaultableBoolean.True;
                if (f.Height > 0) font.FontHeight = f.Height;
                if (!f.Color.IsEmpty) font.Color = NearestColor(book, f.Color);
                style.SetFont(font);
            }
            if (format.FormatString != null) style.DataFormat = book.CreateDataFormat().GetFormat(format.FormatString);
            style.BorderLeft = Border(format.LeftBorderStyle); style.BorderRight = Border(format.RightBorderStyle);
            style.BorderTop = Border(format.TopBorderStyle); style.BorderBottom = Border(format.BottomBorderStyle);
            if (!format.LeftBorderColor.IsEmpty) style.LeftBorderColor = NearestColor(book, format.LeftBorderColor);
            if (!format.RightBorderColor.IsEmpty) style.RightBorderColor = NearestColor(book, format.RightBorderColor);
            if (!format.TopBorderColor.IsEmpty) style.TopBorderColor = NearestColor(book, format.TopBorderColor);
            if (!format.BottomBorderColor.IsEmpty) style.BottomBorderColor = NearestColor(book, format.BottomBorderColor);
            if (!format.FillPatternForegroundColor.IsEmpty && format.FillPattern != FillPatternStyle.None)
            {
                style.FillForegroundColor = NearestColor(book, format.FillPatternForegroundColor);
                if (!format.FillPatternBackgroundColor.IsEmpty) style.FillBackgroundColor = NearestColor(book, format.FillPatternBackgroundColor);
                style.FillPattern = FillPattern.SolidForeground;
            }
            styles[key] = style;
            return style;
        }

        private static BorderStyle Border(CellBorderLineStyle style)
        {
            switch (style)
            {
                case CellBorderLineStyle.Medium: return BorderStyle.Medium;
                case CellBorderLineStyle.Thick: return BorderStyle.Thick;
                case CellBorderLineStyle.Dotted: return BorderStyle.Dotted;
                case CellBorderLineStyle.Dashed: return BorderStyle.Dashed;
                case CellBorderLineStyle.Double: return BorderStyle.Double;
                case CellBorderLineStyle.Thin: return BorderStyle.Thin;
                default: return BorderStyle.None;
            }
        }

        // Both formats take a palette index; .xls maps the colour to its nearest palette entry.
        private static short NearestColor(IWorkbook book, Color color)
        {
            HSSFWorkbook hssf = book as HSSFWorkbook;
            if (hssf != null)
            {
                NPOI.HSSF.Util.HSSFColor c = hssf.GetCustomPalette().FindSimilarColor(color.R, color.G, color.B);
                if (c != null) return c.Indexed;
            }
            short best = IndexedColors.Black.Index;
            int distance = int.MaxValue;
            foreach (KeyValuePair<int, NPOI.HSSF.Util.HSSFColor> entry in NPOI.HSSF.Util.HSSFColor.GetIndexHash())
            {
                byte[] rgb = entry.Value.GetTriplet();
                int d = Math.Abs(rgb[0] - color.R) + Math.Abs(rgb[1] - color.G) + Math.Abs(rgb[2] - color.B);
                if (d < distance) { distance = d; best = (short)entry.Key; }
            }
            return best;
        }
    }

    public class WorksheetCollection : IEnumerable
    {
        private readonly List<Worksheet> _items = new List<Worksheet>();
        public Worksheet Add(string name) { Worksheet sheet = new Worksheet(name); _items.Add(sheet); return sheet; }
        public bool Exists(string name) { return this[name] != null; }
        public Worksheet this[string name]
        {
            get { return _items.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public class Worksheet
    {
        internal Worksheet(string name) { Name = name; Rows = new WorksheetRowCollection(); Columns = new WorksheetColumnCollection(); }
        public string Name { get; private set; }
        public WorksheetRowCollection Rows { get; private set; }
        public WorksheetColumnCollection Columns { get; private set; }
    }

    /// <summary>Rows are made on first use; enumeration walks the rows used so far, in order.</summary>
    public class WorksheetRowCollection : IEnumerable
    {
        private readonly SortedDictionary<int, WorksheetRow> _rows = new SortedDictionary<int, WorksheetRow>();
        public WorksheetRow this[int index]
        {
            get
            {
                WorksheetRow row;
                if (!_rows.TryGetValue(index, out row)) _rows[index] = row = new WorksheetRow(index);
                return row;
            }
        }
        public IEnumerator GetEnumerator() { return _rows.Values.GetEnumerator(); }
    }

    public class WorksheetRow
    {
        internal WorksheetRow(int index) { Index = index; Cells = new WorksheetCellCollection(); CellFormat = new WorksheetCellFormat(); }
        public int Index { get; private set; }
        public WorksheetCellCollection Cells { get; private set; }
        public IWorksheetCellFormat CellFormat { get; private set; }
    }

    public class WorksheetCellCollection
    {
        internal readonly SortedDictionary<int, WorksheetCell> Items = new SortedDictionary<int, WorksheetCell>();
        public WorksheetCell this[int index]
        {
            get
            {
                WorksheetCell cell;
                if (!Items.TryGetValue(index, out cell)) Items[index] = cell = new WorksheetCell();
                return cell;
            }
        }
    }

    public class WorksheetCell
    {
        internal WorksheetCell() { CellFormat = new WorksheetCellFormat(); }
        public object Value { get; set; }
        public IWorksheetCellFormat CellFormat { get; private set; }
    }

    public class WorksheetColumnCollection
    {
        internal readonly SortedDictionary<int, WorksheetColumn> Items = new SortedDictionary<int, WorksheetColumn>();
        public WorksheetColumn this[int index]
        {
            get
            {
                WorksheetColumn column;
                if (!Items.TryGetValue(index, out column)) Items[index] = column = new WorksheetColumn();
                return column;
            }
        }
    }

    public class WorksheetColumn
    {
        /// <summary>Width in 1/256ths of a character, as the file stores it.</summary>
        public int Width { get; set; }
    }

    public interface IWorkbookFont
    {
        ExcelDefaultableBoolean Bold { get; set; }
        ExcelDefaultableBoolean Italic { get; set; }
        Color Color { get; set; }
        /// <summary>Height in twips (1/20 of a point).</summary>
        int Height { get; set; }
    }

    public interface IWorksheetCellFormat
    {
        IWorkbookFont Font { get; }
        string FormatString { get; set; }
        CellBorderLineStyle BottomBorderStyle { get; set; }
        CellBorderLineStyle LeftBorderStyle { get; set; }
        CellBorderLineStyle RightBorderStyle { get; set; }
        CellBorderLineStyle TopBorderStyle { get; set; }
        Color BottomBorderColor { get; set; }
        Color LeftBorderColor { get; set; }
        Color RightBorderColor { get; set; }
        Color TopBorderColor { get; set; }
        FillPatternStyle FillPattern { get; set; }
        Color FillPatternBackgroundColor { get; set; }
        Color FillPatternForegroundColor { get; set; }
    }

    internal class WorkbookFont : IWorkbookFont
    {
        public ExcelDefaultableBoolean Bold { get; set; }
        public ExcelDefaultableBoolean Italic { get; set; }
        public Color Color { get; set; }
        public int Height { get; set; }
    }

    internal class WorksheetCellFormat : IWorksheetCellFormat
    {
        internal readonly WorkbookFont WorkbookFont = new WorkbookFont();
        public IWorkbookFont Font { get { return WorkbookFont; } }
        public string FormatString { get; set; }
        public CellBorderLineStyle BottomBorderStyle { get; set; }
        public CellBorderLineStyle LeftBorderStyle { get; set; }
        public CellBorderLineStyle RightBorderStyle { get; set; }
        public CellBorderLineStyle TopBorderStyle { get; set; }
        public Color BottomBorderColor { get; set; }
        public Color LeftBorderColor { get; set; }
        public Color RightBorderColor { get; set; }
        public Color TopBorderColor { get; set; }
        public FillPatternStyle FillPattern { get; set; }
        public Color FillPatternBackgroundColor { get; set; }
        public Color FillPatternForegroundColor { get; set; }

        internal bool IsEmpty { get { return Key == new WorksheetCellFormat().Key; } }
        internal string Key
        {
            get
            {
                return string.Join("|", WorkbookFont.Bold, WorkbookFont.Italic, WorkbookFont.Color.ToArgb(), WorkbookFont.Height, FormatString,
                    BottomBorderStyle, LeftBorderStyle, RightBorderStyle, TopBorderStyle, BottomBorderColor.ToArgb(), LeftBorderColor.ToArgb(),
                    RightBorderColor.ToArgb(), TopBorderColor.ToArgb(), FillPattern, FillPatternBackgroundColor.ToArgb(), FillPatternForegroundColor.ToArgb());
            }
        }

        /// <summary>The row's format with every value the cell sets laid over it.</summary>
        internal static WorksheetCellFormat Merge(IWorksheetCellFormat rowFormat, IWorksheetCellFormat cellFormat)
        {
            WorksheetCellFormat r = (WorksheetCellFormat)rowFormat, c = (WorksheetCellFormat)cellFormat, m = new WorksheetCellFormat();
            m.WorkbookFont.Bold = c.WorkbookFont.Bold != ExcelDefaultableBoolean.Default ? c.WorkbookFont.Bold : r.WorkbookFont.Bold;
            m.WorkbookFont.Italic = c.WorkbookFont.Italic != ExcelDefaultableBoolean.Default ? c.WorkbookFont.Italic : r.WorkbookFont.Italic;
            m.WorkbookFont.Color = !c.WorkbookFont.Color.IsEmpty ? c.WorkbookFont.Color : r.WorkbookFont.Color;
            m.WorkbookFont.Height = c.WorkbookFont.Height > 0 ? c.WorkbookFont.Height : r.WorkbookFont.Height;
            m.FormatString = c.FormatString ?? r.FormatString;
            m.BottomBorderStyle = c.BottomBorderStyle != CellBorderLineStyle.Default ? c.BottomBorderStyle : r.BottomBorderStyle;
            m.LeftBorderStyle = c.LeftBorderStyle != CellBorderLineStyle.Default ? c.LeftBorderStyle : r.LeftBorderStyle;
            m.RightBorderStyle = c.RightBorderStyle != CellBorderLineStyle.Default ? c.RightBorderStyle : r.RightBorderStyle;
            m.TopBorderStyle = c.TopBorderStyle != CellBorderLineStyle.Default ? c.TopBorderStyle : r.TopBorderStyle;
            m.BottomBorderColor = !c.BottomBorderColor.IsEmpty ? c.BottomBorderColor : r.BottomBorderColor;
            m.LeftBorderColor = !c.LeftBorderColor.IsEmpty ? c.LeftBorderColor : r.LeftBorderColor;
            m.RightBorderColor = !c.RightBorderColor.IsEmpty ? c.RightBorderColor : r.RightBorderColor;
            m.TopBorderColor = !c.TopBorderColor.IsEmpty ? c.TopBorderColor : r.TopBorderColor;
            m.FillPattern = c.FillPattern != FillPatternStyle.Default ? c.FillPattern : r.FillPattern;
            m.FillPatternBackgroundColor = !c.FillPatternBackgroundColor.IsEmpty ? c.FillPatternBackgroundColor : r.FillPatternBackgroundColor;
            m.FillPatternForegroundColor = !c.FillPatternForegroundColor.IsEmpty ? c.FillPatternForegroundColor : r.FillPatternForegroundColor;
            return m;
        }
    }
}
