namespace IntegraReport
{
    /// <summary>
    /// Informe que se rellena celda a celda: StartCellBlock, estilo, texto y EndCellBlock.
    /// </summary>
    public interface IReport
    {
        void StartCellBlock(int row, int column);
        void SetFontStyle(string style);
        void SetCellBlockText(string text);
        void EndCellBlock(int row, int column);
    }
}
