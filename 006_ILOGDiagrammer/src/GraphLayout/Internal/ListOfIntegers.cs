/*
 * Integer list stored in a fixed-size array, with the live range vect[begin..end] inclusive and
 * end = -1 marking empty. Append writes just past end without growing the array, so at most
 * vect.Length values fit; the intersection markers are plain values stored for callers.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal {
	internal class ListOfIntegers
	{
		/// <summary>
		/// Sentinel returned by Get and GetFirstIndex when there is no matching entry.
		/// </summary>
		public const int NOT_PRESENT = -317;
		public int[] vect;
		protected internal int begin;
		protected internal int beginIntersSmallBig;
		protected internal int endIntersSmallBig;
		protected internal int beginIntersBigSmall;
		protected internal int endIntersBigSmall;
		protected internal int end = -1;

		internal ListOfIntegers(int n)
		{
			vect = new int[n];
		}


		/// <summary>
		/// Copies the whole array but carries over only begin and end, not the intersection
		/// markers.
		/// </summary>
		public ListOfIntegers Duplicate()
		{
			ListOfIntegers d = new ListOfIntegers(vect.Length);
			d.begin = begin;
			d.end = end;
			Array.Copy(vect, 0, d.vect, 0, vect.Length);
			return d;
		}

		public void DeleteAll()
		{
			begin = 0;
			end = -1;
		}

		public bool IsEmpty()
		{
			return end < 0 || (end - begin) < 0;
		}

		public void Append(int n)
		{
			vect[end = end + 1] = n;
		}

		public int GetBegin()
		{
			return begin;
		}

		public int GetEnd()
		{
			return end;
		}

		internal void SetBeginIntersSmallBig(int beg)
		{
			beginIntersSmallBig = beg;
		}
		internal void SetEndIntersSmallBig(int end)
		{
			endIntersSmallBig = end;
		}

		internal int GetBeginIntersSmallBig()
		{
			return beginIntersSmallBig;
		}
		internal int GetEndIntersSmallBig()
		{
			return endIntersSmallBig;
		}

		internal void SetBeginIntersBigSmall(int beg)
		{
			beginIntersBigSmall = beg;
		}
		internal void SetEndIntersBigSmall(int end)
		{
			endIntersBigSmall = end;
		}

		internal int GetBeginIntersBigSmall()
		{
			return beginIntersBigSmall;
		}
		internal int GetEndIntersBigSmall()
		{
			return endIntersBigSmall;
		}

		public void Set(int i, int n)
		{
			vect[i] = n;
		}

		/// <summary>
		/// Indexes past the array return NOT_PRESENT; the live range is not checked.
		/// </summary>
		public int Get(int i)
		{
			if (i < vect.Length)
			{
				return vect[i];
			}
			else
			{
				return NOT_PRESENT;
			}
		}

		public int GetFirst()
		{
			if (IsEmpty())
			{
				throw new Exception("empty path");
			}
			return vect[begin];
		}

		/// <summary>
		/// Returns the array index, not a position counted from begin.
		/// </summary>
		public int GetFirstIndex(int n)
		{
			for (int i = begin; i <= end; i++)
			{
				if (vect[i] == n)
				{
					return i;
				}
			}
			return NOT_PRESENT;
		}

		/// <summary>
		/// Example: begin 2 and end 4 give 3; an empty list (begin 0, end -1) gives 0.
		/// </summary>
		public int Length()
		{
			return end - begin + 1;
		}

		public void Clear()
		{
			begin = 0;
			end = -1;
		}
	}
}
