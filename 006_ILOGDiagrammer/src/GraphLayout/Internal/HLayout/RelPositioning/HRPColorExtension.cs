namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning
{
  /// <summary>
  /// Per-node child colour counts, present only while a node takes part in colouring.
  /// </summary>
  internal sealed class HRPColorExtension
  {
    // gray                         = both graytoned and blackwhite/whiteblack
    // graytoned                    = gray or blackwhite or whiteblack
    // number of graytoned children = _numGrayChildren + _numBlackWhiteChildren + _numWhiteBlackChildren
    internal int _numGrayChildren;

    internal int _numBlackWhiteChildren;

    internal int _numWhiteBlackChildren;

    internal int _numBlackChildren;

    // number of marked leaves of that node, which will contribute to the
    // final color, i.e. marked leaves which are column nodes and have at least
    // one black child and all marked child nodes are completely colored
    internal int _numColorContributingMarkedLeaves;

    internal HRPNode _blackSplitNode;

    internal HRPNode _grayChainBlackCorner;
  }
}
