/*
 * Event data for one selection change, whose constructor decides its kind. No arguments gives
 * Reset. An action with objects gives an add or remove batch. Two objects give a primary selection
 * change, with the new primary first and the old one second.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ILOG.Diagrammer
{
  public sealed class SelectionChangedEventArgs : System.EventArgs
  {
    private SelectionAction _action;
    private IEnumerable<GraphicObject> _objects;
    private GraphicObject _oldPrimary;
    private GraphicObject _newPrimary;

    /// <summary>
    /// Reset carries no objects, so Objects is null.
    /// </summary>
    public SelectionChangedEventArgs()
    {
      _action = SelectionAction.Reset;
    }
    public SelectionChangedEventArgs(SelectionAction action,
      IEnumerable<GraphicObject> objects)
    {
      _action = action;
      _objects = objects;
    }
    /// <summary>
    /// A primary change has a null Objects value.
    /// </summary>
    public SelectionChangedEventArgs(GraphicObject primary,
      GraphicObject oldPrimary)
    {
      _action = SelectionAction.Primary;
      _oldPrimary = oldPrimary;
      _newPrimary = primary;
    }

    public SelectionAction Action
    {
      get { return _action; }
    }
    public IEnumerable<GraphicObject> Objects
    {
      get { return _objects; }
    }
    public GraphicObject PrimarySelection
    {
      get { return _newPrimary; }
    }
    public GraphicObject OldPrimarySelection
    {
      get { return _oldPrimary; }
    }
  }
}
