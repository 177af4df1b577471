using System;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer.Serialization {
  
  /// <summary>
  /// Defines a custom serializer for 
  /// the property on which this attribute is declared.
  /// </summary>
  /// <remarks>
  /// <para>
  /// You can declare a custom serializer
  /// for any property value by using this attribute.
  /// </para>
  /// </remarks>
  public sealed class PropertyDesignerSerializerAttribute : Attribute {

    private Type _serializerType;
    private Type _baserSerializerType;

    /// <summary>
    /// Both types are stored as given with no checks, and either may be null.
    /// </summary>
    public PropertyDesignerSerializerAttribute(Type serializerType, Type baseSerializerType) {
      _serializerType = serializerType;
      _baserSerializerType = baseSerializerType;
    }

    public Type SerializerType {
      get {
        return _serializerType;
      }
    }

    public Type BaseSerializerType {
      get {
        return _baserSerializerType;
      }
    }
  }
}
