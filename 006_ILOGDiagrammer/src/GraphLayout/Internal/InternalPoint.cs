/*
 * Holds a mutable 2D position in two float fields for graph layout code. Double input to the
 * setters is narrowed to float, and the point can be moved in place or snapped down to whole
 * numbers. Equality compares coordinates, and two static helpers convert whole arrays to and from
 * Point2D one element at a time, with a null array returned as null.
 */
using System;
using System.Drawing;

namespace ILOG.Diagrammer.GraphLayout.Internal {
    /// <exclude/>
    class InternalPoint {

        public float X;
        public float Y;

        public InternalPoint() {
        }

        public InternalPoint(float x , float y) {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Copies the coordinate values, so later changes to p do not affect this point.
        /// </summary>
        public InternalPoint (InternalPoint p) {
            X = p.X;
            Y = p.Y;    
        }

        public InternalPoint (Point2D p) {
            X = p.X;
            Y = p.Y;    
        }

        public virtual double GetX()
        {
            return  X;
        }

        public virtual double GetY()
        {
            return  Y;
        }

        /// <summary>
        /// The float cast rounds each double to the nearest float, so a value such as 0.1 is stored
        /// inexactly.
        /// </summary>
        public virtual void SetLocation(double x, double y)
        {
            X = (float) x;
            Y = (float) y;
        }
        public virtual void SetLocation(float x, float y)
        {
            X = x;
            Y = y;
        }
        public virtual void SetLocation(InternalPoint point)
        {
            X = point.X;
            Y = point.Y;
        }
        public void Translate(float dx, float dy)
        {
            X += dx;
            Y += dy;
        }
        public void Move(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary> 
        /// Sets the location of this Point to the floor of  the
        /// provided point.
        /// </summary>
        public void Floor() {
            // A cast to int truncates toward zero, which matches floor only for non-negative
            // values; for -1.5 the cast would give -1, while Math.Floor gives -2.
            if (X >= 0) {
                X = (int)X;
            } else {
                X = (float)Math.Floor(X);
            }
            if (Y >= 0) {
                Y = (int)Y;
            } else {
                Y = (float)Math.Floor(Y);
            }
        }

        /// <summary> 
        /// Returns the X coordinate truncated to its floor.
        /// </summary>
        public int XFloor() {
            // Uses the same split as Floor, so 2.7 returns 2 and -2.3 returns -3.
            if (X >= 0) {
                return (int)X;
            } else {
                return (int)(Math.Floor(X));
            }
        }

        /// <summary> 
        /// Returns the Y coordinate truncated to its floor.
        /// </summary>
        public int YFloor() {
            if (Y >= 0) {
                return (int)Y;
            } else {
                return (int)(Math.Floor(Y));
            }
        }

        public override string ToString() {
            return "{X=" + X + ", Y=" + Y + "}";
        }

        public override bool Equals(Object obj) {
            if (obj is InternalPoint) 
            {
                InternalPoint p = (InternalPoint) obj;
                // Compares through the virtual getters with exact float equality, so a subclass
                // that overrides GetX or GetY changes this result, and any tiny difference makes
                // two points unequal.
                return ((GetX() == p.GetX()) && (GetY() == p.GetY()));
            }
            // Any other argument, including null, falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static Point2D[] GetPoints2D(InternalPoint[] internalPoints)
        {
            // An empty array gives an empty result, not null.
            if (internalPoints == null)
            {
                return null;
            }

            int size = internalPoints.Length;
            Point2D[] points = new Point2D[size];
            InternalPoint internalPoint = null;

            for (int i = 0; i < size; i++)
            {
                internalPoint = internalPoints[i];
                // A null element in the input throws here, because its X is read.
                points[i] = new Point2D(internalPoint.X, internalPoint.Y);
            }

            return points;
        }

        public static InternalPoint[] GetInternalPoints(Point2D[] points2D)
        {
            if (points2D == null)
            {
                return null;
            }

            int size = points2D.Length;
            InternalPoint[] internalPoints = new InternalPoint[size];

            for (int i = 0; i < size; i++)
            {
                internalPoints[i] = new InternalPoint(points2D[i]);
            }

            return internalPoints;
        }
    } // end of class InternalPoint

} // end of namespace ILOG.Diagrammer.GraphLayout.Internal
