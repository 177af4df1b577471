/*
 * Marks a property or method as expert; false counts as the default attribute, and Yes is a shared
 * instance with true.
 */
using System;

namespace ILOG.Diagrammer.Design
{
  [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Method)]
  sealed class ExpertPropertyAttribute : Attribute
  {
    public static readonly ExpertPropertyAttribute Yes = new ExpertPropertyAttribute(true);

    private bool _expert;

    public ExpertPropertyAttribute(bool expert)
    {
      _expert = expert;
    }

    public bool Expert
    {
      get { return _expert; }
    }

    public override bool IsDefaultAttribute()
    {
      return !_expert;
    }
  }

}
