/*
 * Produces designer code for an object with an Image property. The ordinary statements come from
 * the serializer registered for the object's base type. If the image maps to a member returned by
 * TextureFill.GetTextureField, the generated Image assignment is swapped for one that names that
 * member on the TextureFill type. Deserialization adds nothing to the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Drawing;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// The serializer used to serialize the Image property of TextureFill objects.
    /// It is needed because TextureFill.Image is transient (inherits Brush.Image), but we want it to be serialized.
    /// </summary>
    sealed class TextureImageSerializer : CodeDomSerializer
    {
        public override object Serialize(
            IDesignerSerializationManager manager, object value)
        {
            // The lookup uses the base type of the value's runtime type, so the starting
            // statements come from that type's serializer rather than from this class.
            CodeDomSerializer baseclassSerializer =
                (CodeDomSerializer)manager.GetSerializer(
                value.GetType().BaseType, typeof(CodeDomSerializer));

            // First, call the base class Serialize method.
            object codeObject = baseclassSerializer.Serialize(manager, value);

            // Only a statement collection is changed. Any other result is returned exactly as the
            // base serializer produced it.
            if (codeObject is CodeStatementCollection) {
                // Now, augment the CodeDom with additional statements.
                CodeStatementCollection statements =
                    (CodeStatementCollection)codeObject;

                PropertyDescriptor imageProp = TypeDescriptor.GetProperties(value)["Image"];
                if (imageProp != null) {
                    // A null result means the image has no matching TextureFill member, and the
                    // base output is kept unchanged.
                    MemberInfo textureField = TextureFill.GetTextureField(imageProp.GetValue(value) as Image);
                    if (textureField != null) {
                        // remove the assignment of the Image property
                        foreach (CodeStatement stat in statements) {
                            CodeAssignStatement asg = stat as CodeAssignStatement;
                            if (asg != null && asg.Left != null) {
                                CodePropertyReferenceExpression propref =
                                    asg.Left as CodePropertyReferenceExpression;
                                // A match needs the Image property name and the same target
                                // expression the manager holds for this value. Only the first
                                // match is removed, and the break ends the loop right after the
                                // collection changes.
                                if (propref != null &&
                                    imageProp.Name.Equals(propref.PropertyName) &&
                                    propref.TargetObject == GetExpression(manager, value)) {
                                        statements.Remove(stat);
                                        break;
                                }
                            }
                        }
                        // add the same assignment but with the right expression
                        CodeExpression exp = SerializeToExpression(manager, value);
                        if (exp != null) {
                            CodeExpression left =
                                new CodePropertyReferenceExpression(exp, imageProp.Name);
                            // For example, a member named Bricks yields value.Image = <TextureFill
                            // full type name>.Bricks.
                            CodeExpression right = new CodeFieldReferenceExpression(
                                new CodeTypeReferenceExpression(typeof(TextureFill).FullName),
                                textureField.Name);
                            CodeAssignStatement assignImage = new CodeAssignStatement(left, right);
                            statements.Add(assignImage);
                        }
                    }
                }
            }

            return codeObject;
        }

        public override object Deserialize(
            IDesignerSerializationManager manager, object codeObject)
        {
            // The base class does all of the deserialization.
            object result = base.Deserialize(manager, codeObject);
            return result;
        }
        
    }
}
