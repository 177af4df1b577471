/*
 * Event data carrying only the kind of style change, set at construction and read through
 * ChangeType.
 */
using System;
namespace ILOG.Diagrammer
{
    public class StyleChangeEventArgs : System.EventArgs
    {
        private StyleChangeType _type;

        internal StyleChangeEventArgs(StyleChangeType type)
        {
            _type = type;
        }

        public StyleChangeType ChangeType
        {
            get
            {
                return _type;
            }
        }
    }
}
