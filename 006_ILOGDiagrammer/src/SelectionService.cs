/*
 * Tracks the selected graphic objects and a primary selection that must be one of them. The
 * objects sit in a linked list that keeps their selection order, plus a dictionary from each
 * object to its list node for fast lookup and removal. Every change raises SelectionChanged only
 * with the objects that really changed, and a primary change caused by it comes as a separate
 * event. Adding raises the Add event before the primary event, while removing raises the primary
 * event before the Remove event.
 */
using System;
using System.Collections.Generic;

namespace ILOG.Diagrammer
{
  public class SelectionService : IEnumerable<GraphicObject>
  {
    #region Fields

    private LinkedList<GraphicObject> _selection;
    /// <summary>
    /// These two must stay in step: every list node has exactly one dictionary entry keyed by its
    /// value.
    /// </summary>
    private Dictionary<GraphicObject, LinkedListNode<GraphicObject>> _dictionary;
    private GraphicObject _primarySelection;
    #endregion

    #region SelectionChangedEvent

    public event SelectionChangedEventHandler SelectionChanged;
    #endregion

    #region Constructors

    public SelectionService()
    {
      _selection = new LinkedList<GraphicObject>();
      _dictionary = new Dictionary<GraphicObject, LinkedListNode<GraphicObject>>();
    }
    #endregion

    #region Updating the Selection

    public int SelectedCount
    {
      get { return _selection.Count; }
    }
    public GraphicObject[] GetSelectedObjects()
    {
      GraphicObject[] res = new GraphicObject[SelectedCount];
      // The array follows selection order, oldest first.
      _selection.CopyTo(res, 0);
      return res;
    }
    public GraphicObject PrimarySelection
    {
      get { return _primarySelection; }
      set
      {
        if (_primarySelection != value)
        {
          // Null is accepted and clears the primary without touching the selection; a non-null
          // object that is not selected throws.
          if (value != null && !_dictionary.ContainsKey(value))
          {
            throw new ArgumentException("PrimarySelection must be part of the selection !");
          }

          GraphicObject oldValue = _primarySelection;
          _primarySelection = value;
          OnSelectionChanged(new SelectionChangedEventArgs(_primarySelection, oldValue));
        }
      }
    }
    public bool IsSelected(GraphicObject obj)
    {
      return _dictionary.ContainsKey(obj);
    }
    public void SetSelectedObjects(IEnumerable<GraphicObject> objs)
    {
      if (objs == null)
      {
        ClearSelection();
        return;
      }
      // With nothing selected there is nothing to remove, so the objects are simply added.
      if (_selection.Count == 0)
      {
        AddSelectedObjects(objs);
        return;
      }
      // Diffs the request against the selection: with A, B and C selected and objs B and D,
      // toRemove ends as A and C and toAdd as D, giving a Remove event then an Add event.
      List<GraphicObject> toAdd = new List<GraphicObject>();
      Dictionary<GraphicObject, LinkedListNode<GraphicObject>> toRemove =
        new Dictionary<GraphicObject, LinkedListNode<GraphicObject>>(_dictionary);
      foreach (GraphicObject obj in objs)
      {
        if (toRemove.ContainsKey(obj))
        {
          toRemove.Remove(obj);
        }
        else
        {
          toAdd.Add(obj);
        }
      }
      {
        if (toRemove.Count != 0)
        {
          GraphicObject[] rem = new GraphicObject[toRemove.Count];
          toRemove.Keys.CopyTo(rem, 0);
          RemoveSelectedObjects(rem);
        }
      }
      if (toAdd.Count != 0)
      {
        AddSelectedObjects(toAdd);
      }
    }
    public void AddSelectedObjects(IEnumerable<GraphicObject> objs)
    {
      if (objs == null)
      {
        throw new ArgumentNullException("objs");
      }
      List<GraphicObject> duplicatedObjs = null;
      // Remembers the old tail, so the nodes after it are exactly the ones added by this call.
      LinkedListNode<GraphicObject> last = _selection.Last;
      foreach (GraphicObject obj in objs)
      {
        if (!_dictionary.ContainsKey(obj))
        {
          LinkedListNode<GraphicObject> node = _selection.AddLast(obj);
          _dictionary.Add(obj, node);

          if (duplicatedObjs != null)
          {
            duplicatedObjs.Add(obj);
          }
        }
        else if (duplicatedObjs == null)
        {
          duplicatedObjs = new List<GraphicObject>();
          LinkedListNode<GraphicObject> n2 = (last == null) ? _selection.First : last.Next;
          while (n2 != null)
          {
            duplicatedObjs.Add(n2.Value);
            n2 = n2.Next;
          }
        }
      }
      // An unchanged tail means nothing was added, so no event is raised.
      if (last == _selection.Last)
      {
        return;
      }
      bool primaryChanged = false;
      // A primary is only picked when none exists, and it becomes the first newly added object.
      if (_primarySelection == null)
      {
        GraphicObject newSel = null;
        if (last == null)
        {
          newSel = _selection.First.Value;
        }
        else if (last.Next != null)
        {
          newSel = last.Next.Value;
        }
        else
        {
          newSel = null;
        }
        if (_primarySelection != newSel)
        {
          _primarySelection = newSel;
          primaryChanged = true;
        }
      }
      if (duplicatedObjs != null)
      {
        OnSelectionChanged(new SelectionChangedEventArgs(SelectionAction.Add, duplicatedObjs));
      }
      else
      {
        // With no duplicates, the caller's own enumerable is handed to the event.
        OnSelectionChanged(new SelectionChangedEventArgs(SelectionAction.Add, objs));
      }
      if (primaryChanged)
      {
        // The new primary is reported with a null old value, after the Add event.
        OnSelectionChanged(new SelectionChangedEventArgs(_primarySelection, null));
      }
    }
    public void AddSelectedObject(GraphicObject obj)
    {
      if (obj == null)
      {
        throw new ArgumentNullException("obj");
      }
      AddSelectedObjects(new GraphicObject[] { obj });
    }
    public void RemoveSelectedObjects(IEnumerable<GraphicObject> objs)
    {
      if (objs == null)
      {
        throw new ArgumentNullException("objs");
      }
      // This list stays null while every object has been selected, so the caller's objs can be
      // reported unchanged.
      List<GraphicObject> notSelectedObjs = null;
      GraphicObject oldPrimarySelection = _primarySelection;
      int offset = 0;
      foreach (GraphicObject obj in objs)
      {
        LinkedListNode<GraphicObject> node;
        if (_dictionary.TryGetValue(obj, out node))
        {
          _dictionary.Remove(obj);
          _selection.Remove(node);
          if (notSelectedObjs != null)
          {
            notSelectedObjs.Add(obj);
          }
        }
        else if (notSelectedObjs == null)
        {
          // At the first object that was not selected, objs is enumerated again and its first
          // offset items, all of them removed, seed the list, so objs must yield the same sequence
          // on both passes.
          notSelectedObjs = new List<GraphicObject>();
          int i = 0;
          foreach (GraphicObject xobj in objs)
          {
            if (i++ >= offset)
            {
              break;
            }
            notSelectedObjs.Add(xobj);
          }
        }
        if (_primarySelection == obj)
        {
          _primarySelection = null;
        }
        offset++;
      }
      // If the primary was removed and objects remain, the most recently added one that remains
      // becomes primary.
      if (_primarySelection == null && oldPrimarySelection != null && _selection.Count != 0)
      {
        _primarySelection = _selection.Last.Value;
      }
      if (_primarySelection != oldPrimarySelection)
      {
        OnSelectionChanged(new SelectionChangedEventArgs(_primarySelection, oldPrimarySelection));
      }
      // An empty objs also leaves the list null, so a Remove event without objects is still
      // raised.
      if (notSelectedObjs == null)
      {
        OnSelectionChanged(new SelectionChangedEventArgs(SelectionAction.Remove, objs));
      }
      else if (notSelectedObjs.Count != 0)
      {
        OnSelectionChanged(new SelectionChangedEventArgs(SelectionAction.Remove,
          notSelectedObjs));
      }
    }
    public void RemoveSelectedObject(GraphicObject obj)
    {
      if (obj == null)
      {
        throw new ArgumentException("obj cannot be null");
      }
      RemoveSelectedObjects(new GraphicObject[] { obj });
    }
    public void ClearSelection()
    {
      // Clearing an empty selection raises no event.
      if (_selection.Count == 0)
      {
        return;
      }
      _selection.Clear();
      _dictionary.Clear();
      _primarySelection = null;
      // Only a Reset event is raised; the cleared primary gets no event of its own.
      OnSelectionChanged(new SelectionChangedEventArgs());
    }
    #endregion

    #region Internals

    protected virtual void OnSelectionChanged(SelectionChangedEventArgs args)
    {
      if (SelectionChanged != null)
      {
        SelectionChanged(this, args);
      }
    }
    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Enumerates the live list in selection order, and changing the selection during enumeration
    /// makes the LinkedList enumerator throw.
    /// </summary>
    IEnumerator<GraphicObject> IEnumerable<GraphicObject>.GetEnumerator()
    {
      return _selection.GetEnumerator();
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return _selection.GetEnumerator();
    }
    #endregion
  }
}
