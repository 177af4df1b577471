using System.ComponentModel;
using System.ComponentModel.Design;

namespace ILOG.Diagrammer.Design
{
    /// <summary>
    /// The smart-tag list a <see cref="GraphicObjectDesigner"/> adds for its graphic object. The
    /// designer's callers name no entries of their own, so the list carries the component's
    /// default entries only.
    /// </summary>
    internal class GraphicObjectActionList : DesignerActionList
    {
        private readonly GraphicObjectDesigner _designer;

        internal GraphicObjectActionList(GraphicObjectDesigner designer, IComponent component)
            : base(component)
        {
            _designer = designer;
        }

        internal GraphicObjectDesigner Designer
        {
            get { return _designer; }
        }
    }
}
