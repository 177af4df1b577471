/*
 * Maps the predefined IComparer instances held in static fields of Graph to and from fixed string
 * names, so that a layout's choice of node ordering can be stored as text and turned back into the
 * same shared instance. StoreType and GetName go from an instance to its name by comparing it
 * against each Graph field; GetFieldFromName and GetReadComparator go from a name back to the
 * instance. The instances only serve as markers: Compare always throws, so a layout has to
 * recognise which one it was given rather than sort with it.
 */
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
{
    // 
    // * Utility class used to store the type of the PredefinedComparator used by a layout.
    // 
    internal class PredefinedNodeComparator : IComparer
    {
        /// <summary>
        /// Each constant's value is its own name; GetFieldFromName matches these values
        /// case-sensitively, so stored names must be spelled exactly like this.
        /// </summary>
        private readonly static string NO_ORDERING = "NO_ORDERING";
        private readonly static string AUTOMATIC_ORDERING = "AUTOMATIC_ORDERING";
        private readonly static string DESCENDING_HEIGHT = "DESCENDING_HEIGHT";
        private readonly static string ASCENDING_HEIGHT = "ASCENDING_HEIGHT";
        private readonly static string ASCENDING_WIDTH = "ASCENDING_WIDTH";
        private readonly static string DESCENDING_WIDTH = "DESCENDING_WIDTH";
        private readonly static string ASCENDING_AREA = "ASCENDING_AREA";
        private readonly static string DESCENDING_AREA = "DESCENDING_AREA";
        private readonly static string ASCENDING_INDEX = "ASCENDING_INDEX";
        private readonly static string DESCENDING_INDEX = "DESCENDING_INDEX";


        /// <summary>
        /// Set only by StoreType; it stays null until then.
        /// </summary>
        private string _type;

        internal PredefinedNodeComparator() { /* empty */ }

        // 
        // * Stores in the comparator the name of the predefined comparator it is.
        // 
        public static void StoreType(PredefinedNodeComparator comparator)
        {
            // The match is by identity with the shared Graph fields, so an equal-looking new
            // instance is not recognised.
            if (comparator == Graph.NO_ORDERING)
            {
                comparator._type = NO_ORDERING;
            }
            else if (comparator == Graph.AUTOMATIC_ORDERING)
            {
                comparator._type = AUTOMATIC_ORDERING;
            }
            else if (comparator == Graph.DESCENDING_HEIGHT)
            {
                comparator._type = DESCENDING_HEIGHT;
            }
            else if (comparator == Graph.ASCENDING_HEIGHT)
            {
                comparator._type = ASCENDING_HEIGHT;
            }
            else if (comparator == Graph.ASCENDING_WIDTH)
            {
                comparator._type = ASCENDING_WIDTH;
            }
            else if (comparator == Graph.DESCENDING_WIDTH)
            {
                comparator._type = DESCENDING_WIDTH;
            }
            else if (comparator == Graph.ASCENDING_AREA)
            {
                comparator._type = ASCENDING_AREA;
            }
            else if (comparator == Graph.DESCENDING_AREA)
            {
                comparator._type = DESCENDING_AREA;
            }
            else if (comparator == Graph.ASCENDING_INDEX)
            {
                comparator._type = ASCENDING_INDEX;
            }
            else if (comparator == Graph.DESCENDING_INDEX)
            {
                comparator._type = DESCENDING_INDEX;
            }
            else
            {
                // Any instance that is not one of the ten Graph fields is rejected here, unlike
                // GetName, which returns null for it.
                throw new System.Exception("Unsupported predefined comparator: " + comparator);
            }
        }

        // 
        // * Returns the comparator corresponding to the type of this instance.
        // 
        public virtual System.Collections.IComparer GetReadComparator()
        {
            // If StoreType was never called, _type is null and GetFieldFromName throws.
            string t = _type;
            return GetFieldFromName(t);
        }

        // 
        // * Returns a predefined comparator given its name.
        // * <p>
        // * @param name the name of the predefined comparator to be returned.
        // * @return the requested comparator.
        // 
        public static IComparer GetFieldFromName(string name)
        {
            // A null or empty name skips every test and reaches the exception below, as does any
            // name differing only in case, such as "no_ordering".
            if (name != null && name.Length > 0)
            {
                if (name.Equals(NO_ORDERING)) return Graph.NO_ORDERING;
                else if (name.Equals(AUTOMATIC_ORDERING)) return Graph.AUTOMATIC_ORDERING;
                else if (name.Equals(DESCENDING_HEIGHT)) return Graph.DESCENDING_HEIGHT;
                else if (name.Equals(ASCENDING_HEIGHT)) return Graph.ASCENDING_HEIGHT;
                else if (name.Equals(ASCENDING_WIDTH)) return Graph.ASCENDING_WIDTH;
                else if (name.Equals(DESCENDING_WIDTH)) return Graph.DESCENDING_WIDTH;
                else if (name.Equals(ASCENDING_AREA)) return Graph.ASCENDING_AREA;
                else if (name.Equals(DESCENDING_AREA)) return Graph.DESCENDING_AREA;
                else if (name.Equals(ASCENDING_INDEX)) return Graph.ASCENDING_INDEX;
                else if (name.Equals(DESCENDING_INDEX)) return Graph.DESCENDING_INDEX;
            }
            throw new System.Exception("Unsupported type of predefined comparator: " + name);
        }

        // 
        // * Returns an array containing the names of all the predefined comparators.
        // 
        public static string[] GetPredefinedComparatorNames()
        {
            // A new array is built on every call, so callers may change it freely; its order
            // follows the constant declarations.
            return new string[] {NO_ORDERING,
                                 AUTOMATIC_ORDERING,
                                 DESCENDING_HEIGHT,
                                 ASCENDING_HEIGHT,
                                 ASCENDING_WIDTH,
                                 DESCENDING_WIDTH,
                                 ASCENDING_AREA,
                                 DESCENDING_AREA,
                                 ASCENDING_INDEX,
                                 DESCENDING_INDEX
                                };
        }

        // 
        // * Indicates whether a name corresponds to one of the predefined comparators.
        // * <p>
        // * @param name a String.
        // * @return true if the string is one of the predefined comparators, false otherwise. 
        // 
        public static bool IsPredefinedComparatorName(string name)
        {
            // Unlike GetFieldFromName, a null, empty or whitespace-only name raises
            // ArgumentException here instead of a general Exception.
            if (name == null || name.Trim().Length == 0)
            {
                throw new System.ArgumentException("name cannot be null or empty");
            }
            string[] names = GetPredefinedComparatorNames();
            for (int i = 0; i < names.Length; i++)
            {
                // The trimmed name is only used for the emptiness check; a padded name such as "
                // NO_ORDERING" does not match and yields false.
                if (name.Equals(names[i]))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual int Compare(object o1, object o2)
        {
            // Always throws, so these instances must never be handed to a sort.
            throw new System.Exception("This instance of Comparator should not be used directly," + " but only for customizing a layout");
        }

        public virtual string GetName()
        {
            // Same identity tests as StoreType, but the name is returned without being stored in
            // _type.
            if (this == Graph.NO_ORDERING)
            {
                return NO_ORDERING;
            }
            else if (this == Graph.AUTOMATIC_ORDERING)
            {
                return AUTOMATIC_ORDERING;
            }
            else if (this == Graph.DESCENDING_HEIGHT)
            {
                return DESCENDING_HEIGHT;
            }
            else if (this == Graph.ASCENDING_HEIGHT)
            {
                return ASCENDING_HEIGHT;
            }
            else if (this == Graph.ASCENDING_WIDTH)
            {
                return ASCENDING_WIDTH;
            }
            else if (this == Graph.DESCENDING_WIDTH)
            {
                return DESCENDING_WIDTH;
            }
            else if (this == Graph.ASCENDING_AREA)
            {
                return ASCENDING_AREA;
            }
            else if (this == Graph.DESCENDING_AREA)
            {
                return DESCENDING_AREA;
            }
            else if (this == Graph.ASCENDING_INDEX)
            {
                return ASCENDING_INDEX;
            }
            else if (this == Graph.DESCENDING_INDEX)
            {
                return DESCENDING_INDEX;
            }
            else
            {
                // An instance not among the Graph fields yields null rather than an exception.
                return null;
            }

        }
    }
}
