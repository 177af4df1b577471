/*
 * Customizes the designer's collection editor for the segments of a path: the editor form gets a
 * fixed title, new entries default to start segments, and six segment kinds can be added.
 */
using System;
using System.ComponentModel.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer
{
    internal class PathSegmentCollectionEditor : CollectionEditor
    {
        public PathSegmentCollectionEditor()
            : base(typeof(Collection<PathSegment>))
        { }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm cf = base.CreateCollectionForm();
            cf.Text = "PathSegment Collection Editor";

            return cf;
        }

        protected override Type CreateCollectionItemType()
        {
            // Sets the type created when a new item is added without picking one of the kinds
            // listed below.
            return typeof(StartSegment);
        }

        protected override Type[] CreateNewItemTypes()
        {
            return new Type[]{
                typeof(StartSegment), 
                typeof(LineSegment), 
                typeof(CloseSegment), 
                typeof(BezierSegment), 
                typeof(QuadraticBezierSegment), 
                typeof(ArcSegment)
           };
        }
    }
}
