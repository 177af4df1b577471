/*
 * Marks a class with one or more anchor type names. Passing a Type stores its assembly-qualified
 * name. Each mark has a Valid flag, which is true unless a two-argument constructor sets it.
 */
using System;

namespace ILOG.Diagrammer
{
  [AttributeUsage(AttributeTargets.Class, AllowMultiple=true, Inherited=true)]
  public sealed class AnchorAttribute : Attribute
  {
    private string _typeName;
    private bool _valid;

    public AnchorAttribute(string typeName)
    {
      _typeName = typeName;
      _valid = true;
    }

    /// <summary>
    /// A null type throws NullReferenceException here, before the chained constructor runs.
    /// </summary>
    public AnchorAttribute(Type type) : this(type.AssemblyQualifiedName)
    {
    }

    public AnchorAttribute(string typeName, bool valid) : this(typeName)
    {
      _valid = valid;
    }

    public AnchorAttribute(Type type, bool valid) : this(type)
    {
      _valid = valid;
    }

    public string AnchorType
    {
      get { return _typeName; }
    }

    public bool Valid
    {
      get { return _valid; }
    }

    public override bool Equals(object obj)
    {
      if (obj == this)
        return true;
      AnchorAttribute a = obj as AnchorAttribute;
      // Two marks are equal only when both the exact type-name string and the Valid flag match.
      return (a != null && a._typeName == _typeName && a._valid == _valid);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
