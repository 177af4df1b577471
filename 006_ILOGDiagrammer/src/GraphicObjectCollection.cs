/*
 * Holds the children of a graphic container and wraps every change in the owner's paired
 * notifications. Removals, clears and inserts call the owner's Removing or Adding hook before the
 * list changes and the matching Removed or Added hook after. Moves report z-order changes instead.
 * Replacing an item or sorting throws, and inserting an object owned by another container first
 * detaches it from that container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;

using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer {
    [Serializable]
    internal sealed class GraphicObjectCollection : Collection<GraphicObject> {
        internal GraphicContainer _owner = null;

        internal GraphicObjectCollection(GraphicContainer owner) {
            _owner = owner;
        }

        /// <summary>
        /// Detaches and disposes each child while iterating a copy from ToArray, then empties the
        /// underlying list directly, so no removal notifications are raised.
        /// </summary>
        internal void Dispose() {
            // Delete all objects when disposing
            foreach (GraphicObject item in ToArray()) {
                item.SetParent(null);
                item.Dispose();
            }
            Items.Clear();
        }

        /// <summary>
        /// Example: items A, B, C with objs B, D leave A, C, and only B is reported to the owner.
        /// Each entry removes one occurrence, and nothing is reported when nothing matches.
        /// </summary>
        public void RemoveRange(GraphicObject[] objs) {
            if (objs.Length == 0)
                return;
            List<GraphicObject> removable = new List<GraphicObject>(objs.Length);
            List<GraphicObject> newlist = new List<GraphicObject>(Items);
            foreach (GraphicObject obj in objs) {
                int index = newlist.IndexOf(obj);
                if (index != -1) {
                    newlist.RemoveAt(index);
                    removable.Add(obj);
                }
            }
            if (removable.Count != 0) {
                if (_owner != null)
                    _owner.OnChildrenRemoving(removable);
                ((List<GraphicObject>)Items).Clear(); // bypass removal event
                ((List<GraphicObject>)Items).AddRange(newlist);
                if (_owner != null)
                    _owner.OnChildrenRemoved(removable);
            }
        }

        protected override void ClearItems() {
            // The array is taken before clearing, so the Removed notification can still name the
            // objects.
            GraphicObject[] removable = ToArray();
            _owner.OnChildrenRemoving(removable);
            base.ClearItems();
            _owner.OnChildrenRemoved(removable);
        }

        protected override void MoveItem(int oldIndex, int newIndex) {
            GraphicObject obj = this[oldIndex];
            _owner.OnChildZOrderChanging(obj);
            base.MoveItem(oldIndex, newIndex);
            _owner.OnChildZOrderChanged(obj);
        }

        protected override void RemoveItems(int index, int count) {
            // The range is copied first, because after the base removal the objects are no longer
            // in the list.
            GraphicObject[] removable = new GraphicObject[count];
            ((List<GraphicObject>)Items).CopyTo(index, removable, 0, count);
            _owner.OnChildrenRemoving(removable);
            base.RemoveItems(index, count);
            _owner.OnChildrenRemoved(removable);
        }

        /// <summary>
        /// Filters out objects already owned by this container and keeps the rest in their original
        /// order.
        /// </summary>
        protected override void InsertItems(int index, IEnumerable<GraphicObject> collection) {
            List<GraphicObject> newCol = null;
            int collectionIndex = -1;
            foreach (GraphicObject obj in collection) {
                collectionIndex++;
                GraphicContainer parent = obj.Parent;
                if (parent != null) {
                    if (parent != _owner) {
                        // transfer this object from another child management 
                        // to this child management
                        // do it only if current parent container has child management tools
                        if (parent.SupportsChildManagement) {
                            // The object is removed from its old parent before being added here.
                            parent.RemoveChild(obj);
                        } else {
                            throw new ArgumentException(
                              "Object already in a container.");
                        }
                    } else {
                        // the object is already a child
                        // create a new list that doesn't contain this object
                        if (newCol != null)
                            continue;
                        // On the first such object, rebuilds the preceding items by enumerating
                        // the collection again, so the argument must be enumerable more than once;
                        // later owned objects are simply skipped. Example: inserting X, Y, Z where
                        // Y is already a child inserts X, Z.
                        newCol = new List<GraphicObject>();
                        using (IEnumerator<GraphicObject> it = collection.GetEnumerator()) {
                            for (int i = 0; (i < collectionIndex) && (it.MoveNext()); i++) {
                                newCol.Add(it.Current);
                            }
                        }
                        continue;
                    }
                }
                if (newCol != null)
                    newCol.Add(obj);
            }
            if (newCol != null) {
                // update the parameter
                collection = newCol;
            }

            // The owner sees the filtered collection in both notifications.
            _owner.OnChildrenAdding(collection);
            base.InsertItems(index, collection);
            _owner.OnChildrenAdded(collection);
        }

        /// <summary>
        /// Assigning an item by index always throws.
        /// </summary>
        protected override void SetItem(int index, GraphicObject item) {
            throw new NotSupportedException();
        }

        protected override void SortItems(int index, int count, IComparer<GraphicObject> comparer) {
            throw new NotSupportedException();
        }
    }
}
