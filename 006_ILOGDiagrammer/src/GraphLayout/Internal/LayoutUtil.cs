using System;
using System.Collections;
namespace ILOG.Diagrammer.GraphLayout.Internal {
    internal sealed class LayoutUtil {

        // LayoutUtil is a static utility class
        // no instance should be instantiated
        //
        public LayoutUtil() { }

        // exception messages
        //
        public static readonly String ONLY_FOR_GRAPHER_METHOD = "This method can be called only if the attached graph is " + GetText("an IlvGrapher or IlvGrapherAdapter", "a GraphicContainer or GraphicContainerAdapter");
        public static readonly String NO_ATTACHED_GRAPH_MODEL_OR_NULL = "no attached graph model or graph model is null";
        public static readonly String NODE_NOT_IN_GRAPHER = "node must be a node in the attached " + GetText("grapher", "graphic container");
        public static readonly String NODE_REJECTED_BY_FILTER = "node must be a node which is accepted by the filtering mechanism";
        public static readonly String MUST_BE_CALLED_AFTER_LAYOUT = "you must call this method after the layout is performed on the current graph";

        //
        // Some constants
        //
        private const double PI = Math.PI;
        private const double TWO_PI = 2.0 * Math.PI;
        private const float FLOAT_MAX_VALUE = Single.MaxValue;
        private const float FLOAT_POSITIVE_INFINITY = Single.PositiveInfinity;
        private const float FLOAT_NEGATIVE_INFINITY = Single.NegativeInfinity;

        #region NaN and MaxValue tests

        // common code
        /// <summary>Returns true if, but only if all these numbers are valid numbers.
        /// In layout algorithms, we should check at algorithm entry points that the
        /// computed positions are valid. In any other place, we can generate execption
        /// when we detect invalid numbers.
        /// </summary>
        public static bool IsValidNumber(float x, float y) {
            // Checks both signs against MaxValue, so MaxValue itself counts as invalid; NaN fails
            // every comparison, which is why there is an explicit IsNaN test.
            return (x < FLOAT_MAX_VALUE) &&
                   (-x < FLOAT_MAX_VALUE) &&
                   (y < FLOAT_MAX_VALUE) &&
                   (-y < FLOAT_MAX_VALUE) &&
                   (x != FLOAT_POSITIVE_INFINITY) &&
                   (x != FLOAT_NEGATIVE_INFINITY) &&
                   (y != FLOAT_POSITIVE_INFINITY) &&
                   (y != FLOAT_NEGATIVE_INFINITY) &&
                   !Single.IsNaN(x) && !Single.IsNaN(y);
        }
        #endregion

        /// <summary>
        /// Used for iteration in Makes links algorithm. It creates complex code because the
        /// link length can be reversed (e.g. we want to take the vector reversed)
        /// so we use this method, which is like an elementAt on a vector,
        /// but that can go backwards.
        /// </summary>
        public static Object ElementAt(ArrayList vect, int index,
                                        int length, bool reversedOrder) {
            // With reversedOrder the index counts from the end of the first length items. For
            // example, length 5 and index 0 returns vect[4].
            return reversedOrder ? vect[length - index - 1] : vect[index];
        }

        /// <summary>
        /// Divides by ScaleX only; the Y scale and the translation are ignored. For example, 10 at
        /// zoom 2 gives 5.
        /// </summary>
        public static float GetValueInManagerCoordinates(float val, Transform transformer) {
            if (transformer.IsIdentity == true) return val;
            double _scaleX = transformer.ScaleX;
            // Division by a zero zoom has no meaning, so it throws instead of returning infinity.
            if (_scaleX == 0.0) throw new System.Exception("Zoom factor is not allowed to be zero. Transformer on reference view: " + transformer);
            return (float)((double)val / _scaleX);
        }
        public static bool IsEmpty(IGraphModel graphModel) {
            IJavaStyleEnumerator en = TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
            return (en == null || !en.HasMoreElements());
        }
        /// <summary>
        /// The result is written into the given bbox; with no elements it is an empty rectangle at
        /// the origin.
        /// </summary>
        public static InternalRect BoundingBox(IGraphModel graphModel, IJavaStyleEnumerator nodesAndLinks, InternalRect bbox) {
            // Reset first so that an empty enumeration does not return stale bounds.
            bbox.Reshape(0.0f, 0.0f, 0.0f, 0.0f);
            if (!nodesAndLinks.HasMoreElements()) return bbox;
            Object obj = nodesAndLinks.NextElement();
            InternalRect bounds = GraphModelUtil.BoundingBox(graphModel, obj);
            // The first bounds are copied rather than added, so the origin (0,0) does not end up
            // in the union.
            bbox.Reshape(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            while (nodesAndLinks.HasMoreElements()) {
                AddRect(bbox, GraphModelUtil.BoundingBox(graphModel, nodesAndLinks.NextElement()));
            }
            return bbox;
        }
        /// <summary>
        /// Unions rect2 into rect1, working in double to limit rounding; rect1 is modified in
        /// place.
        /// </summary>
        private static void AddRect(InternalRect rect1, InternalRect rect2) {
            double x1 = rect1.X, x2 = rect2.X, minX = (x1 < x2) ? x1 : x2;
            x1 += rect1.Width; 
            x2 += rect2.Width;
            double maxX = (x1 > x2) ? x1 : x2;
            double minY ;
            double y1 = rect1.Y, y2 = rect2.Y;
            minY = (y1 < y2) ? y1 : y2;
            y1 += rect1.Height;
            y2 += rect2.Height;
            double maxY = (y1 > y2) ? y1 : y2;
            rect1.X = (float)minX;
            rect1.Y = (float)minY;
            rect1.Width = (float)(maxX - minX);
            rect1.Height = (float)(maxY - minY);
        }
        public static double GetDistance(double deltaX, double deltaY) {
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }
        public static float GetDiagonal(Object obj, IGraphModel graphModel) {
            InternalRect bounds = GraphModelUtil.BoundingBox(graphModel, obj);
            return (float)Math.Sqrt(bounds.Width * bounds.Width + bounds.Height * bounds.Height);
        }
        /// <summary>In an equal sides triangle, if you know the length of AB, and BC (which are side), you can
        /// deduce the angle between AB and BC. This method returns it.
        ///
        /// Returns 0 if ab is 0
        /// </summary>
        /// <param name="ab"></param>
        /// <param name="bc"></param>
        /// <returns></returns>
        public static double GetEqualSidesTriangleAngle(float ab, float bc) {
            //The angle equals 2 asin (|BC| / 2 |AB|)
            if (ab == 0) return 0;
            // When bc exceeds 2*ab the asin argument would be above 1 and give NaN, so 0 is
            // returned instead. For example, ab=1 and bc=2 gives 2*asin(1) = PI.
            if (!(bc <= 2 * ab)) { return 0; } // asin
            return 2.0 * Math.Asin((bc / (2 * ab)));
        }
        /// <summary>
        /// Returns an angle in [0, 2PI). The vector is rotated into the first quadrant, and the
        /// rotated quadrant's base angle is added.
        /// </summary>
        public static double Angle(float startX, float startY, float endX, float endY) {
            float deltaX = endX - startX;
            float deltaY = endY - startY;
            if (deltaX == 0 && deltaY == 0) { return 0; }
            float tmp;
            double angle;
            //Translates the angle into the right quadrant
            if (deltaX >= 0 && deltaY >= 0) { angle = 0; }
            else if (deltaX < 0 && deltaY < 0) { angle = PI; }
            else if (deltaX < 0) { //because an angle is the same regardless of translating
                tmp = deltaX;      //the vector on the X axis, we can create a rotation transform
                deltaX = deltaY;   //which brings the vector in teh [0, PI / 2] quadrant
                deltaY = -tmp;
                angle = PI / 2;
            }
            else {
                tmp = deltaX;
                deltaX = -deltaY;
                deltaY = tmp;
                angle = 3 * PI / 2;
            }
            // A vertical vector is checked first so that the atan divisions below never divide by
            // zero.
            if (deltaX == 0) { angle += PI / 2; }
            else if (deltaY == 0) { angle += 0; }
            else if (deltaX < deltaY) { angle += Math.Atan((double)deltaY / deltaX); }
            else { angle += (PI / 2) - Math.Atan((double)deltaX / deltaY); }
            // The return value is discarded, so angle is not changed here.
            CorrectAngle(angle);
            return angle;
        }
        /// <summary>
        /// Wraps the angle into [0, 2PI]; exactly 2PI is kept unchanged. For example, -PI/2 gives
        /// 3PI/2.
        /// </summary>
        public static double CorrectAngle(double angle) {
            if (angle < 0.0) {
                while (angle < 0.0) { angle += TWO_PI; }
                return angle;
            }
            if (angle > TWO_PI) {
                while (angle > TWO_PI) { angle -= TWO_PI; }
                return angle;
            } else {
                return angle;
            }     
        }
        /// <summary>
        /// Counterclockwise distance from start to end, crossing zero when needed. For example,
        /// start 3PI/2 and end PI/2 gives PI.
        /// </summary>
        public static double GetOrientedDeltaAlpha(double end, double start) {
            if((start < 0) || (end < 0) || (start > TWO_PI) || (end > TWO_PI)) {
                throw new System.ArgumentException("angle must be from zero to 2pi");
            }
            return start <= end ? (end - start) : (TWO_PI - start) + end;
        }
        /// <summary>
        /// Same as GetOrientedDeltaAlpha without range checks, capped at PI.
        /// </summary>
        public static double GetOrientedDeltaAlpha1(double end, double start){
            double delta = start <= end ? (end - start) : (TWO_PI - start) + end;
            if(delta < 0) delta = -delta;
            return delta < PI ? delta : PI;
        }
        /// <summary>
        /// Smallest unoriented difference between two angles. For example, 0.1 and 2PI-0.1 gives
        /// 0.2.
        /// </summary>
        public static double GetDeltaAlpha(double alpha1, double alpha2){
            double delta = alpha1 - alpha2;
            if(delta < 0) delta = -delta;
            double delta2 = TWO_PI - delta;
            double delta3 = delta < delta2 ? delta : delta2;
            return delta3 > 0 ? delta3 : -delta3;
        }
        /// <summary> Whether two segments define by four points intersect
        /// </summary>
        public static bool Intersects(InternalPoint from1, InternalPoint to1, 
                                      InternalPoint from2, InternalPoint to2) {
            return Intersects(from1.X, from1.Y, to1.X, to1.Y,
                              from2.X, from2.Y, to2.X, to2.Y);
        }
        /// <summary>
        /// Proper crossings need both endpoints of each segment on opposite sides of the other
        /// (product -1). Touching or collinear cases go through the strict tests below.
        /// </summary>
        public static bool Intersects(float from1x, float from1y, float to1x, float to1y,
                                      float from2x, float from2y, float to2x, float to2y) {
            int op1 = GetTripletOrientation(from1x, from1y, to1x, to1y, from2x, from2y);
            int op2 = GetTripletOrientation(from1x, from1y, to1x, to1y, to2x, to2y);
            int op3 = GetTripletOrientation(from2x, from2y, to2x, to2y, from1x, from1y);
            int op4 = GetTripletOrientation(from2x, from2y, to2x, to2y, to1x, to1y);
            if ( (op1 * op2 != -1) ||
                 (op3 * op4 != -1) ) {
                // Collinear segments count only when they overlap strictly; merely sharing an
                // endpoint is not an intersection.
                if ((op1==0) && 
                    (op2==0) && 
                    (op3==0) && 
                    (op4==0)) {
                    if ( (from1x>((from2x<to2x)?from2x:to2x)) && 
                         (from1x<((from2x>to2x)?from2x:to2x)) ||
                         (from2x>((from1x<to1x)?from1x:to1x)) && 
                         (from2x<((from1x>to1x)?from1x:to1x))) { // one on (x,y), the other on
                                                                 // segment(x1, y1, x2, y2) 
                        return ((from1y>((from2y<to2y)?from2y:to2y)) &&
                                (from1y<((from2y>to2y)?from2y:to2y)) ||
                                (from2y>((from1y<to1y)?from1y:to1y)) &&
                                (from2y<((from1y>to1y)?from1y:to1y)));
                    }
                    else
                        return false;
                }
                else return false;
            }
            else
                return true;
        }

        /// <summary> Whether two segments, defined in the context of orthogonal links routing,
        /// are intersecting.
        /// Special case : if both segments are colinear, we return true if they do overlap.
        /// </summary>
        public static bool IntersectsOrthogonal(InternalPoint from1, InternalPoint to1,
                                                InternalPoint from2, InternalPoint to2) {
            return IntersectsOrthogonal(from1.X, from1.Y, to1.X, to1.Y,
                                        from2.X, from2.Y, to2.X, to2.Y);
        }
        /// <summary>
        /// Each segment is assumed horizontal or vertical. Perpendicular segments must cross
        /// strictly inside both; parallel ones count only on the same line when OverlappingCoords
        /// finds overlap.
        /// </summary>
        public static bool IntersectsOrthogonal(float from1x, float from1y, float to1x, float to1y,
                                                float from2x, float from2y, float to2x, float to2y) {
            bool Op1 = (from1y == to1y);
            bool Op2 = (from2y == to2y);
            if (Op1) {
                if (!Op2) {
                    if (((from2y <= to2y ? from2y : to2y) < from1y) &&
                        ((from2y >= to2y ? from2y : to2y) > from1y) &&
                        ((from1x <= to1x ? from1x : to1x) < from2x) &&
                        ((from1x >= to1x ? from1x : to1x) > from2x)) {
                        return true;
                    }
                }
                if (from1y == from2y) {
                    return OverlappingCoords(from1x, to1x, from2x, to2x, 0.0f, 0.0f);
                }
            } else {
                if (Op2) {
                    if (((from2x <= to2x ? from2x : to2x) < from1x) &&
                        ((from2x >= to2x ? from2x : to2x) > from1x) &&
                        ((from1y <= to1y ? from1y : to1y) < from2y) &&
                        ((from1y >= to1y ? from1y : to1y) > from2y)) {
                        return true;
                    }
                }
                if (from1x == from2x) {
                    return OverlappingCoords(from1y, to1y, from2y, to2y, 0.0f, 0.0f);
                }
            }
            return false;
        }
        /// <summary>
        /// Ranges are widened by the half widths; the strict ends mean that ranges only touching do
        /// not overlap. For example, [0,1] and [1,2] with zero widths return false.
        /// </summary>
        public static bool OverlappingCoords(float coord1, float coord2, float coord3, float coord4, float halfWidth1, float halfWidth2) {
            float min1, max1, min2, max2;
            if (coord1 < coord2) {
                min1 = coord1;
                max1 = coord2;
            } else {
                min1 = coord2;
                max1 = coord1;
            }
            if (halfWidth1 != 0.0) {
                min1 -= halfWidth1;
                max1 += halfWidth1;
            }
            if (coord3 < coord4) {
                min2 = coord3;
                max2 = coord4;
            } else {
                min2 = coord4;
                max2 = coord3;
            }
            if (halfWidth2 != 0.0) {
                min2 -= halfWidth2;
                max2 += halfWidth2;
            }
            if ( ((min1 >= min2) && (min1 < max2)) || ( (max1 > min2) && (max1 < max2)) ||
                 ((min2 >= min1) && (min2 < max1)) || ( (max2 > min1) && (max2 < max1)) )
                return true;
            return false;
        }

        /// <summary> This determines whether a triplet of points are in a counterclockwise orientation. 
        /// This is achieved by taking the cross products of the vectors defined by the two pairs 
        /// of points &lt;p1, p2&gt; and &lt;p1, p3&gt;. If the cross product is positive, then p1-->p2-->p3 
        /// is counterclockwise. Cross products can be used to determine the orientation, since 
        /// the magnitude of the cross product of two vectors is equal to the area of the parallelogram 
        /// defined by the two vectors, and the sign of the cross product is established using the 
        /// ''right-hand rule'' of vector algebra. 
        /// </summary>
        /// <param name="p1x">X-coordinate of the first vertex of the triangle.
        /// </param>
        /// <param name="p1y">Y-coordinate of the first vertex of the triangle.
        /// </param>
        /// <param name="p2x">X-coordinate of the second vertex of the triangle.
        /// </param>
        /// <param name="p2y">Y-coordinate of the second vertex of the triangle.
        /// </param>
        /// <param name="p3x">X-coordinate of the third vertex of the triangle.
        /// </param>
        /// <param name="p3y">Y-coordinate of the third vertex of the triangle.
        /// </param>
        /// <summary> Returns 0 if the triplet (p1, p2, p3) is collinear.
        /// </summary>
        /// <summary> Returns -1 if the path p1-->p2-->p3 is clockwise.
        /// </summary>
        /// <summary> Returns 1 if the path p1-->p2-->p3 is counterclockwise.
        /// </summary>

        public static int GetTripletOrientation(float p1x, float p1y,
                                                float p2x, float p2y,
                                                float p3x, float p3y) {
            // This is the cross product of (p2-p1) and (p3-p1); a positive value maps to -1,
            // opposite to the sign the summary above gives.
            float oper = p1x*p2y - p2x*p1y + p3x*p1y-p1x*p3y + p2x*p3y-p3x*p2y;
            if (oper>0) return -1;
            if (oper<0) return 1;
            return 0;
        }
        /// <summary>
        /// Returns null when there are no nodes. Summed sizes are scaled by 2/sqrt(n); for example,
        /// 4 nodes of 10x10 give a 40x40 region.
        /// </summary>
        public static InternalRect GetEstimatedLayoutRegion(IGraphModel graphModel) {
            if (graphModel == null) {
                throw new System.ArgumentException("graphModel cannot be null");
            }
            IJavaStyleEnumerator en = TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
            if (en == null || !en.HasMoreElements()) {
                return null;
            }
            int nbNodes = 0;
            double width = 0.0;
            double height = 0.0;
            while (en.HasMoreElements()) {
                InternalRect bounds = GraphModelUtil.BoundingBox(graphModel, en.NextElement());
                width += bounds.Width;
                height += bounds.Height;
                nbNodes++;
            }
            if (nbNodes == 0) {
                return null;
            }
            double factor = 2.0 / Math.Sqrt((double)nbNodes);
            float deltaW = (float)(width * factor);
            float deltaH = (float)(height * factor);
            return new InternalRect(0.0f, 0.0f, deltaW, deltaH);
        }

        /// <summary>
        /// Moves firstPoint onto the border of rect along the line to secondPoint; secondPoint is
        /// left unchanged.
        /// </summary>
        public static void Clip(InternalPoint firstPoint, InternalPoint secondPoint, InternalRect rect) {
            double[] firstPointDouble = new double[2];
            double[] secondPointDouble = new double[2];
            // The layout is minX, maxX, minY, maxY, which is the order the double Clip expects.
            double[] rectangle = new Double[4];
            firstPointDouble[0] = firstPoint.X;
            firstPointDouble[1] = firstPoint.Y;
            secondPointDouble[0] = secondPoint.X;
            secondPointDouble[1] = secondPoint.Y;
            rectangle[0] = rect.X;
            rectangle[1] = rect.X + rect.Width;
            rectangle[2] = rect.Y;
            rectangle[3] = rect.Y + rect.Height;
            Clip(firstPointDouble, secondPointDouble, rectangle);
            firstPoint.X = (float)firstPointDouble[0];
            firstPoint.Y = (float)firstPointDouble[1];
        }

        /// <summary>
        /// The sides are tried in order: left, right, top, bottom. The first hit within the side's
        /// extent wins, and if no side matches firstPoint is left unchanged.
        /// </summary>
        public static void Clip(double[] firstPoint, double[] secondPoint, double[] rect) {
            double coord = RayAtX(firstPoint, secondPoint, rect[0]);
            if ((coord != Double.MaxValue) && Between(rect[2], rect[3], coord)) {
                firstPoint[0] = rect[0];
                firstPoint[1] = coord;
                return;
            }
            coord = RayAtX(firstPoint, secondPoint, rect[1]);
            if ((coord != Double.MaxValue) && Between(rect[2], rect[3], coord)) {
                firstPoint[0] = rect[1];
                firstPoint[1] = coord;
                return;
            }
            coord = RayAtY(firstPoint, secondPoint, rect[2]);
            if ((coord != Double.MaxValue) && Between(rect[0], rect[1], coord)) {
                firstPoint[0] = coord;
                firstPoint[1] = rect[2];
                return;
            }
            coord = RayAtY(firstPoint, secondPoint, rect[3]);
            if ((coord != Double.MaxValue) && Between(rect[0], rect[1], coord)) {
                firstPoint[0] = coord;
                firstPoint[1] = rect[3];
            }
        }

        #region Private utility functions

        internal static bool Between(double a, double b, double t) {
            return (a <= t && b >= t) || (a >= t && b <= t);
        }

        /// <summary>
        /// Returns true when a is strictly outside the interval between t1 and t2.
        /// </summary>
        internal static bool SameSide(double a, double t1, double t2) {
            // returns true if a is not between t1 & t2
            return (a < t1 && a < t2) || (a > t1 && a > t2);
        }

        /// <summary>
        /// Returns the Y where the line through both points reaches x, only when x lies beyond
        /// firstPoint on the secondPoint side; Double.MaxValue means no hit.
        /// </summary>
        public static double RayAtX(double[] firstPoint, double[] secondPoint, double x) {
            if (firstPoint[0] == x) { return firstPoint[1]; }
            if (secondPoint[0] == x) { return secondPoint[1]; }
            // SameSide excludes firstPoint[0] == secondPoint[0] here, so deltaX is never zero.
            if (SameSide(firstPoint[0], secondPoint[0], x)) {
                double deltaY = firstPoint[1] - secondPoint[1];
                double deltaX = firstPoint[0] - secondPoint[0];
                return (deltaY * (x - firstPoint[0]) / deltaX) + firstPoint[1];
            } else {
                return Double.MaxValue;
            }
        }
        public static double RayAtY(double[] firstPoint, double[] secondPoint, double y) {
            if (firstPoint[1] == y) { return firstPoint[0]; }
            if (secondPoint[1] == y) { return secondPoint[0]; }
            if (SameSide(firstPoint[1], secondPoint[1], y)) {
                double deltaX = firstPoint[0] - secondPoint[0];
                double deltaY = firstPoint[1] - secondPoint[1];
                return (deltaX * (y - firstPoint[1]) / deltaY) + firstPoint[0];
            } else {
                return Double.MaxValue;
            }
        }
        #endregion

        public static string GetText(string javaString, string dotNetString) { return dotNetString; }

        /// <summary>
        /// Yields everything from v1, then everything from v2; both must be non-null.
        /// </summary>
        internal sealed class IlvDoubleEnumerator : IJavaStyleEnumerator {
            private IJavaStyleEnumerator enum1, enum2;
            internal IlvDoubleEnumerator(IJavaStyleEnumerator v1, IJavaStyleEnumerator v2) {
                if (v1 == null || v2 == null) throw new System.ArgumentException("null enumeration");
                enum1 = v1;
                enum2 = v2;
            }
            public bool HasMoreElements() { return enum1.HasMoreElements() || enum2.HasMoreElements(); }
            public Object NextElement() {
                if (enum1.HasMoreElements()) return enum1.NextElement();
                return enum2.NextElement();
            }
        }

        //
        // provides a vector of integers.
        // Checks are performed on the retrieval indexes of all objects. An exception is throw 
        // if the retrieved index is out of limits.
        //
        // vect1 or vect2 may be null and thus may be equivalent to void enumerations
        //
        internal sealed class IlvDoubleVectorEnumerator : IJavaStyleEnumerator{
            /// <summary>
            /// Null lists act as empty ones. _count runs across both lists, and indexes in the
            /// second are offset by the size of the first.
            /// </summary>
            private ArrayList _vector1, _vector2;
            private int _count;
            internal IlvDoubleVectorEnumerator(ArrayList v1, ArrayList v2) {
                _vector1 = v1;
                _vector2 = v2;
                _count = 0;
            }
            public bool HasMoreElements() {
                if (_vector1 == null && _vector2 == null) return false;
                if (_vector1 == null) return _count < _vector2.Count;
                if (_vector2 == null) return _count < _vector1.Count;
                return _count < (_vector1.Count + _vector2.Count);
            }
            /// <summary>
            /// Sizes are read on each call, so lists changed during iteration shift what is
            /// returned; past the end it throws.
            /// </summary>
            public Object NextElement() {
                int size1 = 0, size2 = 0;
                if (_vector1 != null) size1 = _vector1.Count;
                if (_vector2 != null) size2 = _vector2.Count;
                if (size1 > 0) {
                    if (_count < size1) {
                        return _vector1[_count++];
                    } else {
                        if (size2 > 0) {
                            if ((_count - size1) < size2) {
                                return _vector2[(_count++) - size1];
                            } else {
                                throw new System.Exception("IlvDoubleVectorEnumerator");
                            }
                        }
                    }
                } else {
                    if (size2 > 0) {
                        if (_count < size2) {
                            return _vector2[_count++];
                        }
                    }
                }
                throw new System.Exception("IlvDoubleVectorEnumerator");
            }
        }

        // provides a concatenated vector of integers.
        // Checks are performed on the retrieval indexes of all objects. An exception is throw 
        // if the retrieved index is out of limits.
        //
        // vect1 or vect2 may be null and thus may be equivalent to void enumerations
        //
        internal sealed class IlvDoubleIlvUnsyncVectorEnumerator : IJavaStyleEnumerator {
            private ArrayList _vector1, _vector2;
            private int _count;
            internal IlvDoubleIlvUnsyncVectorEnumerator(ArrayList v1, ArrayList v2) {
                _vector1 = v1;
                _vector2 = v2;
                _count = 0;
            }
            public bool HasMoreElements() {
                if (_vector1 == null && _vector2 == null) return false;
                if (_vector1 == null) return _count < _vector2.Count;
                if (_vector2 == null) return _count < _vector1.Count;
                return _count < (_vector1.Count + _vector2.Count);
            }
            public Object NextElement() {
                int size1 = 0, size2 = 0;
                if (_vector1 != null) size1 = _vector1.Count;
                if (_vector2 != null) size2 = _vector2.Count;
                if (size1 > 0) {
                    if (_count < size1) {
                        return _vector1[_count++];
                    } else {
                        if (size2 > 0) {
                            if ((_count - size1) < size2) {
                                return _vector2[(_count++) - size1];
                            } else {
                                throw new System.Exception("IlvDoubleIlvUnsyncVectorEnumerator");
                            }
                        }
                    }
                } else {
                    if (size2 > 0) {
                        if (_count < size2) {
                            return _vector2[_count++];
                        }
                    }
                }
                throw new System.Exception("IlvDoubleIlvUnsyncVectorEnumerator");
            }
        }

        /// <summary>
        /// Yields the node at the other end of each link, skipping null links, null opposites and
        /// self loops. A neighbor reached by several links is returned once per link.
        /// </summary>
        internal sealed class IlvModelNeighborsEnumeration : IJavaStyleEnumerator {
            private IJavaStyleEnumerator _links;
            private IGraphModel _graphModel;
            private Object _node, _next;
            internal IlvModelNeighborsEnumeration(IGraphModel graphModel, Object node) {
                if (node == null) throw new System.ArgumentException("node cannot be null");
                _node = node;
                _graphModel = graphModel;
                _links = TranslateUtil.Collection2JavaStyleEnum(GraphModelUtil.GetLinks(graphModel, node));
            }
            public bool HasMoreElements() {
                // A neighbor found earlier by HasMoreElements is kept until NextElement takes it,
                // so repeated checks do not skip elements.
                if (_next != null) return true;
                if (_links != null) {
                    while (_links.HasMoreElements()) {
                        Object link = _links.NextElement();
                        if (link != null) {
                            _next = GraphModelUtil.GetOpposite(_graphModel, link, _node);
                            //In case of self loop, this node is skipped
                            if (_next != null && _next != _node) return true;
                        }
                    }
                    // Cleared so that a self loop found last is not reported as a pending
                    // neighbor.
                    _next = null;
                }
                return false;
            }
            public Object NextElement() {
                if (HasMoreElements()) {
                    Object o = _next;
                    _next = null;
                    return o;
                } else {
                    throw new System.Exception("no next element");
                }
            }
        }
        //
        // Class used as a default Enumeration when needed (cheaper than returning ro null)
        //
        private class IlvVoidEnumeration : IJavaStyleEnumerator {
            public virtual bool HasMoreElements() { return false; }
            public virtual Object NextElement() { throw new System.Exception("IlvVoidEnumeration"); }
        }
        //
        // An instance of the Void Enumeration, to be returned when needed.
        //
        private static readonly IJavaStyleEnumerator _voidEnum = new IlvVoidEnumeration();

        /// <summary>
        /// One shared instance is returned, which is possible because it has no state.
        /// </summary>
        public static IJavaStyleEnumerator GetVoidEnumeration() { return _voidEnum; }
        //
        // Returns 0 on a count for a null enumeration.
        //
        public static int GetEnumerationCount(IJavaStyleEnumerator e) {
            if (e == null) return 0;
            int result = 0;
            while (e.HasMoreElements()) {
                e.NextElement();
                result++;
            }
            return result;
        }
    }
}
