/*
 * Event data naming the object, the link, the link end and the point of a connection, plus a
 * candidate anchor collection that handlers may replace.
 */
using System;
using System.Collections.Generic;

namespace ILOG.Diagrammer
{
  using System.Drawing;

  public sealed class FilterAnchorsEventArgs : EventArgs
  {
    private GraphicObject _obj;
    private ILink _link;
    private Point _point;
    private bool _start;
    private ICollection<Anchor> _anchors;

    internal FilterAnchorsEventArgs(GraphicObject obj, ILink link, bool start,
      Point point, ICollection<Anchor> anchors)
    {
      _obj = obj;
      _link = link;
      _start = start;
      _point = point;
      _anchors = anchors;
    }

    public GraphicObject GraphicObject
    {
      get { return _obj; }
    }

    public ILink Link
    {
      get { return _link; }
    }

    public bool ConnectingLinkStart
    {
      // This is true when there is no link yet, so that case counts as connecting a start.
      get { return (_link == null || _start); }
    }

    public Point Point
    {
      get { return _point; }
    }

    public ICollection<Anchor> Anchors
    {
      get { return _anchors; }
      set { _anchors = value; }
    }
  }
}
