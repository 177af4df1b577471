/*
 * Sorts any indexed sequence in place: subclasses supply Compare, whose result is read only for
 * its sign, and Swap, so the storage stays with them. A two-element range takes one compare.
 * Larger ranges go to a recursive quick sort that gathers the elements equal to a middle pivot
 * into one block.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    /// <summary>
    /// Utility class for sorting.
    /// </summary>
    internal abstract class QuickSort
    {
        /// <summary>
        /// Default constructor: does nothing.
        /// </summary>
        internal QuickSort()
        {
        }

        protected internal abstract int Compare(int loc1, int loc2);

        protected internal abstract void Swap(int loc1, int loc2);

        /// <summary>
        /// Sorts a given array using quick sort.
        /// </summary>
        public void Sort(int numberOfElements)
        {
            Sort(0, numberOfElements - 1);
        }

        /// <summary>
        /// Sorts a given sub-array using quick sort.
        /// </summary>
        public void Sort(int firstIndex, int lastIndex)
        {
            int delta = lastIndex - firstIndex;
            // Fewer than two elements need no work; Sort(0) ends here with lastIndex -1.
            if (delta < 1) return;
            else if (delta == 1)
            {
                if (Compare(firstIndex, lastIndex) > 0)
                {
                    Swap(firstIndex, lastIndex);
                }
            }
            else
            {
                DoQuickSort(firstIndex, lastIndex);
            }
        }

        /// <summary>
        /// This method is the one that does the work.
        /// </summary>
        private void DoQuickSort(int left, int right)
        {
            if (right > left)
            {
                int mid = (left + right)/2;
                if (mid != right) Swap(mid, right);
                int r = right;
                int l = left;
                // The pivot now sits at right, and every compare is against it; items equal to it
                // are gathered into a block that ends at right.
                for (; l < r;)
                {
                    if (Compare(l, right) == 0)
                        Swap(l, --r);
                    else
                        l++;
                }
                l = left - 1;
                int r2 = r;
                while (true)
                {
                    // l stops at an item greater than the pivot and r2 at a smaller one; they swap
                    // until they cross.
                    while ((++l < r) && (Compare(l, right) <= 0)) {}
                    while ((--r2 >= 0) && (Compare(r2, right) >= 0)) {}
                    if (l < r2)
                        Swap(l, r2);
                    else
                        break;
                }
                r2 = l;
                // Moves the equal block after the smaller items, so S,G,G,E,E becomes S,E,E,G,G,
                // and r2 ends just past the block.
                while (r <= right)
                {
                    Swap(r2++, r++);
                }
                // Only the smaller and greater parts recurse.
                DoQuickSort(left, l - 1);
                DoQuickSort(r2, right);
            }
        }
    }
}
