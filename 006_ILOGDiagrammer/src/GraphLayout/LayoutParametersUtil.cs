namespace ILOG.Diagrammer.GraphLayout
{
    using System;
    using ILOG.Diagrammer.GraphLayout.Internal;

    /// <summary>
    /// Static helpers that validate nodes and links and then read or write per-object layout
    /// parameters stored on a GraphLayout.
    /// </summary>
    internal sealed class LayoutParametersUtil
    {
        // Validates that the given node is a valid argument for GetParameter or
        // SetParameter calls based on the GraphLayout.InputCheckEnabled property.
        // Throws an Exception if the argument is not valid with a relevant message
        // to warn the user about the problem.
        //
        // Checks that the node is !=null
        // Checks the values of InputCheckEnabled and NodeInputCheckEnabled.
        // Throws an exception if the node is not valid.
        public static void CheckInputNode(GraphLayout layout, object node, string objDescr)
        {
            CheckInputNodeOrLink(layout, node, objDescr, "The node", "a node", true, false);
        }

        // Validates that the given link is a valid argument for GetParameter or
        // SetParameter calls based on the GraphLayout.InputCheckEnabled property.
        // Throws an Exception if the argument is not valid with a relevant message
        // to warn the user about the problem.
        //
        // Checks that the link is !=null
        // Checks the values of InputCheckEnabled and LinkInputCheckEnabled.
        // Throws an exception if the link is not valid.
        public static void CheckInputLink(GraphLayout layout, object link, string objDescr)
        {
            CheckInputNodeOrLink(layout, link, objDescr, "The link", "a link", false, true);
        }

        // Validates that the given link or node is a valid argument for GetParameter or
        // SetParameter calls based on the GraphLayout.InputCheckEnabled property.
        // Throws an Exception if the argument is not valid with a relevant message
        // to warn the user about the problem.
        //
        // Checks that the node is !=null
        // Checks the values of InputCheckEnabled and NodeInputCheckEnabled/LinkInputCheckEnabled.
        // Throws an exception if the node is not valid.
        public static void CheckInputNodeOrLink(GraphLayout layout, object nodeOrLink, string objDescr)
        {
            CheckInputNodeOrLink(layout, nodeOrLink, objDescr, "The object", "a node or link", true, true);
        }

        /// <summary>
        /// The order matters. An attached model is required first (GetGraphModel may attach a
        /// temporary one), then null is rejected even when input checking is off, and only then is
        /// the type check skipped if InputCheckEnabled is false.
        /// </summary>
        private static void CheckInputNodeOrLink(GraphLayout layout, object nodeOrLink, string objDescr,
                                                 string defaultDescr, string reqDescr, bool checkNode, bool checkLink)
        {
            IGraphModel model = GetGraphModel(layout);
            if (model == null)
            {
                throw new System.Exception(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }

            if (nodeOrLink == null)
            {
                throw new System.ArgumentException((objDescr ?? defaultDescr) + " cannot not be null");
            }

            if (layout.InputCheckEnabled == false)
            {
                return;
            }

            // An object is rejected only when none of the enabled checks accepts it. With both
            // flags on, anything that is a node, a link, or an inter-graph link passes.
            if ((checkNode == false || model.IsNode(nodeOrLink) == false) &&
                (checkLink == false || (model.IsLink(nodeOrLink) == false && model.IsInterGraphLink(nodeOrLink) == false)))
            {
                string descr = objDescr ?? defaultDescr;
                throw new System.ArgumentException(descr + " " + nodeOrLink + " must be " + reqDescr + " in the attached grapher " + model);
            }
        }

        public static bool SetNodeParameter(GraphLayout layout, object node, string key, int value, int defaultValue)
        {
            // Storing null when the value equals the default removes the entry, so defaults take
            // no space. GetNodeOrLinkParameter returns defaultValue when it reads null.
            return SetNodeParameter(layout, node, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetNodeParameter(GraphLayout layout, object node, string key, bool value, bool defaultValue)
        {
            return SetNodeParameter(layout, node, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetNodeParameter(GraphLayout layout, object node, string key, float value, float defaultValue)
        {
            // This uses exact float equality. A value that differs from the default only by
            // rounding is stored explicitly.
            return SetNodeParameter(layout, node, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetNodeParameter(GraphLayout layout, object node, string key, object value)
        {
            return SetNodeOrLinkParameter(layout, node, "The input node", true, false, key, value);
        }

        public static bool SetLinkParameter(GraphLayout layout, object link, string key, int value, int defaultValue)
        {
            return SetLinkParameter(layout, link, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetLinkParameter(GraphLayout layout, object link, string key, bool value, bool defaultValue)
        {
            return SetLinkParameter(layout, link, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetLinkParameter(GraphLayout layout, object link, string key, float value, float defaultValue)
        {
            return SetLinkParameter(layout, link, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetLinkParameter(GraphLayout layout, object link, string key, object value)
        {
            return SetNodeOrLinkParameter(layout, link, "The input link", false, true, key, value);
        }

        public static bool SetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, int value, int defaultValue)
        {
            return SetNodeOrLinkParameter(layout, nodeOrLink, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, bool value, bool defaultValue)
        {
            return SetNodeOrLinkParameter(layout, nodeOrLink, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, float value, float defaultValue)
        {
            return SetNodeOrLinkParameter(layout, nodeOrLink, key, value == defaultValue ? null : (object)value);
        }

        public static bool SetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, object value)
        {
            return SetNodeOrLinkParameter(layout, nodeOrLink, "The input node or link", true, true, key, value);
        }

        public static bool SetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink,
                                                                  string objectDescr, bool checkNode, bool checkLink,
                                                                  string key, object value)
        {
            // This validates according to checkNode/checkLink and returns a non-null model, or
            // throws.
            IGraphModel model = GetGraphModel(layout, nodeOrLink, objectDescr, checkNode, checkLink);

            object prev = layout.SetProperty(model, nodeOrLink, key, value);
            // The change test compares the previous stored value with the new one using Equals.
            // Setting the same value again returns false and leaves ParametersUpToDate as it is.
            bool changed = !Same(prev, value);
            if (changed == true)
            {
                // Marks the layout as needing its parameters recomputed. SetNodeOrLinkProperty
                // skips this step on purpose to stay free of side effects.
                layout.ParametersUpToDate = false;
            }
            return changed;
        }

        public static bool SetNodeProperty(GraphLayout layout, object node,
                                           string objectDescr, bool checkNode, string key, object value)
        {
            return SetNodeOrLinkProperty(layout, node, objectDescr, checkNode, false, key, value);
        }

        public static bool SetLinkProperty(GraphLayout layout, object link,
                                           string objectDescr, bool checkLink, string key, object value)
        {
            return SetNodeOrLinkProperty(layout, link, objectDescr, false, checkLink, key, value);
        }

        /// <summary>
        /// Same as SetNodeOrLinkParameter, except it never touches ParametersUpToDate. It returns
        /// whether the stored value changed.
        /// </summary>
        public static bool SetNodeOrLinkProperty(GraphLayout layout, object nodeOrLink,
                                                 string objectDescr, bool checkNode, bool checkLink,
                                                 string key, object value)
        {
            IGraphModel model = GetGraphModel(layout, nodeOrLink, objectDescr, checkNode, checkLink);

            object prev = layout.SetProperty(model, nodeOrLink, key, value);
            return !Same(prev, value);
        }

        private static IGraphModel GetGraphModel(GraphLayout layout, object nodeOrLink,
                                                 string objectDescr, bool checkNode, bool checkLink)
        {
            // If both checkNode and checkLink are false, no input validation runs at all, not even
            // the null check. Only the model-attached check below still applies.
            if (checkNode && checkLink)
            {
                CheckInputNodeOrLink(layout, nodeOrLink, objectDescr);
            }
            else if (checkNode)
            {
                CheckInputNode(layout, nodeOrLink, objectDescr);
            }
            else if (checkLink)
            {
                CheckInputLink(layout, nodeOrLink, objectDescr);
            }
            IGraphModel model = GetGraphModel(layout);
            if (model == null)
            {
                throw new System.Exception(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }
            return model;
        }

        /// <summary>
        /// Null-safe equality: two nulls are the same, and a null and a non-null are not.
        /// </summary>
        private static bool Same(object obj1, object obj2)
        {
            if (obj1 == null)
            {
                return obj2 == null;
            }
            return obj1.Equals(obj2);
        }


        public static bool GetNodeParameter(GraphLayout layout, object node, string key, bool defaultValue)
        {
            return GetNodeOrLinkParameter(layout, node, key, defaultValue);
        }

        public static int GetNodeParameter(GraphLayout layout, object node, string key, int defaultValue)
        {
            return GetNodeOrLinkParameter(layout, node, key, defaultValue);
        }

        public static float GetNodeParameter(GraphLayout layout, object node, string key, float defaultValue)
        {
            return GetNodeOrLinkParameter(layout, node, key, defaultValue);
        }

        public static object GetNodeParameter(GraphLayout layout, object nodeOrLink, string key)
        {
            return GetNodeOrLinkProperty(layout, nodeOrLink, key);
        }

        public static bool GetLinkParameter(GraphLayout layout, object link, string key, bool defaultValue)
        {
            return GetNodeOrLinkParameter(layout, link, key, defaultValue);
        }

        public static int GetLinkParameter(GraphLayout layout, object link, string key, int defaultValue)
        {
            return GetNodeOrLinkParameter(layout, link, key, defaultValue);
        }

        public static float GetLinkParameter(GraphLayout layout, object link, string key, float defaultValue)
        {
            return GetNodeOrLinkParameter(layout, link, key, defaultValue);
        }

        public static object GetLinkParameter(GraphLayout layout, object link, string key)
        {
            return GetNodeOrLinkProperty(layout, link, key);
        }

        public static bool GetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, bool defaultValue)
        {
            object value = GetNodeOrLinkProperty(layout, nodeOrLink, key);
            // A bool is stored only as "not the default", so its presence means the opposite of
            // defaultValue. For example, with defaultValue true, a stored entry reads as false.
            // Whatever the stored object is, its contents are never read.
            return defaultValue == false ? value != null : value == null;
        }

        public static int GetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, int defaultValue)
        {
            object value = GetNodeOrLinkProperty(layout, nodeOrLink, key);
            // The unboxing cast throws InvalidCastException if the key holds something other than
            // a boxed int, for example a float stored under the same key.
            return value == null ? defaultValue : (int)value;
        }

        public static float GetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key, float defaultValue)
        {
            object value = GetNodeOrLinkProperty(layout, nodeOrLink, key);
            return value == null ? defaultValue : (float)value;
        }

        public static object GetNodeOrLinkParameter(GraphLayout layout, object nodeOrLink, string key)
        {
            return GetNodeOrLinkProperty(layout, nodeOrLink, key);
        }

        public static object GetNodeProperty(GraphLayout layout, object node, string key)
        {
            return GetNodeOrLinkProperty(layout, node, key);
        }

        public static object GetLinkProperty(GraphLayout layout, object link, string key)
        {
            return GetNodeOrLinkProperty(layout, link, key);
        }

        /// <summary>
        /// Unlike the setters, this does no validation of nodeOrLink. Null or foreign objects go
        /// straight to layout.GetProperty.
        /// </summary>
        public static object GetNodeOrLinkProperty(GraphLayout layout, Object nodeOrLink, string key)
        {
            IGraphModel model = GetGraphModel(layout);
            if (model == null)
            {
                throw new System.Exception(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }
            return layout.GetProperty(model, nodeOrLink, key);
        }

        /// <summary>
        /// The suffixes keep node and link variants of the same property name apart. For example,
        /// "Foo" becomes "FooN" or "FooL".
        /// </summary>
        public static string GetNodePropertyName(string propertyName)
        {
            return propertyName + "N";
        }

        public static string GetLinkPropertyName(string propertyName)
        {
            return propertyName + "L";
        }

        // Internal utility methods -----------------------------------------------

        // Returns the IGraphModel associated with this layout in Input mechanism.
        // If not associated or not of the right type, associates a wrapper
        // around the graph model which is simpler and on which every node and link
        // is by default candidate for layout (this is not supported by the graph model
        // used to associate in graph layout, after all).
        // This method is used when a default layout is used before the InputMechanism
        // is intialized.
        internal static IGraphModel GetGraphModel(GraphLayout layout)
        {
            IGraphModel model = layout.GetGraphModel();
            if (model != null)
                return model;
            // Attaching a temporary model means the layout has a model from then on, so later
            // calls reuse it rather than creating another.
            model = new TempGraphicContainerAdapter();
            layout.Attach(model);
            return model;
        }
    }

    /// <summary>
    ///   Temporarily graph model attached to the graph layout when none is around.
    /// </summary>
    internal class TempGraphicContainerAdapter : GraphicContainerAdapter
    {
        internal TempGraphicContainerAdapter() : base(new ILOG.Diagrammer.Graphic.Group()) { }
        /// <summary>
        /// Because every object is reported as node, link and inter-graph link, any non-null object
        /// passes CheckInputNodeOrLink while this adapter is attached.
        /// </summary>
        public override bool IsNode(object obj) { return true; }
        public override bool IsLink(object obj) { return true; }
        public override bool IsInterGraphLink(object obj) { return true; }
    }
}
