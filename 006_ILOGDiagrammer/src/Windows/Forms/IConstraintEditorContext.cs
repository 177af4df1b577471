/*
 * Declares what a constraint editor needs from its host: listing, adding and removing graph layout
 * constraints, and an array of constraint types.
 */
using ILOG.Diagrammer.GraphLayout;

using System;
using System.Collections;

namespace ILOG.Diagrammer.Windows.Forms {
  internal interface IConstraintEditorContext {
    ICollection GetConstraints();
    Type[] GetConstraintTypes();
    void AddConstraint(IGraphLayoutConstraint constraint);
    void RemoveConstraint(IGraphLayoutConstraint constraint);
  }
}
