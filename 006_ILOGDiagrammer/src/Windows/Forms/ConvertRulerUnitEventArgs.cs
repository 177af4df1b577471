/*
 * Carries one ruler unit conversion to event handlers: the ruler, whether the value goes to
 * pixels, the value itself and a dpi. The internal constructor fixes all four.
 */
namespace ILOG.Diagrammer.Windows.Forms 
{
	using System;

    public sealed class ConvertRulerUnitEventArgs : System.EventArgs {

        private DiagramRuler _ruler;
        private bool _convertToPixels;
        private Double _value;
        private float _dpi;

        internal ConvertRulerUnitEventArgs(DiagramRuler ruler, bool convertToPixels, 
            Double value, float dpi) {
            this._ruler = ruler;
            this._convertToPixels = convertToPixels;
            this._value = value;
            this._dpi = dpi;
        }

        public DiagramRuler Ruler {
            get {
                return _ruler;
            }
        }

        public bool ConvertToPixel {
            get {
                return _convertToPixels;
            }
        }

        public Double Value {
            // Value is the only settable member, so a handler can replace the number in place.
            set {
                _value = value ;
            }
            get {
                return _value;
            }
        }

        public float Dpi {
            get {
                return _dpi;
            }
        }
    }
}
