/*
 * Carries the reason for a value change to event handlers; the reason is set once at construction
 * and is read-only afterwards.
 */
using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms {
    public class ValueChangedEventArgs : EventArgs {

        public ValueChangedEventArgs( ValueChangedReason reason) {
	        _reason = reason;
        }

        public ValueChangedReason Reason {
	        get {
                return _reason;
	        }
        }

        private ValueChangedReason _reason;
    }
}
