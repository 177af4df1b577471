/*
 * Provides the SVG form of the CSS2 processor as a single shared instance. Its overrides give the
 * base class an SVG value factory, the SVG property names it recognises, a second, shorter list of
 * names, a default value for each property, and the rule for which properties inherit. Each
 * default is built by parsing a literal string through GetCSSValue.
 */
using System.Collections;

namespace ILOG.Diagrammer.SVG.Css
{
    // --------------------------------------------------------------------------
    /// <summary>
    /// CSS2 processor for SVG 1.0.
    /// </summary>
    // --------------------------------------------------------------------------
    internal sealed class SVGProcessor : CSS2Processor
    {

        // -------------------------------------------------------
        // Singleton pattern

        private SVGProcessor() { }
        /// <summary>
        /// The private constructor makes this field the only instance, and its CSS2Processor type
        /// means callers reach the SVG behaviour only through the base class's members.
        /// </summary>
        public static readonly CSS2Processor Instance = new SVGProcessor();

        // -------------------------------------------------------

        protected override CSS2ValueFactory CreateValueFactory()
        {
            // Replaces the base factory with SVGValueFactory, so values built through this
            // processor come from the SVG factory.
            return new SVGValueFactory();
        }

        // -------------------------------------------------------

        protected override void InitAttributesList(IList list)
        {
            // The base properties are added first and the SVG ones are appended after them, so the
            // list keeps that order.
            base.InitAttributesList(list);

            // Fill and clip rules come first, then fill paint and its opacity; "fill" and "stroke"
            // are passed as literal strings rather than named constants.
            list.Add(CSS_FILL_RULE_PROPERTY);
            list.Add(CSS_CLIP_RULE_PROPERTY);
            list.Add("fill");
            list.Add(CSS_FILL_OPACITY_PROPERTY);

            // The stroke group covers paint, width, line cap and join, miter limit, dash pattern
            // and offset, and opacity.
            list.Add("stroke");
            list.Add(CSS_STROKE_WIDTH_PROPERTY);
            list.Add(CSS_STROKE_LINECAP_PROPERTY);
            list.Add(CSS_STROKE_LINEJOIN_PROPERTY);
            list.Add(CSS_STROKE_MITERLIMIT_PROPERTY);
            list.Add(CSS_STROKE_DASHARRAY_PROPERTY);
            list.Add(CSS_STROKE_DASHOFFSET_PROPERTY);
            list.Add(CSS_STROKE_OPACITY_PROPERTY);

            // Colour and opacity of gradient stops.
            list.Add(CSS_STOP_COLOR_PROPERTY);
            list.Add(CSS_STOP_OPACITY_PROPERTY);

            // Flood colour and opacity, then the lighting colour.
            list.Add(CSS_FLOOD_COLOR_PROPERTY);
            list.Add(CSS_FLOOD_OPACITY_PROPERTY);

            list.Add(CSS_LIGHTING_COLOR_PROPERTY);

            list.Add(CSS_VISIBILITY_PROPERTY);

            // Filter and the three marker references; all four names are also added by
            // InitUnknownAttributesList.
            list.Add(CSS_FILTER_PROPERTY);
            list.Add(CSS_MARKER_START_PROPERTY);
            list.Add(CSS_MARKER_MID_PROPERTY);
            list.Add(CSS_MARKER_END_PROPERTY);

            // Clip, clip path and mask; of these three, only clip path is left out of the second
            // list below.
            list.Add(CSS_CLIP_PROPERTY);
            list.Add(CSS_CLIP_PATH_PROPERTY);
            list.Add(CSS_MASK_PROPERTY);

            list.Add(CSS_OPACITY_PROPERTY);

            // Rendering hints for shapes, images and text, plus colour interpolation.
            list.Add(CSS_SHAPE_RENDERING_PROPERTY);
            list.Add(CSS_IMAGE_RENDERING_PROPERTY);
            list.Add(CSS_TEXT_RENDERING_PROPERTY);
            list.Add(CSS_COLOR_INTERPOLATION_PROPERTY);

            // Text anchor closes the list; letter-spacing gets a default in InitDefaults but is
            // not added here.
            list.Add(CSS_TEXT_ANCHOR_PROPERTY);
        }

        /// <summary>
        /// Unlike the two other Init overrides, this one does not call the base method first, so
        /// this class adds only these ten names, and each of them also appears in the
        /// recognised-properties list above.
        /// </summary>
        protected override void InitUnknownAttributesList(IList list)
        {
            list.Add(CSS_MARKER_START_PROPERTY);
            list.Add(CSS_MARKER_MID_PROPERTY);
            list.Add(CSS_MARKER_END_PROPERTY);
            list.Add(CSS_FILTER_PROPERTY);

            list.Add(CSS_MASK_PROPERTY);
            list.Add(CSS_OPACITY_PROPERTY);

            list.Add(CSS_SHAPE_RENDERING_PROPERTY);
            list.Add(CSS_IMAGE_RENDERING_PROPERTY);
            list.Add(CSS_TEXT_RENDERING_PROPERTY);
            list.Add(CSS_CLIP_PROPERTY);
        }

        /// <summary>
        /// Each entry maps a property name to the value GetCSSValue parses from a literal string
        /// for that property. Hashtable.Add throws ArgumentException on a repeated key, so a
        /// property that already has a default from the base method cannot be added again here.
        /// </summary>
        protected override void InitDefaults(Hashtable defaults)
        {
            base.InitDefaults(defaults);

            // Both fill-rule and clip-rule default to the nonzero winding rule.
            defaults.Add(CSS_FILL_RULE_PROPERTY,
                         GetCSSValue(CSS_FILL_RULE_PROPERTY,
                                     CSS_NONZERO_VALUE));
            defaults.Add(CSS_CLIP_RULE_PROPERTY,
                         GetCSSValue(CSS_CLIP_RULE_PROPERTY,
                                     CSS_NONZERO_VALUE));

            // With fill black and stroke none, an unstyled shape is painted as a solid black area
            // with no outline.
            defaults.Add("fill",
                         GetCSSValue("fill", "black"));
            defaults.Add(CSS_FILL_OPACITY_PROPERTY,
                         GetCSSValue(CSS_FILL_OPACITY_PROPERTY, "1"));

            defaults.Add("stroke",
                         GetCSSValue("stroke", CSS_NONE_VALUE));
            // Stroke defaults to width 1 with butt caps, miter joins and a miter limit of 4, with
            // no dash pattern, offset 0, and full opacity.
            defaults.Add(CSS_STROKE_WIDTH_PROPERTY,
                         GetCSSValue(CSS_STROKE_WIDTH_PROPERTY, "1"));
            defaults.Add(CSS_STROKE_LINECAP_PROPERTY,
                         GetCSSValue(CSS_STROKE_LINECAP_PROPERTY,
                                     CSS_BUTT_VALUE));
            defaults.Add(CSS_STROKE_LINEJOIN_PROPERTY,
                         GetCSSValue(CSS_STROKE_LINEJOIN_PROPERTY,
                                     CSS_MITER_VALUE));
            defaults.Add(CSS_STROKE_MITERLIMIT_PROPERTY,
                         GetCSSValue(CSS_STROKE_MITERLIMIT_PROPERTY,
                                     "4"));
            defaults.Add(CSS_STROKE_DASHARRAY_PROPERTY,
                         GetCSSValue(CSS_STROKE_DASHARRAY_PROPERTY,
                                     CSS_NONE_VALUE));
            defaults.Add(CSS_STROKE_DASHOFFSET_PROPERTY,
                         GetCSSValue(CSS_STROKE_DASHOFFSET_PROPERTY, "0"));
            defaults.Add(CSS_STROKE_OPACITY_PROPERTY,
                         GetCSSValue(CSS_STROKE_OPACITY_PROPERTY, "1"));

            // Gradient stops default to opaque black.
            defaults.Add(CSS_STOP_COLOR_PROPERTY,
                         GetCSSValue(CSS_STOP_COLOR_PROPERTY, "black"));
            defaults.Add(CSS_STOP_OPACITY_PROPERTY,
                         GetCSSValue(CSS_STOP_OPACITY_PROPERTY, "1"));

            defaults.Add(CSS_FLOOD_COLOR_PROPERTY,
                         GetCSSValue(CSS_FLOOD_COLOR_PROPERTY, "black"));
            defaults.Add(CSS_FLOOD_OPACITY_PROPERTY,
                         GetCSSValue(CSS_FLOOD_OPACITY_PROPERTY, "1"));

            // Lighting colour is the only default colour here that is white.
            defaults.Add(CSS_LIGHTING_COLOR_PROPERTY,
                         GetCSSValue(CSS_LIGHTING_COLOR_PROPERTY, "white"));

            defaults.Add(CSS_VISIBILITY_PROPERTY,
                         GetCSSValue(CSS_VISIBILITY_PROPERTY,
                                     CSS_VISIBLE_VALUE));

            defaults.Add(CSS_FILTER_PROPERTY,
                         GetCSSValue(CSS_FILTER_PROPERTY,
                                     CSS_NONE_VALUE));
            defaults.Add(CSS_MARKER_START_PROPERTY,
                         GetCSSValue(CSS_MARKER_START_PROPERTY,
                                     CSS_NONE_VALUE));
            defaults.Add(CSS_MARKER_MID_PROPERTY,
                         GetCSSValue(CSS_MARKER_MID_PROPERTY,
                                     CSS_NONE_VALUE));
            defaults.Add(CSS_MARKER_END_PROPERTY,
                         GetCSSValue(CSS_MARKER_END_PROPERTY,
                                     CSS_NONE_VALUE));

            // Clip path, clip and mask all default to none, meaning no clipping or masking is
            // applied.
            defaults.Add(CSS_CLIP_PATH_PROPERTY,
                         GetCSSValue(CSS_CLIP_PATH_PROPERTY,
                                     CSS_NONE_VALUE));
            defaults.Add(CSS_CLIP_PROPERTY,
                         GetCSSValue(CSS_CLIP_PROPERTY,
                                     CSS_NONE_VALUE));
            defaults.Add(CSS_MASK_PROPERTY,
                         GetCSSValue(CSS_MASK_PROPERTY,
                                     CSS_NONE_VALUE));

            // Group opacity defaults to 1, which is fully opaque.
            defaults.Add(CSS_OPACITY_PROPERTY,
                         GetCSSValue(CSS_OPACITY_PROPERTY, "1"));

            // All four rendering and interpolation hints default to auto.
            defaults.Add(CSS_SHAPE_RENDERING_PROPERTY,
                         GetCSSValue(CSS_SHAPE_RENDERING_PROPERTY,
                                     CSS_AUTO_VALUE));
            defaults.Add(CSS_IMAGE_RENDERING_PROPERTY,
                         GetCSSValue(CSS_IMAGE_RENDERING_PROPERTY,
                                     CSS_AUTO_VALUE));
            defaults.Add(CSS_TEXT_RENDERING_PROPERTY,
                         GetCSSValue(CSS_TEXT_RENDERING_PROPERTY,
                                     CSS_AUTO_VALUE));
            defaults.Add(CSS_COLOR_INTERPOLATION_PROPERTY,
                         GetCSSValue(CSS_COLOR_INTERPOLATION_PROPERTY,
                                     CSS_AUTO_VALUE));

            defaults.Add(CSS_TEXT_ANCHOR_PROPERTY,
                         GetCSSValue(CSS_TEXT_ANCHOR_PROPERTY,
                                     CSS_START_VALUE));
            defaults.Add(CSS_LETTER_SPACING_PROPERTY,
                         GetCSSValue(CSS_LETTER_SPACING_PROPERTY,
                                     CSS_NORMAL_VALUE));
        }


        // --------------------------------------------------------------
        // CSS2Processor implementation

        public override bool IsInherited(string propertyName)
        {
            // Only these seven properties are not inherited; every other name, including unknown
            // ones, counts as inherited.
            return (propertyName != CSS_CLIP_PATH_PROPERTY
                    && propertyName != CSS_FILTER_PROPERTY
                    && propertyName != CSS_CLIP_PROPERTY
                    && propertyName != CSS_MASK_PROPERTY
                    && propertyName != CSS_OPACITY_PROPERTY
                    && propertyName != CSS_STOP_COLOR_PROPERTY
                    && propertyName != CSS_STOP_OPACITY_PROPERTY);
        }

    }
}
