/*
 * Generates designer code for a style by running its base type's CodeDom serializer. For a style
 * that is not Mutable, it then appends a call to Freeze on the style's expression, placed after
 * the other statements so the rebuilt style is frozen last.
 */
using System.CodeDom;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer
{
    internal class StyleBaseCodeDomSerializer : CodeDomSerializer
    {
        public override object Serialize(
        IDesignerSerializationManager manager,
        object value)
        {
            // Fetching the serializer for the base type produces the default statements without
            // this serializer being chosen again.
            CodeDomSerializer serializer =
                (CodeDomSerializer)manager.GetSerializer(
                typeof(StyleBase).BaseType,
                typeof(CodeDomSerializer));
            object codeObject =
                serializer.Serialize(manager, value);
            StyleBase obj = value as StyleBase;
            // Nothing is appended unless the result is a statement collection and an expression
            // for the value exists.
            if (obj != null &&
                !obj.Mutable &&
                codeObject is CodeStatementCollection)
            {
                CodeStatementCollection statements =
                    (CodeStatementCollection)codeObject;
                CodeExpression exp =
                    this.GetExpression(manager, value);
                if (exp != null)
                {
                    CodeMethodInvokeExpression inv =
                        new CodeMethodInvokeExpression(
                        exp,
                        "Freeze"
                        );
                    CodeExpressionStatement stmt =
                        new CodeExpressionStatement(inv);
                    statements.Add(stmt);
                }
            }
            return codeObject;
        }
    }
}
