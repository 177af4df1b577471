/*
 * A collection of scale labels that calls the owning scale's LabelsHasChanged after each clear,
 * insert, remove or real replacement.
 */
namespace ILOG.Diagrammer.Graphic
{
  using System;
  using System.Collections.ObjectModel;
  using System.ComponentModel.Design.Serialization;
  using System.Drawing.Drawing2D;
  using System.Drawing.Text;
  using ILOG.Diagrammer.Design;
  using ILOG.Diagrammer.Util;

  internal class ScaleLabelCollection : System.Collections.ObjectModel.Collection<object>
  {
    #region Constructor
    public ScaleLabelCollection(ScaleBase scale)
    {
      _scale = scale;
    }
    #endregion

    #region ClearItems
    protected override void ClearItems()
    {
      base.ClearItems();
      NotifyScale();
    }
    #endregion

    #region InsertItem
    protected override void InsertItem(int index, object item)
    {
      base.InsertItem(index, item);
      NotifyScale();
    }
    #endregion

    #region RemoveItem
    protected override void RemoveItem(int index)
    {
      base.RemoveItem(index);
      NotifyScale();
    }
    #endregion

    #region SetItem
    protected override void SetItem(int index, object item)
    {
      // Replacing an item with an equal one, such as 5 with 5, changes nothing and does not notify
      // the scale.
      if (object.Equals(item, this[index])) return;
      base.SetItem(index, item);
      NotifyScale();
    }
    #endregion

    #region Privates
    private void NotifyScale()
    {
      // Runs after the base change, so the scale sees the updated contents.
      _scale.LabelsHasChanged();
    }

    private ScaleBase _scale;
    #endregion
  }
}
