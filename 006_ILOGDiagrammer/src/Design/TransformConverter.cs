/*
 * Converts the 2D affine Transform to and from an SVG-style string and to an InstanceDescriptor
 * for designer code generation, and lets a property grid rebuild one from its six edited fields.
 * Strings are written as "Identity", as translate and scale terms, or as a full six-value matrix,
 * always with invariant-culture numbers. Parsing splits the text on parentheses into alternating
 * name and argument tokens and combines one local transform per term into the result. ConvertTo
 * and ConvertFrom are thin wrappers over the public static ConvertToString and
 * TransformFromString.
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Globalization;

namespace ILOG.Diagrammer.Design
{
    internal sealed class TransformConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Invariant number format keeps output such as "1.5" stable regardless of the user's
        /// culture, and parsing uses the same format so the two stay symmetric.
        /// </summary>
        private readonly static NumberFormatInfo _format =
                                        CultureInfo.InvariantCulture.NumberFormat;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Each of the six entries must be present and hold a boxed float, since each is
            // unboxed directly to float.
            return new Transform((float)propertyValues["M11"], (float)propertyValues["M12"],
                (float)propertyValues["M21"], (float)propertyValues["M22"],
                (float)propertyValues["DX"], (float)propertyValues["DY"]);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The only value offered in the standard drop-down list is the identity transform.
            Transform[] standards = { Transform.Identity };
            return new StandardValuesCollection(standards);
        }

        public static String[] Split(String s, params char[] delimiters)
        {
            // Behaves like String.Split but drops empty entries, e.g. "a((b" split on '(' gives
            // ["a", "b"] instead of ["a", "", "b"]; when nothing is empty the array from
            // String.Split is returned as is.
            String[] all = s.Split(delimiters);
            int empty = 0;
            int i;
            for (i=0; i < all.Length; i++)
            {
                if (all[i].Length == 0)
                    empty++;
            }
            if (empty == 0)
                return all;
            // The result is sized exactly to the non-empty count counted above, so the second pass
            // fills every slot.
            String[] result = new String[all.Length - empty];
            int index = 0;
            for (int j = 0; j < all.Length; j++)
            {
                if (all[j].Length != 0)
                    result[index++] = all[j];
            }
            return result;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return true;
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public static string ConvertToString(Transform transform)
        {
            // Identity is written as the bare word, which TransformFromString reads back as a
            // single token with no argument, leaving its result at identity.
            if (transform.IsIdentity)
            {
                return "Identity";
            }
            else if (transform.IsScale)
            {
                String scale = String.Empty;
                // A uniform scale is written with one argument and omitted entirely when it is 1;
                // an uneven scale, such as 2 by 3, is written as "scale(2,3)".
                if (transform.M11 == transform.M22)
                {
                    if (transform.M11 != 1)
                        scale = "scale(" + transform.M11.ToString(_format) + ")";
                }
                else
                {
                    scale = "scale(" + transform.M11.ToString(_format) + "," +
                            transform.M22.ToString(_format) + ")";
                }
                // Translation goes first, with a space before any scale term; e.g. M11 = M22 = 2,
                // DX = 5, DY = 0 gives "translate(5,0) scale(2)", and a pure translation gives
                // just "translate(5,0)".
                if (transform.DX != 0 || transform.DY != 0)
                {
                    if (scale.Length != 0)
                        scale = " " + scale;
                    scale = "translate(" +
                        transform.DX.ToString(_format) + "," +
                        transform.DY.ToString(_format) + ")" +
                        scale;
                }
                return scale;
            }
            else
            {
                // Any transform for which neither IsIdentity nor IsScale holds is written with all
                // six coefficients in M11, M12, M21, M22, DX, DY order, matching the order the
                // matrix branch of TransformFromString reads them.
                return "matrix(" + transform.M11.ToString(_format) + "," +
                                   transform.M12.ToString(_format) + "," +
                                   transform.M21.ToString(_format) + "," +
                                   transform.M22.ToString(_format) + "," +
                                   transform.DX.ToString(_format) + "," +
                                   transform.DY.ToString(_format) + ")";
            }
        }

        public static Transform TransformFromString(string value)
        {
            Transform transform = Transform.Identity;
            String trimmed = value.Trim();
            // Splitting on both parentheses yields alternating name and argument tokens, e.g.
            // "translate(10,20) scale(2)" gives "translate", "10,20", " scale", "2".
            String[] tokens = Split(trimmed, new char[] { '(', ')' });

            int p = 0;
            Transform local = Transform.Identity;
            while(p< tokens.Length)
            {
                String name = tokens[p++].Trim();
                // Terms after the first are separated from the previous closing parenthesis by an
                // optional comma, so a leading comma is stripped here before the name is compared.
                if ((name.Length != 0) && (name[0] == ','))
                {
                    name = name.Substring(1, name.Length - 1).Trim();
                    name = name.ToLower();
                }
                // A trailing name with no argument token ends parsing, which is how a lone
                // "Identity" yields the identity transform.
                if (p >= tokens.Length)
                    break;
                String data = tokens[p++].Trim();
                if (name.Equals("matrix"))
                {
                    // Exactly six numbers are read in M11, M12, M21, M22, DX, DY order, separated
                    // by commas, spaces or newlines; fewer throw an index error and extra ones are
                    // ignored.
                    String[] coords = Split(data, new char[] { ',', ' ', '\n' });
                    double m11 = double.Parse(coords[0], _format);
                    double m12 = double.Parse(coords[1], _format);
                    double m21 = double.Parse(coords[2], _format);
                    double m22 = double.Parse(coords[3], _format);
                    double dx = double.Parse(coords[4], _format);
                    double dy = double.Parse(coords[5], _format);
                    local = new Transform((float)m11, (float)m12,
                        (float)m21, (float)m22, (float)dx, (float)dy);
                    // The matrix term and the one-argument rotate term multiply as transform *
                    // local, while the other terms multiply as local * transform; this operand
                    // order decides how successive terms compose.
                    transform = transform * local;
                }
                else if (name.Equals("translate"))
                {
                    String[] coords = Split(data, new char[] { ',', ' ', '\n' });
                    int count = coords.Length;
                    double dx = 0;
                    double dy = 0;
                    // A single argument translates along X only; with no arguments, or more than
                    // two, both offsets stay 0.
                    if (count == 1)
                        dx = double.Parse(coords[0], _format);
                    else if (count == 2)
                    {
                        dx = double.Parse(coords[0], _format);
                        dy = double.Parse(coords[1], _format);
                    }
                    local = Transform.Identity;
                    local = local.Translate((float)dx, (float)dy);
                    transform = local * transform;
                }
                else if (name.Equals("scale"))
                {
                    String[] coords = Split(data, new char[] { ',', ' ', '\n' });
                    int count = coords.Length;
                    double mx = 0;
                    double my = 0;
                    // One argument scales both axes equally, e.g. "scale(2)" gives 2 by 2; with no
                    // arguments, or more than two, both factors stay 0.
                    if (count == 1)
                    {
                        mx = double.Parse(coords[0], _format);
                        my = mx;
                    }
                    else if (count == 2)
                    {
                        mx = double.Parse(coords[0], _format);
                        my = double.Parse(coords[1], _format);
                    }
                    local = Transform.Identity;
                    local = new Transform((float)mx, (float)my, new Point2D());
                    transform = local * transform;
                }
                else if (name.Equals("rotate"))
                {
                    String[] coords = Split(data, new char[] { ',', ' ', '\n' });
                    int count = coords.Length;
                    double angle = double.Parse(coords[0], _format);
                    // One argument rotates by that angle about the origin; otherwise the second
                    // and third numbers give the rotation centre.
                    if (count == 1)
                    {
                        local = new Transform((float)angle, Point2D.Empty);
                        transform = transform * local;
                    }
                    else
                    {
                        double x = double.Parse(coords[1], _format);
                        double y = double.Parse(coords[2], _format);
                        local = Transform.Identity;
                        local = local.RotateAt((float)angle, new Point2D((float)x, (float)y));
                        transform = local * transform;
                    }
                }
                else if (name.Equals("skewx"))
                {
                    double angle = double.Parse(data, _format);
                    // The skew angle is in degrees and is converted to radians for Math.Tan, e.g.
                    // skewX(45) puts tan 45° = 1 into the M12 slot, while skewY puts it into M21.
                    transform = new Transform(1f, (float)Math.Tan(angle * Math.PI / 180), 0, 1, 0, 0) * transform;
                }
                else if (name.Equals("skewy"))
                {
                    double angle = double.Parse(data, _format);
                    transform = new Transform(1f, 0, (float)Math.Tan(angle * Math.PI / 180), 1, 0, 0) * transform;
                }
                else if (name.Equals("Identity"))
                {
                    continue;
                }
                else
                    throw new ArgumentException("Invalid transform attribute");
            }
            return transform;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                Transform res = TransformFromString((string)value);
                return res;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                Transform t = (Transform)value;
                // Identity serializes as a reference to the static Transform.Identity field
                // instead of a constructor call.
                if (t.IsIdentity)
                {
                    MemberInfo identity = typeof(Transform).GetField("Identity");
                    return new InstanceDescriptor(identity, null, true);
                }
                else
                {
                    Type[] types = { typeof(float), typeof(float), typeof(float), typeof(float), typeof(float), typeof(float) };
                    ConstructorInfo ctor = typeof(Transform).GetConstructor(types);
                    // If the six-float constructor is not found, no descriptor is returned here
                    // and the call falls through to the base converter.
                    if (ctor != null)
                    {
                        object[] args = { t.M11, t.M12, t.M21, t.M22, t.DX, t.DY };
                        return new InstanceDescriptor(ctor, args, true);
                    }
                }
            }
            else if (destinationType == typeof(string))
            {
                // A null value becomes the empty string instead of reaching ConvertToString.
                if (value != null)
                {
                    return ConvertToString((Transform)value);
                }
                else
                    return "";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}
