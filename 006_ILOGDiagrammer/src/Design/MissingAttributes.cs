using System;

namespace ILOG.Diagrammer
{
    /// <summary>Names the selection graphic class used for the graphic class it is put on.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class SelectionGraphicAttribute : Attribute
    {
        private readonly string _typeName;

        public SelectionGraphicAttribute(Type type)
            : this(type.AssemblyQualifiedName)
        {
        }

        public SelectionGraphicAttribute(string typeName)
        {
            _typeName = typeName;
        }

        /// <summary>The assembly-qualified name of the selection graphic type.</summary>
        public string SelectionGraphicType
        {
            get { return _typeName; }
        }
    }

    /// <summary>Marks the filter inputs that come from the graphic itself rather than from another effect.</summary>
    public interface IStandardInput
    {
    }
}

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>Tells an interactor that it moved from one view to another.</summary>
    public class ViewChangedEventArgs : EventArgs
    {
        private readonly DiagramView _oldView;
        private readonly DiagramView _newView;

        public ViewChangedEventArgs(DiagramView oldView, DiagramView newView)
        {
            _oldView = oldView;
            _newView = newView;
        }

        public DiagramView OldView { get { return _oldView; } }
        public DiagramView NewView { get { return _newView; } }
    }

    /// <summary>Carries the object an interactor has just created.</summary>
    public class GraphicObjectCreatedEventArgs : EventArgs
    {
        private readonly GraphicObject _obj;

        public GraphicObjectCreatedEventArgs(GraphicObject obj)
        {
            _obj = obj;
        }

        public GraphicObject GraphicObject { get { return _obj; } }
    }
}
