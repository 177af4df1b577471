namespace ILOG.Diagrammer.Filters
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.Serialization;
  using System.Security.Permissions;

  /// <summary>
  /// Represents the brightest point of a light in the shadows.
  /// </summary>
  /// <remarks>
  /// <para>The <see cref="LightSource"/> class serves as
  /// base class for <see cref="ParallelLightSource"/> and
  /// <see cref="SpotLightSource"/>.</para>
  /// </remarks>
  [Editor("ILOG.Diagrammer.Design.LightSourceEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
  [Serializable()]
  public abstract class LightSource : ICloneable, ISerializable {

    ///<summary>
    /// Creates a <see cref="LightSource"/>.
    ///</summary>
    protected LightSource()
      : this(Color.White) {
    }

    ///<summary>
    /// Creates a <see cref="LightSource"/>.
    ///</summary>
    ///<param name="lightColor">The color of the light.</param>
    protected LightSource(Color lightColor) {
      _lightColor = lightColor;
    }

    internal LightSource(SerializationInfo info,
                         StreamingContext context) {
      _lightColor = (Color)info.GetValue("color", typeof(Color));
      _constant = info.GetBoolean("constant");
    }


    [SecurityPermission(SecurityAction.Demand,
      SerializationFormatter=true)]
    internal virtual void GetObjectData(SerializationInfo info,
                                        StreamingContext context) {
      // The "color" and "constant" keys must match the names read back in the serialization
      // constructor.
      info.AddValue("color", _lightColor);
      info.AddValue("constant", _constant);
    }

    [SecurityPermission(SecurityAction.Demand,
      SerializationFormatter=true)]
    void ISerializable.GetObjectData(SerializationInfo info,
                                     StreamingContext context) {
      // Forwards to the internal virtual method so that subclasses that override it can add their
      // own fields to the saved data.
      GetObjectData(info, context);
    }

    // Color of the diffuse light
    Color _lightColor;

    /// <summary>
    /// Gets or sets the color of the light.
    /// </summary>
    [DefaultValue(typeof(Color), "White")]
    public Color LightColor {
      get {
        return _lightColor;
      }
      set {
        // Changed is raised only when the colour actually differs, so setting the same value
        // produces no notification.
        if (_lightColor != value) {
          _lightColor = value;
          OnChanged();
        }
      }
    }

    // Set by the subclass
    internal bool _constant;

    internal bool IsConstant {
      get {
        return _constant;
      }
    }

    internal abstract void GetLightVector(double x, double y, double z,
                                          ref double[] result);

    internal event EventHandler Changed;
    internal event EventHandler Changing;

    internal void OnChanged() {
      // With no subscribers, nothing is raised.
      if (Changed != null)
         Changed(this, EventArgs.Empty);
    }

    internal void OnChanging() {
      if (Changing != null)
         Changing(this, EventArgs.Empty);
    }

    internal static double DegreesToRadians(double v) {
      // For example, 180 degrees gives PI and 90 degrees gives PI / 2.
      return v * System.Math.PI / 180.0;
    }

    #region ICloneable Members

    /// <summary>
    /// Returns a copy of this light source.
    /// </summary>
    /// <returns>A copy of <b>this</b>.</returns>
    public virtual object Clone() {
      LightSource copy = (LightSource)MemberwiseClone();
      // The copy drops the Changed handlers so that editing the copy never notifies listeners
      // attached to this light source.
      copy.Changed = null;
      return copy;
    }

    #endregion
  }

}
