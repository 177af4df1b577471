/*
 * Holds a list of filter effects in one of two roles chosen by the constructor: the ordered
 * effects of a Filter, or the inputs of a single FilterEffect. In the Filter role every change
 * checks mutability, notifies the filter before and after with StyleChangeType.Bounds, sets or
 * clears each effect's Filter back-link and renumbers Index to match the effect's position. In the
 * input role only validation and the mutability check apply. Removing an effect from a filter also
 * strips it from the inputs of the effects that remain, so no effect keeps pointing at an effect
 * that has left the filter.
 */
namespace ILOG.Diagrammer
{
    using System;
    using ILOG.Diagrammer.Filters;
    using System.Collections.Generic;
    using ILOG.Diagrammer.Util;

    internal class FilterEffectCollection : Collection<FilterEffect>
    {
        /// <summary>
        /// Exactly one of these two fields is set, by whichever constructor is used; a non-null
        /// _filter marks the Filter role.
        /// </summary>
        private Filter _filter;
        private FilterEffect _effect;

        internal FilterEffectCollection(Filter filter)
        {
            _filter = filter;
        }

        internal FilterEffectCollection(FilterEffect effect)
        {
            _effect = effect;
        }

        private bool IsAFilterEffectCollection
        {
            get
            {
                return _filter != null;
            }
        }

        private void OnChanged()
        {
            if (IsAFilterEffectCollection)
                _filter.FilterEffectCollectionChanged(StyleChangeType.Bounds);
        }

        private void OnChanging()
        {
            // Mutability is checked before any item is touched, so a frozen filter throws while
            // the list is still unchanged.
            CheckMutable();
            if (IsAFilterEffectCollection)
                _filter.FilterEffectCollectionChanging(StyleChangeType.Bounds);
        }

        private void CheckMutable()
        {
            if( _filter != null)
                _filter.CheckMutable();
            if (_effect != null && _effect.Filter != null)
                _effect.Filter.CheckMutable();
        }

        public void AddRange(FilterEffect[] collection)
        {
            // Appends by inserting at Count, so it goes through InsertItems with its validation,
            // back-links and renumbering.
            InsertRange(Count, collection);
        }

        protected override void ClearItems()
        {
            OnChanging();
            if (IsAFilterEffectCollection)
            {
                // Only the Filter back-links are cleared here; the inputs the effects hold are
                // left as they are.
                foreach (FilterEffect fe in this)
                    fe.Filter = null;
            }
            base.ClearItems();
            OnChanged();
        }

        protected override void RemoveItems(int index, int count)
        {
            OnChanging();
            // Filter back-links and input references are cleared before removal. The indices
            // after the removed range are renumbered once the items are gone.
            if (IsAFilterEffectCollection)
            {
                // Detaching happens while the removed items are still in the list, since
                // RemovingEffect looks them up through this collection.
                for (int i = index; i < index + count; i++)
                    RemovingEffect(this[i]);
            }
            base.RemoveItems(index, count);
            if (IsAFilterEffectCollection)
            {
                for (int i = index; i < Count; i++)
                    this[i].Index = i;
            }
            OnChanged();
        }

        protected override void SetItem(int index, FilterEffect item)
        {
            // Setting the same effect again returns at once, with no mutability check and no
            // notifications.
            if (object.Equals(item, this[index]))
                return;

            CheckFe(item);

            OnChanging();
            if (IsAFilterEffectCollection)
                RemovingEffect(this[index]);
            base.SetItem(index, item);
            if (IsAFilterEffectCollection)
            {
                item.Filter = _filter;
                item.Index = index;
            }
            OnChanged();
        }

        protected override void InsertItems(int index, IEnumerable<FilterEffect> items)
        {
            // Every new item is validated before anything changes, so one bad item rejects the
            // whole insert with the list untouched.
            foreach (FilterEffect fe in items)
                CheckFe(fe);

            OnChanging();
            base.InsertItems(index, items);
            if (IsAFilterEffectCollection)
            {
                foreach (FilterEffect fe in items)
                    fe.Filter = _filter;
                // Items from the insertion point to the end shift, so all their Index values are
                // rewritten, e.g. inserting two at 1 into a list of three renumbers positions 1 to
                // 4.
                for (int i = index; i < Count; i++)
                    this[i].Index = i;
            }
            OnChanged();
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            OnChanging();
            base.MoveItem(oldIndex, newIndex);
            if (IsAFilterEffectCollection)
            {
                // Only positions from the lower of the two indices onward can change, so
                // renumbering starts there.
                for (int i = Math.Min(oldIndex, newIndex); i < Count; i++)
                    this[i].Index = i;
            }
            OnChanged();
        }

        protected override void SortItems(int index, int count,
                                          IComparer<FilterEffect> comparer)
        {
            OnChanging();
            base.SortItems(index, count, comparer);
            if (IsAFilterEffectCollection)
            {
                // A sort can reorder any position, so every Index is rewritten.
                for (int i = 0; i < Count; i++) 
                    this[i].Index = i;
            }
            OnChanged();
        }

        private void CheckFe(FilterEffect fe)
        {
            if (fe == null)
                throw new System.ArgumentException(
                            "filter effect should not be null");

            if (IsAFilterEffectCollection)
            {
                // Standard inputs may appear only in an effect's input list, never directly among
                // a filter's effects.
                if (fe is IStandardInput)
                    throw new System.ArgumentException(
                        "StandardInput can only be used as an input of a " +
                        "filter effect");
                if (fe.Filter != null)
                    throw new System.ArgumentException(
                                "filter effect already used in another filter");
                // Each input of an incoming effect must be unowned or already belong to this same
                // filter.
                foreach (FilterEffect effect in fe.Inputs)
                {
                    if (effect.Filter != null && effect.Filter != _filter)
                        throw new System.ArgumentException(
                            "One input in the filter effect does not" +
                            " belong to the same filter");
                }
            }
            else
            {
                if (fe == _effect)
                    throw new System.ArgumentException(
                        "a filter effect cannot be an input of itself.");
                // The check only applies when both the owning effect and the candidate input
                // already belong to a filter.
                if (_effect.Filter != null && fe.Filter!= null &&
                    (_effect.Filter != fe.Filter))
                    throw new System.ArgumentException(
                        "the filter effect is not a filter effect" +
                        " of this filter.");
            }
        }

        private void RemovingEffect(FilterEffect removed)
        {
            removed.Filter = null;
            // Every other effect in the filter drops each reference to the removed effect from its
            // inputs; an input listed more than once is removed one occurrence per pass, because
            // RemoveAt shifts the later entries and the scan restarts until a pass finds none.
            foreach (FilterEffect fe in this)
            {
                if (fe!= removed)
                {
                    bool changed;
                    do
                    {
                        changed = false;
                        for (int i = 0; i < fe.Inputs.Count; i++)
                        {
                            FilterEffect input = fe.Inputs[i];
                            if (input == removed)
                            {
                                changed = true;
                                fe.Inputs.RemoveAt(i);
                                break;
                            }
                        }
                    } while (changed);
                }
            }
        }
    }
}
