using System;

namespace ILOG.Diagrammer.GraphLayout.Internal
{

  /// <summary>
  /// Stable merge sort. Compare(a, b) must return true when a may precede b, equal elements
  /// included, so that equal elements keep their order.
  /// </summary>
  abstract class ArrayStableSort
  {
    internal ArrayStableSort() { }

    // use the following method:
    public virtual void  Sort(System.Object [] a)
    {
      // The clone gives the merge a second buffer. The source and destination roles swap at each
      // level of recursion, and the result ends up in a.
      System.Object[] aux = (System.Object[]) a.Clone();
      Msort(aux, a, 0, a.Length);
    }

    // This method does the actual recursion:
    private void Msort(System.Object[] src, System.Object[] dst, int left, int right)
    {
      int length = right - left;
      int i, j; // loop variables
      System.Object tmp;
      
      // insertion sort on smallest arrays
      if (length < 7)
      {
        // Ranges shorter than 7 are insertion-sorted in place in dst. Swapping only while Compare
        // fails keeps equal elements in their order.
        for (i = left ; i < right ; i++)
        {
          for (j = i ; j > left && !Compare(dst[j-1], dst[j]); j--)
          {
            tmp = dst[j-1];
            dst[j-1] = dst[j];
            dst[j] = tmp;
          }
        }
        return;
      }
      
      // Recursively sort halves of dst into src:
      int mid = (left + right)/2;
      Msort(dst, src, left,  mid);
      Msort(dst, src, mid, right);
      
      // If list is already sorted, simply copy src to dst and return:
      if (Compare(src[mid-1], src[mid]))
      {
        System.Array.Copy(src, left, dst, left, length);
        return;
      }
      
      // Merge sorted halves from src into dst:
      int p = left;
      int q = mid;
      for (i = left ; i < right ; i++)
      {
        // On ties the left element is taken first, which keeps the sort stable.
        if (q >= right  ||  p <= mid-1  &&  Compare(src[p], src[q]))
        {
          dst[i] = src[p++];
        }
        else
        {
          dst[i] = src[q++];
        }
      }
    }

    // Subclasses must supply the following methods:
    protected internal abstract bool Compare(object o1, object o2);
  }

}
