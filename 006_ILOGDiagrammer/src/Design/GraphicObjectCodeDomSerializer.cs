using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.CodeDom;

using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Design
{
    internal class GraphicObjectCodeDomSerializer : CodeDomSerializer 
    {
        /// <summary>
        /// Statements are kept in the order the base serializer produced; only the ones that must
        /// wait for the layout are tagged.
        /// </summary>
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            // This is a little tricky.  Serialize doesn't know who we are.  We
            // want to let the base code serializer serialize us, but if we are
            // being added to a GraphLayout we need it to happen after the layout
            // set itself up.  This is because we need the "manager" to be set for us
            // in that layoutset.  If we are just serializing as, say, part of a control
            // than this constraint doesn't matter.

            // get the normal serializer
            CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(System.ComponentModel.IComponent), typeof(CodeDomSerializer));
            // let it do its thing
            Object retval = baseSerializer.Serialize(manager, value);
            // if this is a graphic object...
            GraphicObject go = value as GraphicObject;
            if (go != null)
            {
                // What got serialized?
                if (retval is CodeStatementCollection)
                {
                    CodeStatementCollection statements = (CodeStatementCollection)retval;
                    foreach (CodeStatement statement in statements)
                    {
                        if (statement is CodeExpressionStatement)
                        {
                            CodeExpression expression = ((CodeExpressionStatement)statement).Expression;
                            if (expression is CodeMethodInvokeExpression)
                            {
                                CodeMethodInvokeExpression method = (CodeMethodInvokeExpression)expression;
                                // Matches two-argument Set* calls made on a variable that resolves
                                // to a GraphLayout; these need the layout already configured.
                                if (method.Method.MethodName.StartsWith("Set") &&
                                    method.Parameters.Count == 2 &&
                                    method.Method.TargetObject is CodeVariableReferenceExpression)
                                {
                                    CodeVariableReferenceExpression reference = (CodeVariableReferenceExpression)method.Method.TargetObject;
                                    if (manager.GetInstance(reference.VariableName) is GraphLayout.GraphLayout)
                                    {
                                        // "end" asks the designer to emit this statement after the
                                        // others, so the layout is set up before the object is
                                        // attached.
                                        statement.UserData["statement-ordering"] = "end";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retval;
        }
    }
}
