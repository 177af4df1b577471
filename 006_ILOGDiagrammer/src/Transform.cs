using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer {
    /// <summary>
    /// Represents a transformation.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A transformation is a linear transformation that preserves parallelism and straight lines.
    /// </para>
    /// <para>
    /// Transformations are used to describe changes of map projections and of coordinate systems.
    /// <see cref="Transform"/> objects are, for example, used to describe the relationship between 
    /// document, world, device and page coordinates of a diagram.
    /// </para>
    /// <para>
    /// For example, a transformation that maps the rectangle <c>(0, 0, 1000, 1000)</c> into the 
    /// rectangle <c>(0, 0, 500, 500)</c> is created as follows.
    /// <code>
    /// Transform transform = new Transform(0, 0, 500, 500);
    /// </code>
    /// </para>
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.TransformConverter))]
    public struct Transform {
        /// <summary>
        /// Matrix.Elements is ordered M11, M12, M21, M22, OffsetX, OffsetY; indexes 1 and 2 are
        /// swapped to undo the transpose described at ToMatrix.
        /// </summary>
        internal Transform(Matrix m) : this(m.Elements[0], m.Elements[2], m.Elements[1], 
            m.Elements[3], m.Elements[4], m.Elements[5]) {
        }

        /// <summary>
        /// Rebuilds the cached flags from the six fields; every constructor and setter calls it, so
        /// no member here leaves _flags stale. The tests use exact equality, so a value only within
        /// rounding of 0 or 1, such as a cosine of 90 degrees computed in double, does not earn a
        /// flag.
        /// </summary>
        void UpdateFlags() {
            _flags = 0;
            // Zero off-diagonals leave a pure scale, possibly mirrored or non-uniform, which also
            // counts as a rotation here.
            if (_m12 == 0.0 && _m21 == 0.0) {
                _flags |= ISSCALE_FLAG | ISROTATION_FLAG;
                // A translation additionally needs both scale factors to be exactly 1.
                if (_m11 == 1.0 && _m22 == 1.0) {
                    _flags |= ISTRANSLATION_FLAG;
                    if (_dx == 0.0 && _dy == 0.0) {
                        _flags |= IDENTITY_FLAG;
                    }
                }
            }
            else if ((float)((double)_m21 * _m11 + (double)_m12 * _m22) == 0.0) {
                _flags |= ISROTATION_FLAG;
            }
            // Any nonzero float determinant counts, so a nearly singular transformation is
            // reported invertible and Inverse then returns very large entries.
            if (Determinant != 0.0)
                _flags |= INVERTIBLE_FLAG;
        }

        /// <summary>
        /// Gets whether the transformation is a scale.
        /// </summary>
        [Browsable(false)]
        public bool IsScale {
            get { return ((_flags & ISSCALE_FLAG) != 0); }
        }

        /// <summary>
        /// Gets whether the transformation is a translation.
        /// </summary>
        [Browsable(false)]
        public bool IsTranslation {
            get { return ((_flags & ISTRANSLATION_FLAG) != 0); }
        }

        /// <summary>
        /// Gets whether the transformation is a rotation.
        /// </summary>
        [Browsable(false)]
        public bool IsRotation {
            get { return ((_flags & ISROTATION_FLAG) != 0); }
        }

        /// <summary>
        /// Gets whether the transformation is invertible.
        /// </summary>
        [Browsable(false)]
        public bool IsInvertible {
            get { return ((_flags & INVERTIBLE_FLAG) != 0); }
        }

        /// <summary>
        /// Gets whether the transformation is the identity.
        /// </summary>
        [Browsable(false)]
        public bool IsIdentity {
            get { return ((_flags & IDENTITY_FLAG) != 0); }
        }

        /// <summary>
        /// Each flag is a distinct bit, so several can be held together in _flags.
        /// </summary>
        const int IDENTITY_FLAG = 1;
        const int ISSCALE_FLAG = 2;
        const int ISTRANSLATION_FLAG = 4;
        const int INVERTIBLE_FLAG = 8;
        const int ISROTATION_FLAG = 0x10;

        float _dx;
        float _dy;
        float _m11;
        float _m12;
        float _m21;
        float _m22;
        /// <summary>
        /// Cache derived from the six floats and left out of ==, Equals and GetHashCode.
        /// default(Transform) has every field zero and no flags set, so it is neither Identity nor
        /// invertible, and Inverse throws on it.
        /// </summary>
        int _flags;

        /// <summary>
        /// Gets and sets the value of the transformation element of indices x = 1 and y = 1 of 
        /// the 3x3 matrix that represents this transformation.
        /// </summary>
        [LocalizedCategory("Data")]
        public float M11
        {
            get { return _m11; }
            set
            {
                // Flags are recomputed only when the stored value actually changes.
                if (_m11 != value)
                {
                    _m11 = value;
                    UpdateFlags();
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the transformation element of indices x = 1 and y = 2 of 
        /// the 3x3 matrix that represents this transformation.
        /// </summary>
        [LocalizedCategory("Data")]
        public float M12
        {
            get { return _m12; }
            set
            {
                if (_m12 != value)
                {
                    _m12 = value;
                    UpdateFlags();
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the transformation element of indices x = 2 and y = 1 of 
        /// the 3x3 matrix that represents this transformation.
        /// </summary>
        [LocalizedCategory("Data")]
        public float M21
        {
            get { return _m21; }
            set
            {
                if (_m21 != value)
                {
                    _m21 = value;
                    UpdateFlags();
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the transformation element of indices x = 2 and y = 2 of 
        /// the 3x3 matrix that represents this transformation.
        /// </summary>
        [LocalizedCategory("Data")]
        public float M22
        {
            get { return _m22; }
            set
            {
                if (_m22 != value)
                {
                    _m22 = value;
                    UpdateFlags();
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the transformation element of indices x = 3 and y = 1 of 
        /// the 3x3 matrix that represents this transformation.
        /// </summary>
        [LocalizedCategory("Data")]
        public float DX
        {
            get { return _dx; }
            set
            {
                if (_dx != value)
                {
                    _dx = value;
                    UpdateFlags();
                }
            }
        }


        /// <summary>
        /// Gets and sets the value of the transformation element of indices x = 3 and y = 2 of 
        /// the 3x3 matrix that represents this transformation.
        /// </summary>
        [LocalizedCategory("Data")]
        public float DY
        {
            get { return _dy; }
            set
            {
                if (_dy != value)
                {
                    _dy = value;
                    UpdateFlags();
                }
            }
        }

        /// <summary>
        /// Gets the 2x2 determinant of the 3x3 matrix represented by this transformation.
        /// </summary>
        [Browsable(false)]
        public float Determinant
        {
            get { return (float)((double)_m11 * _m22 - (double)_m21 * _m12); }
        }

        /// <summary>
        /// Constructs a new Transform object from Matrix components.
        /// </summary>
        /// <param name="m11">The value of the transformation element of indices x = 1 
        /// and y = 1 of the 3x3 matrix that represents this transformation.</param>
        /// <param name="m12">The value of the transformation element of indices x = 1 
        /// and y = 2 of the 3x3 matrix that represents this transformation.</param>
        /// <param name="m21">The value of the transformation element of indices x = 2 
        /// and y = 1 of the 3x3 matrix that represents this transformation.</param>
        /// <param name="m22">The value of the transformation element of indices x = 2 
        /// and y = 2 of the 3x3 matrix that represents this transformation.</param>
        /// <param name="dx">The value of the transformation element of indices x = 3 
        /// and y = 1 of the 3x3 matrix that represents this transformation.</param>
        /// <param name="dy">The value of the transformation element of indices x = 3 
        /// and y = 2 of the 3x3 matrix that represents this transformation.</param>
        public Transform(float m11, float m12, float m21, float m22, float dx, float dy) {
            _dx = dx;
            _dy = dy;
            _m11 = m11;
            _m12 = m12;
            _m21 = m21;
            _m22 = m22;
            // A struct constructor must assign every field before calling an instance method, so
            // _flags gets a placeholder before UpdateFlags overwrites it.
            _flags = 0;
            UpdateFlags();
        }

        /// <summary>
        /// Constructs a Transform object using the x and y scaling elements of the 3x3 matrix, 
        /// so that the point <paramref name="point"/> stays at the same location
        /// by the transformation.
        /// </summary>
        /// <param name="scaleX">The value of the transformation element of indices x = 1 and 
        /// y = 1 of the 3x3 matrix that represents this transformation. This value scales each x 
        /// value by a factor of s, where s = the value of scaleX.</param>
        /// <param name="scaleY">The value of the transformation element of indices x = 2 and 
        /// y = 2 of the 3x3 matrix that represents this transformation. This value scales each y 
        /// value by a factor of s, where s = the value of scaleY.</param>
        /// <param name="point">The coordinate that does not move during the transformation.</param>
        public Transform(float scaleX, float scaleY, Point2D point) {
            _m11 = scaleX;
            _m12 = 0;
            _m21 = 0;
            _m22 = scaleY;
            // Chosen so the pivot maps to itself: for scaleX 2 and point.X 10, _dx = 10 - 20 =
            // -10, and x = 10 maps to 2*10 - 10 = 10.
            _dx = point.X - scaleX * point.X;
            _dy = point.Y - scaleY * point.Y;
            _flags = 0;
            UpdateFlags();
        }

        /// <summary>
        /// Constructs a Transform object so that the point <paramref name="center"/> is the center 
        /// of rotation of the transformation.
        /// </summary>
        /// <param name="angle">The angle of the rotation, in degrees.</param>
        /// <param name="center">The coordinate of the center of rotation.</param>
        public Transform(float angle, Point2D center) {
            double a = angle * System.Math.PI / 180.0;
            double c = System.Math.Cos(a);
            double s = System.Math.Sin(a);
            double dx = center.X;
            double dy = center.Y;
            // Positive angles turn +x toward +y, which appears clockwise in a y-down device space.
            _m11 = (float)c;
            _m12 = -(float)s;
            _m21 = (float)s;
            _m22 = (float)c;
            // The offset keeps center fixed: for angle 90 and center (10, 0), _dx is 10 and _dy is
            // -10, and (10, 0) maps to about (0*10 - 1*0 + 10, 1*10 + 0 - 10) = (10, 0).
            _dx = (float)(dx * (1 - c) + dy * s);
            _dy = (float)(dy * (1 - c) - dx * s);
            _flags = 0;
            UpdateFlags();
        }

        /// <summary>
        /// Constructs a Transform object describing a translation with <paramref name="delta"/>.
        /// </summary>
        /// <param name="delta">The coordinate vector to translate the transformation by.</param>
        public Transform(Point2D delta) {
            _m11 = 1;
            _m12 = 0;
            _m21 = 0;
            _m22 = 1;
            _dx = delta.X;
            _dy = delta.Y;
            _flags = 0;
            UpdateFlags();
        }

        /// <summary>
        /// Constructs a Transform object describing the transformation that maps the rectangle 
        /// <paramref name="rect"/> to the rectangle <paramref name="trect"/>.
        /// </summary>
        /// <param name="rect">The rectangle that is the source of the transformation.</param>
        /// <param name="trect">The rectangle that is the destination of the transformation.</param>
        public Transform(Rectangle2D rect, Rectangle2D trect) 
            : this(rect, trect, AspectRatioAlignment.None, false) {
        }

        /// <summary>
        /// Constructs a Transform object describing the transformation that maps the rectangle 
        /// <paramref name="rect"/> to the rectangle <paramref name="trect"/>, while 
        /// specifying an option to respect aspect ratio.
        /// </summary>
        /// <param name="rect">The rectangle that is the source of the transformation.</param>
        /// <param name="trect">The rectangle that is the destination of the transformation.</param>
        /// <param name="keepAspectRatio">Whether to respect aspect ratio.</param>
        public Transform(Rectangle2D rect, Rectangle2D trect, bool keepAspectRatio) 
            : this(rect, trect, keepAspectRatio ? AspectRatioAlignment.XMidYMid : 
            AspectRatioAlignment.None, false) {
        }

        /// <summary>
        /// Constructs a Transform object describing the transformation that maps the rectangle 
        /// <paramref name="content"/> to the rectangle <paramref name="viewport"/>.
        /// The alignment and the slicing are taken into account to determine the transformation.
        /// </summary>
        /// <param name="content">The rectangle that is the source of the transformation.</param>
        /// <param name="viewport">The rectangle that is the destination of the transformation.</param>
        /// <param name="align">Specifies whether to force uniform scaling.</param>
        /// <param name="slice">If <c>false</c>, scale to fit; if <c>true</c>, scale to fill and clip.</param>
        public Transform(Rectangle2D content, Rectangle2D viewport, AspectRatioAlignment align, bool slice) {
            // Nearly equal widths use exactly 1, so equal sizes give an exact factor and two zero
            // widths never divide 0 by 0. A zero content width with a different viewport width
            // yields an infinite scale.
            double xScale = (GeometryUtil.IsNear0(viewport.Width - content.Width) ? 
                1 : (double)viewport.Width / content.Width);
            double yScale = (GeometryUtil.IsNear0(viewport.Height - content.Height) ? 
                1 : (double)viewport.Height / content.Height);

            if (align == AspectRatioAlignment.None) {
                _m11 = (float)xScale;
                _m22 = (float)yScale;
                _dx = (float)(viewport.X - xScale * content.X);
                _dy = (float)(viewport.Y - yScale * content.Y);
            }
            else {
                // Fit (slice false) takes the smaller factor so all content shows; slice takes the
                // larger so the viewport is filled and content overflows. Example: content (0, 0,
                // 200, 100) into viewport (0, 0, 100, 100) gives factors 0.5 and 1. Fit uses 0.5,
                // and XMidYMid yields _dx = 50 - 0.5*100 = 0 and _dy = 50 - 0.5*50 = 25, placing
                // the 100x50 result from y 25 to 75. Slice uses 1, giving _dx = -50, so x spans
                // -50 to 150.
                double scale = slice ? Math.Max(xScale, yScale) : Math.Min(xScale, yScale);
                _m11 = _m22 = (float)scale;
                // Each case lines up the named edge or center of the scaled content with the same
                // edge or center of the viewport: Min matches X or Y, Mid the centers, Max X +
                // Width or Y + Height.
                switch (align) {
                case AspectRatioAlignment.XMinYMin:
                    _dx = (float)(viewport.X - scale * content.X);
                    _dy = (float)(viewport.Y - scale * content.Y);
                    break;
                case AspectRatioAlignment.XMidYMin:
                    _dx = (float)(viewport.X + viewport.Width / 2 - scale * (content.X + content.Width / 2));
                    _dy = (float)(viewport.Y - scale * content.Y);
                    break;
                case AspectRatioAlignment.XMaxYMin:
                    _dx = (float)(viewport.X + viewport.Width - scale * (content.X + content.Width));
                    _dy = (float)(viewport.Y - scale * content.Y);
                    break;
                case AspectRatioAlignment.XMinYMid:
                    _dx = (float)(viewport.X - scale * content.X);
                    _dy = (float)(viewport.Y + viewport.Height / 2 - scale * (content.Y + content.Height / 2));
                    break;
                case AspectRatioAlignment.XMaxYMid:
                    _dx = (float)(viewport.X + viewport.Width - scale * (content.X + content.Width));
                    _dy = (float)(viewport.Y + viewport.Height / 2 - scale * (content.Y + content.Height / 2));
                    break;
                case AspectRatioAlignment.XMinYMax:
                    _dx = (float)(viewport.X - scale * content.X);
                    _dy = (float)(viewport.Y + viewport.Height - scale * (content.Y + content.Height));
                    break;
                case AspectRatioAlignment.XMidYMax:
                    _dx = (float)(viewport.X + viewport.Width / 2 - scale * (content.X + content.Width / 2));
                    _dy = (float)(viewport.Y + viewport.Height - scale * (content.Y + content.Height));
                    break;
                case AspectRatioAlignment.XMaxYMax:
                    _dx = (float)(viewport.X + viewport.Width - scale * (content.X + content.Width));
                    _dy = (float)(viewport.Y + viewport.Height - scale * (content.Y + content.Height));
                    break;
                // XMidYMid, and any value not listed above, centers the content on both axes.
                default:
                    _dx = (float)(viewport.X + viewport.Width / 2 - scale * (content.X + content.Width / 2));
                    _dy = (float)(viewport.Y + viewport.Height / 2 - scale * (content.Y + content.Height / 2));
                    break;
                }
            }
            // Only scaling and translation are produced, so the off-diagonals are always zero and
            // IsScale is always set.
            _m12 = 0;
            _m21 = 0;
            _flags = 0;
            UpdateFlags();
        }

        internal static Transform FromMatrix(Matrix matrix) {
            return new Transform(matrix);
        }

        // return true if t1 and t2 are a the same translation
        internal static bool IsATranslation(Transform t1, Transform t2) {
            // Compares only the 2x2 parts, within GeometryUtil.IsNear0's default tolerance. The
            // offsets are ignored, so the result is true when t1 and t2 differ at most by a
            // translation.
            return
                GeometryUtil.IsNear0(t1._m11 - t2._m11) &&
                GeometryUtil.IsNear0(t1._m12 - t2._m12) &&
                GeometryUtil.IsNear0(t1._m21 - t2._m21) &&
                GeometryUtil.IsNear0(t1._m22 - t2._m22);
        }

        // return true if transformation t1 can be result of the composition of
        // t2 and a nonuniform scale
        internal static bool IsAScale(Transform t1, Transform t2) {
            // Inverse throws on a singular transformation, so both must be invertible before
            // either is inverted.
            if (!t1.IsInvertible || !t2.IsInvertible)
                return false;

            // First undoes t2 and then applies t1; off-diagonals within 0.0001 of zero mean the
            // remaining step is a scale.
            Transform t = GetTransform(t2, t1);
            bool isZero = GeometryUtil.IsNear0(t.M12, 0.0001f);
            bool isZero2 = GeometryUtil.IsNear0(t.M21, 0.0001f);
            if (isZero && isZero2)
                return true;

            // Otherwise tries the opposite direction, and each off-diagonal counts as zero if it
            // was zero in either direction.
            t = GetTransform(t1, t2);
            bool isZero3 = isZero || GeometryUtil.IsNear0(t.M12, 0.0001f);
            bool isZero4 = isZero2 || GeometryUtil.IsNear0(t.M21, 0.0001f);
            return isZero3 && isZero4;
        }

        // return transformation that maps content to viewport
        internal static Transform GetTransform(Transform t1, Transform t2) {
            // Applies the inverse of t1 and then t2, so if t1 maps space A to B and t2 maps A to
            // C, the result maps B to C. Throws when t1 is not invertible.
            return t1.Inverse() * t2;
        }

        /// <summary>
        /// Sets the 3x3 matrix used to represent the transformation.
        /// </summary>
        /// <param name="m11">The value of the transformation element of indices x = 1 
        /// and y = 1 of the 3x3 matrix.</param>
        /// <param name="m12">The value of the transformation element of indices x = 1 
        /// and y = 2 of the 3x3 matrix.</param>
        /// <param name="m21">The value of the transformation element of indices x = 2 
        /// and y = 1 of the 3x3 matrix.</param>
        /// <param name="m22">The value of the transformation element of indices x = 2 
        /// and y = 2 of the 3x3 matrix.</param>
        /// <param name="dx">The value of the transformation element of indices x = 3 
        /// and y = 1 of the 3x3 matrix.</param>
        /// <param name="dy">The value of the transformation element of indices x = 3 
        /// and y = 2 of the 3x3 matrix.</param>
        public void SetValues(float m11, float m12, float m21, float m22, float dx, float dy) {
            // Mutates this value in place; called on a copy, such as a property result or the
            // readonly Identity, only the copy changes. UpdateFlags clears _flags itself.
            this._dx = dx;
            this._dy = dy;
            this._m11 = m11;
            this._m12 = m12;
            this._m21 = m21;
            this._m22 = m22;
            UpdateFlags();
        }

        /// <summary>
        /// Applies a scale to subsequent transformations (with the specified pivot point).
        /// </summary>
        /// <param name="scaleX">The value of the transformation element of indices x = 1 and 
        /// y = 1 of the 3x3 matrix that represents this transformation. This value scales each x 
        /// value by a factor of s, where s is the value of scaleX.</param>
        /// <param name="scaleY">The value of the transformation element of indices x = 2 and 
        /// y = 2 of the 3x3 matrix that represents this transformation. This value scales each y 
        /// value by a factor of s, where s is the value of scaleY.</param>
        /// <param name="point">The point that does not move during the transformation.</param>
        public Transform ScaleAt(float scaleX, float scaleY, Point2D point) {
            // The scale is appended: points go through this transformation first, then the scale
            // about point.
            return this * new Transform(scaleX, scaleY, point);
        }

        /// <summary>
        /// Applies a scale to subsequent transformations (with the scaling origin as the 
        /// pivot point).
        /// </summary>
        /// <param name="scaleX">The value of the transformation element of indices x = 1 and 
        /// y = 1 of the 3x3 matrix that represents this transformation. This value scales each x 
        /// value by a factor of s, where s is the value of scaleX.</param>
        /// <param name="scaleY">The value of the transformation element of indices x = 2 and 
        /// y = 2 of the 3x3 matrix that represents this transformation. This value scales each y 
        /// value by a factor of s, where s is the value of scaleY.</param>
        public Transform Scale(float scaleX, float scaleY) {
            return ScaleAt(scaleX, scaleY, Point2D.Empty);
        }

        /// <summary>
        /// Applies the specified translation to subsequent transformations.
        /// </summary>
        /// <param name="dx">The value of the transformation element of indices x = 3 and 
        /// y = 1 of the 3x3 matrix that represents this transformation.</param>
        /// <param name="dy">The value of the transformation element of indices x = 3 and 
        /// y = 2 of the 3x3 matrix that represents this transformation.</param>
        public Transform Translate(float dx, float dy) {
            // Adding to the offset is the same as composing a translation after this
            // transformation; the 2x2 part is unchanged.
            return new Transform(_m11, _m12, _m21, _m22, _dx + dx, _dy + dy);
        }

        /// <summary>
        /// Applies the specified translation to subsequent transformations.
        /// </summary>
        /// <param name="delta">The coordinate vector to translate the 
        /// transformation by.</param>
        public Transform Translate(Point2D delta) {
            return new Transform(_m11, _m12, _m21, _m22, _dx + delta.X, _dy + delta.Y);
        }

        /// <summary>
        /// Applies the specified rotation about the origin to the transformation.
        /// </summary>
        /// <param name="angle">The angle of the rotation, in degrees.</param>
        public Transform Rotate(float angle) {
            return RotateAt(angle, Point2D.Empty);
        }

        /// <summary>
        /// Applies the specified rotation about point <paramref name="point"/>
        ///  to the transformation.
        /// </summary>
        /// <param name="angle">The angle of the rotation, in degrees.</param>
        /// <param name="point">The center of the rotation.</param>
        public Transform RotateAt(float angle, Point2D point) {

            // Inline form of this * new Transform(angle, point), kept in double until the final
            // casts. The new rows are the rotation matrix times the old ones, and the old offset
            // is rotated before the pivot term is added.
            double a = angle * System.Math.PI / 180.0;
            double c = System.Math.Cos(a);
            double s = System.Math.Sin(a);
            double dx = point.X;
            double dy = point.Y;
            return new Transform(
                (float)(c * _m11 + (-s) * _m21),
                (float)(c * _m12 + (-s) * _m22),
                (float)(s * _m11 + c * _m21),
                (float)(s * _m12 + c * _m22),
                (float)(c * _dx + (-s) * _dy + dx * (1 - c) + dy * s),
                (float)(s * _dx + c * _dy + dy * (1 - c) - dx * s));
        }

        /// <summary>
        /// Applies the specified shear vector to the transformation.
        /// </summary>
        /// <param name="shearX">The horizontal shear factor.</param>
        /// <param name="shearY">The vertical shear factor.</param>
        public Transform Shear(float shearX, float shearY) {
            // x gains shearX times y and y gains shearY times x, applied after this
            // transformation.
            Transform shear = new Transform(1, shearX, shearY, 1, 0, 0);
            return this * shear;
        }

        /// <summary>
        /// Gets the value of the horizontal scaling component of the transformation.
        /// </summary>
        [Browsable(false)]
        public float ScaleX
        {
            get
            {
                // Taken from the row that feeds the x result.
                return GeometryUtil.GetScale(_m11, _m12);
            }
        }

        /// <summary>
        /// Gets the value of the vertical scaling component of the transformation.
        /// </summary>
        [Browsable(false)]
        public float ScaleY
        {
            get
            {
                return GeometryUtil.GetScale(_m21, _m22);
            }
        }

        /// <summary>
        /// Gets a new transformation that is an inverse of this transformation.
        /// </summary>
        public Transform Inverse() {
            // The identity is its own inverse and is returned unchanged.
            if (IsIdentity) {
                return this;
            } else if (!IsInvertible) {
                throw new InvalidOperationException("Transform is not invertible");
            } else {
                // The determinant is recomputed in double rather than read from the float
                // property. Example: scale 2 with _dx 10 inverts to scale 0.5 with _dx -5.
                double det = (double)_m11 * _m22 - (double)_m21 * _m12;
                double m11 = _m22 / det;
                double m12 = -_m12 / det;
                double m21 = -_m21 / det;
                double m22 = _m11 / det;
                // The inverse offset is minus the inverse 2x2 part times the old offset.
                return new Transform(
                    (float)m11, 
                    (float)m12,
                    (float)m21,
                    (float)m22,
                    (float)(-m11 * _dx - m12 * _dy),
                    (float)(-m21 * _dx - m22 * _dy));
            }
        }

        /// <summary>
        /// Each of the six values goes through GeometryUtil.RemoveEpsilon. The constructor
        /// recomputes the flags, so the result may gain flags the original lacked.
        /// </summary>
        internal Transform RemoveEpsilon(float epsilon) {
            float m11 = GeometryUtil.RemoveEpsilon(_m11, epsilon);
            float m12 = GeometryUtil.RemoveEpsilon(_m12, epsilon);
            float m21 = GeometryUtil.RemoveEpsilon(_m21, epsilon);
            float m22 = GeometryUtil.RemoveEpsilon(_m22, epsilon);
            float dx = GeometryUtil.RemoveEpsilon(_dx, epsilon);
            float dy = GeometryUtil.RemoveEpsilon(_dy, epsilon);
            return new Transform(m11, m12, m21, m22, dx, dy);
        }

        /// <summary>
        /// The result is equivalent to performing first the transformation represented by right, 
        /// then the transformation represented by left.
        /// </summary>
        /// <param name="left">The Transform object that will be premultiplied by right.</param>
        /// <param name="right">The Transform object that will be postmultiplied by left.</param>
        /// <returns>The Transform that represents the composition of left and right.</returns>
        public static Transform operator *(Transform left, Transform right) {
            // The identity shortcuts return the other operand bit for bit, skipping the rounding
            // of a full product.
            if (left.IsIdentity)
                return right;
            if (right.IsIdentity)
                return left;
            // The product applies left first and then right: a point is mapped by left, and the
            // result is mapped by right. Each row of the result is right's row times left's 2x2
            // part. Right's offset is added after left's offset has been carried through right's
            // linear part. ScaleAt, Shear and TransformPathData rely on this order to append a
            // step after an existing transformation.
            return new Transform(
                (float)((double)right._m11 * left._m11 + (double)right._m12 * left._m21),
                (float)((double)right._m11 * left._m12 + (double)right._m12 * left._m22),
                (float)((double)right._m21 * left._m11 + (double)right._m22 * left._m21),
                (float)((double)right._m21 * left._m12 + (double)right._m22 * left._m22),
                (float)((double)right._m11 * left._dx + (double)right._m12 * left._dy + right._dx),
                (float)((double)right._m21 * left._dx + (double)right._m22 * left._dy + right._dy));
        }

        /// <summary>
        /// Returns a value indicating whether a specified Transform is identical to this
        /// Transform.
        /// </summary>
        /// <param name="left">The left-hand operand.</param>
        /// <param name="right">The right-hand operand.</param>
        /// <returns>An indication whether the left-hand operand, left, is identical to the
        /// right-hand operand, right.</returns>
        public static bool operator ==(Transform left, Transform right) {
            // Exact float comparison of the six values; _flags is derived and left out. A NaN
            // element makes a value unequal to itself.
            return left._m11 == right._m11 && left._m12 == right._m12 &&
                left._m21 == right._m21 && left._m22 == right._m22 &&
                left._dx == right._dx && left._dy == right._dy;
        }

        /// <summary>
        /// Returns a value indicating whether a specified Transform is not identical to this
        /// Transform.
        /// </summary>
        /// <param name="left">The left-hand operand.</param>
        /// <param name="right">The right-hand operand.</param>
        /// <returns>An indication whether the left-hand operand, left, is not identical to the
        /// right-hand operand, right.</returns>
        public static bool operator !=(Transform left, Transform right) {
            return left._m11 != right._m11 || left._m12 != right._m12 ||
                left._m21 != right._m21 || left._m22 != right._m22 ||
                left._dx != right._dx || left._dy != right._dy;
        }

        /// <summary>
        /// The identity transformation.
        /// </summary>
        public static readonly Transform Identity = new Transform(1, 0, 0, 1, 0, 0);

        /// <summary>
        /// Applies the geometric transformation to an array of 
        /// <see cref="Point2D"/> structures, subject to the offset <paramref name="start"/>
        /// in <paramref name="points"/>.
        /// </summary>
        /// <param name="points">A list of points to be transformed.</param>
        /// <param name="start">The offset in <paramref name="points"/> to the first point
        /// to be transformed.</param>
        /// <param name="count">The number of points in the list</param>
        public void TransformPoints(IList<Point2D> points, int start, int count) {
            // Walks from start + count - 1 down to start. A zero count changes nothing. count must
            // not be negative, since a negative count never reaches zero and indexes below start.
            if (IsIdentity)
                return;
            while (count-- != 0)
            {
                Point2D p = points[start + count];
                double x = p.X; //because conversion of the addition to a lower precision float 
                double y = p.Y; // happens at the end
                p.X = (float)(x * _m11 + y * _m12 + _dx);
                p.Y = (float)(x * _m21 + y * _m22 + _dy);
                // Writing p back is what stores the result in the list.
                points[start + count] = p;
            }
        }

        /// <summary>
        /// Applies only the scale and the rotation components of the transformation to an
        /// array of points.
        /// </summary>
        /// <param name="vectors">A list of vectors to be transformed.</param>
        /// <param name="start">The offset in <paramref name="vectors"/> to the first vector
        /// to be transformed.</param>
        /// <param name="count">The number of vectors in the list</param>
        public void TransformVectors(IList<Point2D> vectors, int start, int count) {
            // The offset is left out, so a pure translation leaves vectors unchanged. The
            // iteration rules are the same as in TransformPoints.
            if (IsIdentity)
                return;
            while (count-- != 0)
            {
                Point2D p = vectors[start + count];
                double x = p.X; //because conversion of the addition to a lower precision float 
                double y = p.Y; // happens at the end
                p.X = (float)(x * _m11 + y * _m12);
                p.Y = (float)(x * _m21 + y * _m22);
                vectors[start + count] = p;
            }
        }

        /// <summary>
        /// Applies the geometric transformation to an array of 
        /// <see cref="Point2D"/> structures (up to count points).
        /// </summary>
        /// <param name="points">A list of points to be transformed.</param>
        /// <param name="count">The number of points in the list</param>
        public void TransformPoints(IList<Point2D> points, int count) {
            TransformPoints(points, 0, count);
        }

        /// <summary>
        /// Applies only the scale and the rotation components of the transformation to an
        /// array of points.
        /// </summary>
        /// <param name="vectors">A list of vectors to be transformed.</param>
        /// <param name="count">The number of vectors in the list</param>
        public void TransformVectors(IList<Point2D> vectors, int count) {
            TransformVectors(vectors, 0, count);
        }

        /// <summary>
        /// Applies the geometric transformation to an array of 
        /// <see cref="Point2D"/> structures.
        /// </summary>
        /// <param name="points">An array of points to be transformed.</param>
        public void TransformPoints(IList<Point2D> points) {
            // Transforms every element; points.Count is read once before the loop.
            TransformPoints(points, points.Count);
        }

        /// <summary>
        /// Applies only the scale and the rotation components of the transformation to an
        /// array of points.
        /// </summary>
        /// <param name="points">An array of vectors to be transformed.</param>
        public void TransformVectors(IList<Point2D> points) {
            TransformVectors(points, points.Count);
        }

        /// <summary>
        /// Applies the geometric transformation to a <see cref="Point2D"/> structure.
        /// </summary>
        /// <param name="point">A point to be transformed.</param>
        /// <returns>The transformed version of the provided point.</returns>
        public Point2D TransformPoint(Point2D point) {
            if (IsIdentity)
                return point;
            double x = point.X; //because conversion of the addition to a lower precision float 
            double y = point.Y; // happens at the end
            point.X = (float)(x * _m11 + y * _m12 + _dx);
            point.Y = (float)(x * _m21 + y * _m22 + _dy);
            return point;
        }

        /// <summary>
        /// Applies only the scale and the rotation components of the transformation to a
        /// vector.
        /// </summary>
        /// <param name="point">A vector to be transformed.</param>
        /// <returns>The transformed version of the provided vector.</returns>
        public Point2D TransformVector(Point2D point) {
            if (IsIdentity)
                return point;
            double x = point.X; //because conversion of the addition to a lower precision float 
            double y = point.Y; // happens at the end
            point.X = (float)(x * _m11 + y * _m12);
            point.Y = (float)(x * _m21 + y * _m22);
            return point;
        }
        /// <summary>
        /// Applies only the scale and the rotation components of the transformation to a
        /// <see cref="Size2D"/>.
        /// </summary>
        /// <param name="point">A vector to be transformed.</param>
        /// <returns>The transformed version of the provided vector.</returns>
        public Size2D TransformVector(Size2D point) {
            // Uses the same linear part as for vectors. Under rotation or mirroring, Width or
            // Height can come out negative: a 180 degree rotation turns (10, 5) into about (-10,
            // -5).
            if (IsIdentity)
                return point;
            double x = point.Width; //because conversion of the addition to a lower precision float 
            double y = point.Height; // happens at the end
            point.Width = (float)(x * _m11 + y * _m12);
            point.Height = (float)(x * _m21 + y * _m22);
            return point;
        }

        /// <summary>
        /// Applies the geometric transformation to a <see cref="Rectangle2D"/> structure.
        /// </summary>
        /// <param name="rect">A <see cref="Rectangle2D"/> structure to be transformed.</param>
        /// <returns>A <see cref="Rectangle2D"/> that bounds the provided rectangle.</returns>
        public Rectangle2D TransformRectangle(Rectangle2D rect) {
            if (IsIdentity)
                return rect;

            // All four corners are mapped because under rotation or shear any of them can become
            // an extreme. The result is the axis-aligned bounding box: rotating (0, 0, 10, 10) by
            // 45 degrees about the origin gives about (-7.07, 0, 14.14, 14.14).
            Point2D origin = TransformPoint(new Point2D(rect.Left, rect.Top));
            Point2D bottomLeft = TransformPoint(new Point2D(rect.Left, rect.Bottom));
            Point2D topRight = TransformPoint(new Point2D(rect.Right, rect.Top));
            Point2D bottomRight = TransformPoint(new Point2D(rect.Right, rect.Bottom));
            // Taking the min and max also keeps Width and Height non-negative when the
            // transformation mirrors.
            float left = Math.Min(origin.X, Math.Min(bottomLeft.X, Math.Min(topRight.X, bottomRight.X)));
            float top = Math.Min(origin.Y, Math.Min(bottomLeft.Y, Math.Min(topRight.Y, bottomRight.Y)));
            float right = Math.Max(origin.X, Math.Max(bottomLeft.X, Math.Max(topRight.X, bottomRight.X)));
            float bottom = Math.Max(origin.Y, Math.Max(bottomLeft.Y, Math.Max(topRight.Y, bottomRight.Y)));
            rect.X = left;
            rect.Y = top;
            rect.Width = right - left;
            rect.Height = bottom - top;
            return rect;
        }

        /// <summary>
        /// Applies the geometric transformation to the specified 
        /// <see cref="GraphicsPath"/> object.
        /// </summary>
        /// <param name="path">The <see cref="GraphicsPath"/> object to be transformed.</param>
        public GraphicsPath TransformGraphicsPath(GraphicsPath path) {
            // The path is modified in place and the same instance is returned. The temporary
            // Matrix is disposed because it wraps an unmanaged GDI+ object.
            if (!IsIdentity) {
                using (Matrix m = ToMatrix()) {
                    path.Transform(m);
                }
            }
            return path;
        }

        /// <summary>
        /// Applies the geometric transformation to the specified 
        /// <see cref="PathData"/> object.
        /// </summary>
        /// <param name="path">The <see cref="PathData"/> object to be transformed.</param>
        public PathData TransformPathData(PathData path) {
            if (!IsIdentity) {
                // The path's existing transform runs first and this one after it, following the
                // order of operator *.
                path.Transform = path.Transform * this;
            }
            return path;
        }

        /// <summary>
        /// Applies the geometric transformation to the specified <see cref="Region"/> object.
        /// </summary>
        /// <param name="region">The <see cref="Region"/> object to be transformed.</param>
        public void TransformRegion(Region region) {
            if (IsIdentity)
                return;
            using (Matrix m = ToMatrix()) {
                // The region is changed in place.
                region.Transform(m);
            }
        }

        /// <summary>
        /// Converts this transformation to an equivalent Matrix.
        /// </summary>
        /// <returns>The transformation converted to a Matrix.</returns>
        public Matrix ToMatrix() {
            // A GDI+ Matrix maps x' = x*M11 + y*M21 + OffsetX, the transpose of this struct's
            // convention x' = x*_m11 + y*_m12 + _dx, so _m12 and _m21 trade places. The caller
            // owns the returned Matrix and must dispose it.
            return new Matrix(_m11, _m21, _m12, _m22, _dx, _dy);
        }

        /// <summary>
        /// Serves as a hash function for a particular Transformation.
        /// </summary>
        /// <returns>A hash code for the Transformation.</returns>
        public override int GetHashCode() {
            // Combines the same six values that == compares.
            return _dx.GetHashCode() ^ _dy.GetHashCode()
                ^ _m11.GetHashCode() ^ _m12.GetHashCode()
                ^ _m21.GetHashCode() ^ _m22.GetHashCode();
        }

        /// <summary>
        /// Returns a value indicating whether the current transformation is equal to a 
        /// specified object.
        /// </summary>
        /// <param name="obj">The object to compare to the current transformation.</param>
        /// <returns>An indication whether the current value is equal to the specified 
        /// object.</returns>
        public override bool Equals(object obj) {
            return obj is Transform && this == ((Transform)obj);
        }

        /// <summary>
        /// Converts this transformation to a human readable string.
        /// </summary>
        /// <returns>The text representation of this transformation.</returns>
        public override string ToString() {
            // Invariant culture fixes the decimal separator, and doubled braces print literal
            // braces, so the identity formats as {(1, 0) (0, 1) (0, 0)}.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{{({0}, {1}) ({2}, {3}) ({4}, {5})}}",
                _m11, _m12, _m21, _m22, _dx, _dy);
        }
    }
}
