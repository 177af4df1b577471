/*
 * Base for parsed CSS values: each exposes its text and one of the three type codes declared
 * below.
 */
namespace ILOG.Diagrammer.SVG.Css
{
    internal abstract class CSSValue
    {
        public abstract string CssText {
            get;
            set;
        }

        public abstract short CSSValueType {
            get;
        }

        public const short CSS_PRIMITIVE_VALUE = 0;
        public const short CSS_VALUE_LIST = 1;
        public const short CSS_INHERIT = 2;
    }
}
