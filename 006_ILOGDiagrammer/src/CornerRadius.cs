/*
 * Holds four per-corner radius values as a mutable value type, with exact field-by-field equality
 * and a readable string form. The type converter attribute links it to a designer-side converter,
 * and each corner property carries a localized description key.
 */
namespace ILOG.Diagrammer
{
    using ILOG.Diagrammer.Design;
    using System;
    using System.ComponentModel;

    [TypeConverter(typeof(CornerRadiusConverter)), Serializable]
    public struct CornerRadius
    {
        /// <summary>
        /// This field is never assigned, so it holds the default value with all four radii at zero.
        /// </summary>
        public static readonly CornerRadius Empty;
        private float _bottomLeft;
        private float _topLeft;
        private float _bottomRight;
        private float _topRight;
        /// <summary>
        /// This is the uniform form: new CornerRadius(4) forwards 4 to every corner, so ToString
        /// reports 4 for all four.
        /// </summary>
        public CornerRadius(float radius) : this(radius, radius, radius, radius)
        {
        }

        /// <summary>
        /// The argument order is top-left, top-right, bottom-left, bottom-right, which differs from
        /// the field declaration order, so callers must follow the parameter order.
        /// </summary>
        public CornerRadius(float topLeft, float topRight, float bottomLeft, float bottomRight)
        {
            this._topLeft = topLeft;
            this._topRight = topRight;
            this._bottomLeft = bottomLeft;
            this._bottomRight = bottomRight;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a CornerRadius, including null, compares unequal.
            if (!(obj is CornerRadius))
            {
                return false;
            }
            CornerRadius radius = (CornerRadius)obj;
            // Compares all four floats exactly, with no tolerance, so radii that differ only by
            // rounding are unequal.
            return ((((radius._topLeft == this._topLeft) 
                && (radius._topRight == this._topRight))
                && (radius._bottomLeft == this._bottomLeft)) 
                && (radius._bottomRight == this._bottomRight));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Values are listed in constructor argument order rather than field order.
            object[] args = new object[] { this._topLeft, this._topRight, this._bottomLeft, this._bottomRight };
            return string.Format("(top left = {0}, top right = {1}, bottom left = {2}, bottom right = {3})", args);
        }

        [LocalizedDescription("CornerRadius_TopLeftDescription")]
        public float TopLeft
        {
            get
            {
                return this._topLeft;
            }
            set
            {
                this._topLeft = value;
            }
        }

        [LocalizedDescription("CornerRadius_TopRightDescription")]
        public float TopRight
        {
            get
            {
                return this._topRight;
            }
            set
            {
                this._topRight = value;
            }
        }
        [LocalizedDescription("CornerRadius_BottomLeftDescription")]
        public float BottomLeft
        {
            get
            {
                return this._bottomLeft;
            }
            set
            {
                this._bottomLeft = value;
            }
        }
        [LocalizedDescription("CornerRadius_BottomRightDescription")]
        public float BottomRight
        {
            get
            {
                return this._bottomRight;
            }
            set
            {
                this._bottomRight = value;
            }
        }
        public static bool operator !=(CornerRadius left, CornerRadius right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Delegates to Equals, which boxes the right operand; the != operator is its exact
        /// negation.
        /// </summary>
        public static bool operator ==(CornerRadius left, CornerRadius right)
        {
            return left.Equals(right);
        }
    }
}
