/*
 * Lets a property grid rebuild a PathData from its edited Transform and Segments values;
 * create-instance support is reported as always on.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Design
{
    internal class PathDataConverter : ExpandableObjectConverter
    {
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            PathData pd = new PathData();
            // Both entries are required: Segments is read for its Count, so a missing Segments
            // entry throws before anything is added.
            pd.Transform = (Transform) propertyValues["Transform"];
            PathSegmentCollection collection =
                            (PathSegmentCollection) propertyValues["Segments"];
            PathSegment[] segments = new PathSegment[collection.Count];
            // The new PathData gets the result of each segment's Clone instead of the segment
            // objects from the supplied collection; a Clone result that is not a PathSegment
            // becomes null in the array.
            for (int i = 0; i < collection.Count; i++)
                segments[i] = collection[i].Clone() as PathSegment;

            pd.Segments.AddRange(segments);
            return pd;             
        }

        public override bool GetCreateInstanceSupported (ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
