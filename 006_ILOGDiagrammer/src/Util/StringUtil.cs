/*
 * Splits a string on any of the given delimiter characters and drops the empty pieces, like
 * consecutive or leading delimiters leave.
 */
using System;
using System.ComponentModel;

namespace ILOG.Diagrammer.Util {
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal sealed class StringUtil {
    private StringUtil() {}

    public static string[] Split(string s, params char[] delimiters) {

      string[] unfiltered = s.Split(delimiters);
      int nBlanks = 0;
      for (int i = 0; i < unfiltered.Length; ++i) {
        if (unfiltered[i].Length == 0) { ++nBlanks; }
      }
      // With no empty pieces, the String.Split result is returned as is.
      if (nBlanks == 0) { return unfiltered; }

      // For example, "a,,b" split on ',' gives three pieces with one blank, so this array holds
      // two.
      string[] filtered = new string[unfiltered.Length - nBlanks];
      int idx = 0;
      for (int i = 0; i < unfiltered.Length; ++i) {
        if (unfiltered[i].Length != 0) {
          filtered[idx++] = unfiltered[i];
        }
      }
      return filtered;
    }
  }
}
