/*
 * Lets designer code serialization rebuild each kind of path segment as a constructor call. A
 * shared base class reports that conversion to InstanceDescriptor is supported. Each subclass
 * handles its own segment type: it looks up a public constructor by an exact list of parameter
 * types and packs the segment's current values into an InstanceDescriptor. A wrong value type,
 * another target type or a constructor that is not found hands the request to the base
 * TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using ILOG.Diagrammer;

namespace ILOG.Diagrammer
{    
    /// <summary>
    /// Shared base for the segment converters below; it only widens CanConvertTo and leaves
    /// ConvertTo to each subclass.
    /// </summary>
    internal abstract class SegmentTypeConverter: TypeConverter
    {
        /// <summary>
        /// Only InstanceDescriptor is added as a target; every other target keeps the answer of the
        /// base TypeConverter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(InstanceDescriptor)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    }

    internal class ArcSegmentTypeConverter: SegmentTypeConverter
    {

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
        {
            if (value is ArcSegment) 
            {
                ArcSegment path = (ArcSegment)value;
                if (destinationType == typeof(InstanceDescriptor)) {
                    // These types must match an ArcSegment constructor exactly, or GetConstructor
                    // returns null and no descriptor is built.
                    Type[] types = new Type[] {
                        typeof(Point2D),
                        typeof(Size2D),
                        typeof(double),
                        typeof(bool),
                        typeof(bool)
                    };
                    ConstructorInfo ctor = typeof(ArcSegment).GetConstructor(types);
                    if (ctor != null) {
                        // Values go in the same order as the types array: point, size, rotation,
                        // large-arc flag, sweep flag.
                        object[] values = new object[]{ 
                            path.Point,
                            path.Size,
                            path.XRotation,
                            path.LargeArc,
                            path.SweepFlag};
                        // The descriptor lets the serializer emit a call to this constructor with
                        // these arguments.
                        return new InstanceDescriptor(ctor, values);
                    }
                }
            }
            // Reached for values that are not arcs, for other targets, and when the constructor
            // lookup fails.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    
    internal class LineSegmentTypeConverter: SegmentTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is LineSegment) 
            {
                LineSegment path = (LineSegment)value;
                if (destinationType == typeof(InstanceDescriptor)) {
                    // The end point is split into two coordinates, so the lookup targets the
                    // constructor taking two floats rather than one taking a point.
                    Type[] types = new Type[] {
                        typeof(float), 
                        typeof(float)
                    };
                    ConstructorInfo ctor = typeof(LineSegment).GetConstructor(types);
                    // If the constructor is not found, the code falls through to the base
                    // conversion below instead of failing here.
                    if (ctor != null) {
                        object[] values = new object[] { 
                            path.Point.X, 
                            path.Point.Y };
                        return new InstanceDescriptor(ctor, values);
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    
    internal class StartSegmentTypeConverter: SegmentTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is StartSegment) 
            {
                StartSegment path = (StartSegment)value;
                // A start segment is described like a line segment, by the X and Y of its single
                // point.
                if (destinationType == typeof(InstanceDescriptor)) {
                    Type[] types = new Type[] {
                        typeof(float), 
                        typeof(float)
                    };
                    ConstructorInfo ctor = typeof(StartSegment).GetConstructor(types);
                    if (ctor != null) {
                        object[] values = new object[] { 
                            path.Point.X, 
                            path.Point.Y };
                        return new InstanceDescriptor(ctor, values);
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    internal class BezierSegmentTypeConverter: SegmentTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is BezierSegment) 
            {
                BezierSegment path = (BezierSegment)value;
                if (destinationType == typeof(InstanceDescriptor)) {
                    // Six floats encode Point1, Point2 and Point3 in that order, each as X
                    // followed by Y.
                    Type[] types = new Type[] {
                        typeof(float),
                        typeof(float),
                        typeof(float), 
                        typeof(float),
                        typeof(float),
                        typeof(float)
                    };
                    // GetConstructor only matches a public instance constructor with exactly these
                    // parameter types.
                    ConstructorInfo ctor = typeof(BezierSegment).GetConstructor(types);
                    if (ctor != null) {
                        object[] values = new object[] {
                            path.Point1.X,
                            path.Point1.Y,
                            path.Point2.X,
                            path.Point2.Y,
                            path.Point3.X,
                            path.Point3.Y
                        };
                        return new InstanceDescriptor(ctor, values);
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    internal class QuadraticBezierSegmentTypeConverter: SegmentTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is QuadraticBezierSegment) 
            {
                QuadraticBezierSegment path = (QuadraticBezierSegment)value;
                if (destinationType == typeof(InstanceDescriptor)) {
                    // A quadratic segment carries two points, so four floats are passed: Point1 X
                    // and Y, then Point2 X and Y.
                    Type[] types = new Type[] {
                        typeof(float), 
                        typeof(float), 
                        typeof(float), 
                        typeof(float)
                    };
                    ConstructorInfo ctor = typeof(QuadraticBezierSegment).GetConstructor(types);
                    if (ctor != null) {
                        object[] values = new object[] { 
                            path.Point1.X, 
                            path.Point1.Y, 
                            path.Point2.X, 
                            path.Point2.Y };
                        return new InstanceDescriptor(ctor, values);
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    
    internal class CloseSegmentTypeConverter: SegmentTypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is CloseSegment) {
                if (destinationType == typeof(InstanceDescriptor)) {
                    // A close segment holds no data, so the descriptor names the parameterless
                    // constructor with an empty argument array.
                    ConstructorInfo ctor = typeof(CloseSegment).GetConstructor(new Type[] {});
                    if (ctor != null) {
                        return new InstanceDescriptor(ctor, new object[]{});
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
