using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ILOG.Diagrammer.Windows.Forms
{

    /// <summary>
    /// An editor that lives in a DropDown type UI control.
    /// </summary>
    internal abstract class AbstractDropDownEditor : UITypeEditor
    {
        /// <summary>
        /// Set per call to EditValue so the mouse and focus handlers close the drop-down opened by
        /// the latest edit.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        private ListBox list;
        private bool handleLostfocus;

        /// <summary>
        /// Gets the values.
        /// </summary>
        public abstract object[] GetValues();

        /// <summary>
        /// Draws the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="g">The G.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="selected">if set to <c>true</c> [selected].</param>
        public abstract void DrawValue(object value, Graphics g, Rectangle bounds, bool selected);

        /// <summary>
        /// Called to check if a value equals one of the values in the list.
        /// </summary>
        /// <param name="value">The value to be edited.</param>
        /// <param name="item">The item in the list.</param>
        /// <returns>
        ///   <c>true</c> if value and item are equal; otherwise <c>false</c>
        /// </returns>
        public virtual bool ValueEquals(object value, object item)
        {
            // Default match is Object.Equals, so a value that is never equal to any listed item
            // leaves nothing preselected.
            return System.Object.Equals(value, item);
        }

        /// <summary>
        /// Gets the new value for the specified item to be selected in the list.
        /// </summary>
        /// <param name="item">The item.</param>
        public virtual object GetNewValue(object item)
        {
            // A null item gives a null result; cloneable items are copied so the returned value
            // never aliases the shared list entry.
            if (item == null)
            {
                return null;
            }
            if (item is System.ICloneable)
            {
                return ((ICloneable) item).Clone();
            }
            return item;
        }

        /// <summary>
        /// Gets an optional override for the default list item height.
        /// </summary>
        public virtual int GetItemHeight()
        {
            // Zero or a negative value keeps the ListBox default item height.
            return 0;
        }

        /// <summary>
        /// Gets an optional max number of visible items. This number is used to compute
        /// the initial drop-down height.
        /// </summary>
        public virtual int GetMaxVisibleItems()
        {
            // Zero or a negative value shows every item; for example 12 values with a limit of 8
            // give a list 8 items tall.
            return 0;
        }

        /// <summary>
        /// Gets the width of the drop-down dialog box.
        /// </summary>
        public virtual int GetListWidth()
        {
            return 80;
        }

        /// <summary>
        /// Edits the value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="value">The value.</param>
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // Without a service provider nothing is shown and the incoming value is returned
            // unchanged.
            if (provider != null)
            {
                // The cast assumes the provider supplies IWindowsFormsEditorService; a missing
                // service leaves edSvc null and fails at DropDownControl below.
                edSvc =
                    (IWindowsFormsEditorService)
                    provider.GetService(typeof(IWindowsFormsEditorService));
                list = new ListBox();
                list.SelectionMode = SelectionMode.One;
                // Owner drawing routes every row through list_DrawItem and so through DrawValue.
                list.DrawMode = DrawMode.OwnerDrawFixed;
                int ih = this.GetItemHeight();
                if (ih > 0)
                {
                    list.ItemHeight = ih;
                }
                list.BorderStyle = BorderStyle.None;
                list.SelectionMode = SelectionMode.One;
                list.DrawItem += new DrawItemEventHandler(list_DrawItem);
                list.MouseDown += new MouseEventHandler(OnMouseDown);
                list.MouseUp += new MouseEventHandler(list_MouseUp);

                object[] values = GetValues();
                list.Items.AddRange(values);
                int mVis = this.GetMaxVisibleItems();
                if (mVis > 0)
                {
                    // The height is item height times visible rows, for example 16 * min(20, 8) =
                    // 128 pixels.
                    ih = list.ItemHeight*Math.Min(values.Length, mVis);
                }
                else
                {
                    ih = list.ItemHeight*values.Length;
                }
                list.Size = new Size(this.GetListWidth(), ih);
                // Only the first matching entry is selected, so duplicate values preselect the
                // earliest one.
                for (int i = 0; i < values.Length; i++)
                {
                    if (this.ValueEquals(value, values[i]))
                    {
                        list.SelectedIndex = i;
                        break;
                    }
                }

                // Blocks until the drop-down closes, by a mouse-up, a focus loss or the service
                // itself.
                edSvc.DropDownControl(list);
                // With no selection the original value is returned; otherwise a clone of the
                // chosen item.
                if (list.SelectedIndex != -1)
                {
                    value = this.GetNewValue(list.SelectedItem);
                }
            }
            return value;
        }

        /// <summary>
        /// Gets the edit style.
        /// </summary>
        /// <param name="context">The context.</param>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Gets the paint value supported.
        /// </summary>
        /// <param name="context">The context.</param>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Paints the value.
        /// </summary>
        /// <param name="e">The <see cref="System.Drawing.Design.PaintValueEventArgs"/> instance containing the event data.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            // The property-grid preview draws the same way as an unselected list row.
            DrawValue(e.Value, e.Graphics, e.Bounds, false);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // The LostFocus hook is attached at most once per editor instance, after the first
            // mouse-down.
            if (!handleLostfocus)
            {
                if (list.ClientRectangle.Contains(list.PointToClient(new Point(e.X, e.Y))))
                {
                    list.LostFocus += new EventHandler(this.ValueChanged);
                    handleLostfocus = true;
                }
            }
        }

        private void ValueChanged(System.Object sender, System.EventArgs e)
        {
            if (edSvc != null)
            {
                edSvc.CloseDropDown();
            }
        }

        private void list_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            bool selected = ((e.State & DrawItemState.Selected) != 0);
            // The row background is filled first so DrawValue paints over the highlight or the
            // list colour.
            using (Brush b = new SolidBrush(selected ? SystemColors.Highlight : list.BackColor))
            {
                g.FillRectangle(b, e.Bounds);
            }
            this.DrawValue(list.Items[e.Index], g, e.Bounds, selected);
        }

        private void list_MouseUp(object sender, MouseEventArgs e)
        {
            if (edSvc != null)
            {
                edSvc.CloseDropDown();
            }
        }
    }
}
