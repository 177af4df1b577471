namespace IntegraReport.Styles
{
    /// <summary>
    /// Estilos de letra del informe, con el formato "fuente-tamaño-peso-#color" que lee
    /// IReport.SetFontStyle. B = texto negro, W = texto blanco.
    /// </summary>
    public class CssReportStyle
    {
        public readonly string txt9B = "arial-9-normal-#000000";
        public readonly string txt9BBold = "arial-9-bold-#000000";
        public readonly string txt9WBold = "arial-9-bold-#ffffff";
        public readonly string txt11B = "arial-11-normal-#000000";

        /// <param name="company">Empresa cuyo estilo se usa; todas comparten el mismo.</param>
        public CssReportStyle(string company)
        {
        }
    }
}
