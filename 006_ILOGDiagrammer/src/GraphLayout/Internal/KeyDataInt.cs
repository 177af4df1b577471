/*
 * Maps int keys to int values and returns −1 for keys never stored. In memory-saving mode it uses
 * a Hashtable keyed by a small wrapper whose hash and equality are its int. Otherwise it uses an
 * array of length maxKey, so keys must lie in 0 to maxKey − 1.
 */
using System;
using System.Collections;
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    internal sealed class KeyDataInt
    {
        const int NOT_PRESENT = -1;
        Hashtable _hash;
        int[] _vectHash;
        bool _isMemorySavings;
        KeyDataObject _objKey = new KeyDataObject(NOT_PRESENT);
        internal KeyDataInt(int maxKey, bool isMemorySavings)
        {
            _isMemorySavings = isMemorySavings;
            if (isMemorySavings)
            {
                _hash = new Hashtable(ComputeInitialSizeForHashMap(
                  maxKey, isMemorySavings));
            }
            else
            {
                _vectHash = new int[maxKey];
            }
        }
        private int ComputeInitialSizeForHashMap(int size, bool isMemorySavings)
        {
            // The initial capacity depends only on size: 400 for 100 or more, otherwise 50.
            return size >= 100 ? 400 : 50;
        }
        internal void Put(int intKey, int intValue)
        {
            if (_isMemorySavings)
            {
                _hash[new KeyDataObject(intKey)] = new KeyDataObject(intValue);
            }
            else
            {
                // Values are stored plus one so the array's default 0 marks an absent key; Get
                // subtracts the one again.
                _vectHash[intKey] = intValue + 1;
            }
        }
        internal int Get(int intKey)
        {
            if (_isMemorySavings)
            {
                // One wrapper instance is reused for every lookup, which avoids allocating a key
                // per Get.
                _objKey.Set(intKey);
                object datum = _hash[_objKey];
                return datum != null ? ((KeyDataObject)datum).Get() : NOT_PRESENT;
            }
            else
            {
                int value = _vectHash[intKey];
                return value != 0 ? value - 1 : NOT_PRESENT;
            }
        }
        private class KeyDataObject
        {
            private int _intValue;
            internal KeyDataObject(int intValue)
            {
                _intValue = intValue;
            }
            public override int GetHashCode()
            {
                return _intValue;
            }
            public override bool Equals(Object obj)
            {
                // Equality compares the wrapped ints, matching GetHashCode, so the reused lookup
                // key finds an entry stored under a different wrapper instance.
                return _intValue == ((KeyDataObject)obj).Get();
            }
            internal virtual void Set(int intValue)
            {
                _intValue = intValue;
            }
            internal virtual int Get()
            {
                return _intValue;
            }
        }
    }
}
