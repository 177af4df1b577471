/*
 * Packs boolean options into the bits of a single int, where each flag argument is a bit mask.
 */
namespace ILOG.Diagrammer.Util {
    using System;
    internal sealed class Flags {
        private int _flags;
        public Flags() {
        }
        public Flags(int flags) {
            this._flags = flags;
        }
        public void SetFlag(int flag, bool value) {
            if (value)
                _flags |= flag;
            else
                _flags &= ~flag;
        }
        public bool GetFlag(int flag) {
            // True if any bit of the mask is set.
            return ((_flags & flag) != 0);
        }
    }
}
