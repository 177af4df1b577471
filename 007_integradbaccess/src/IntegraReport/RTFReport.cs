using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace IntegraReport.RTFReport
{
    /// <summary>
    /// Genera tablas e imágenes en código RTF para insertarlas en una plantilla RTF.
    /// Los colores se escriben como índices de la tabla de colores de la plantilla, en el orden
    /// en que se usan por primera vez (el primero es \cf1 / \clcbpat1).
    /// </summary>
    public class RTFReport : IReport
    {
        /// <summary>Ancho del texto de una página A4 con márgenes de 2 cm, en twips.</summary>
        private const int PageWidthTwips = 9638;

        public string Name;

        private StringBuilder[,] cells;
        private string[,] backgrounds;
        private bool[,] transparent;
        private string[,] alignments;
        private int[] cellWidths;
        private int tableWidthPercentage = 100;
        private string borderColour = "#000000";
        private readonly List<string> colours = new List<string>();

        private string alignment = "\\ql";
        private bool bold;
        private int fontSize = 10;
        private string fontColour = "#000000";
        private int row, column;

        /// <param name="fragment">El código generado son fragmentos para una plantilla, no un documento entero.</param>
        public RTFReport(bool fragment)
        {
        }

        public void CreateTable(int rows, int columns)
        {
            cells = new StringBuilder[rows, columns];
            backgrounds = new string[rows, columns];
            transparent = new bool[rows, columns];
            alignments = new string[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    cells[r, c] = new StringBuilder();
            cellWidths = new int[columns];
            for (int c = 0; c < columns; c++)
                cellWidths[c] = 100 / columns;
            borderColour = "#000000";
        }

        public void SetTableWidthPercentage(int percentage)
        {
            tableWidthPercentage = percentage;
        }

        /// <param name="widths">Porcentaje del ancho de la tabla para cada columna.</param>
        public void SetCellWidths(int[] widths)
        {
            Array.Copy(widths, cellWidths, cellWidths.Length);
        }

        public void SetCellBackground(int row, int column, string colour)
        {
            backgrounds[row, column] = colour;
        }

        /// <summary>La celda queda sin bordes ni fondo.</summary>
        public void SetCellTransparent(int row, int column)
        {
            transparent[row, column] = true;
        }

        public void SetBorderColourWhite()
        {
            borderColour = "#ffffff";
        }

        public void SetAlignmentLeft()
        {
            alignment = "\\ql";
        }

        public void SetAlignmentCenter()
        {
            alignment = "\\qc";
        }

        public void SetAlignmentRight()
        {
            alignment = "\\qr";
        }

        public void SetBold(bool isBold)
        {
            bold = isBold;
        }

        public void SetFontSize(int size)
        {
            fontSize = size;
        }

        /// <param name="style">"fuente-tamaño-peso-#color", p.e. "arial-12-normal-#000000".</param>
        public void SetFontStyle(string style)
        {
            string[] parts = style.Split('-');
            fontSize = int.Parse(parts[1]);
            bold = parts[2] == "bold";
            fontColour = parts[3];
        }

        public void StartCellBlock(int row, int column)
        {
            this.row = row;
            this.column = column;
            alignments[row, column] = alignment;
        }

        /// <param name="text">Texto ya codificado en RTF.</param>
        public void SetCellBlockText(string text)
        {
            cells[row, column].Append("{" + (bold ? "\\b" : "\\b0") + "\\fs" + (fontSize * 2) + "\\cf" + ColourIndex(fontColour) + " " + text + "}");
        }

        public void EndCellBlock(int row, int column)
        {
        }

        public string GetTableCode()
        {
            StringBuilder code = new StringBuilder();
            int tableWidth = PageWidthTwips * tableWidthPercentage / 100;
            string border = "\\brdrs\\brdrw10\\brdrcf" + ColourIndex(borderColour);
            for (int r = 0; r < cells.GetLength(0); r++)
            {
                code.Append("\\trowd\\trgaph70\\trleft0");
                int right = 0;
                for (int c = 0; c < cells.GetLength(1); c++)
                {
                    if (!transparent[r, c])
                    {
                        code.Append("\\clbrdrt" + border + "\\clbrdrl" + border + "\\clbrdrb" + border + "\\clbrdrr" + border);
                        if (backgrounds[r, c] != null)
                            code.Append("\\clcbpat" + ColourIndex(backgrounds[r, c]));
                    }
                    right += tableWidth * cellWidths[c] / 100;
                    code.Append("\\cellx" + right);
                }
                code.Append("\r\n");
                for (int c = 0; c < cells.GetLength(1); c++)
                    code.Append("\\pard\\intbl" + (alignments[r, c] ?? "\\ql") + " " + cells[r, c] + "\\cell\r\n");
                code.Append("\\row\r\n");
            }
            code.Append("\\pard ");
            return code.ToString();
        }

        /// <summary>
        /// Imagen en PNG, escalada para que su lado mayor mida size píxeles.
        /// </summary>
        public string GetImageCode(Bitmap image, int size)
        {
            MemoryStream png = new MemoryStream();
            image.Save(png, ImageFormat.Png);
            double scale = (double)size / Math.Max(image.Width, image.Height);
            // 15 twips por píxel a 96 ppp.
            int width = (int)(image.Width * scale * 15), height = (int)(image.Height * scale * 15);
            StringBuilder code = new StringBuilder("{\\pict\\pngblip\\picw" + image.Width + "\\pich" + image.Height + "\\picwgoal" + width + "\\pichgoal" + height + " ");
            foreach (byte b in png.ToArray())
                code.Append(b.ToString("x2"));
            code.Append("}");
            return code.ToString();
        }

        private int ColourIndex(string colour)
        {
            colour = colour.ToLower();
            if (!colours.Contains(colour))
                colours.Add(colour);
            return colours.IndexOf(colour) + 1;
        }
    }
}
