using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Filters {
  /// <summary>
  /// This class defines the kernel matrix used by <see cref="ConvolutionFilter"/> filters. 
  /// </summary>
  /// <remarks>
  /// The kernel defines the coefficients to apply for convolving each pixel
  /// with its neighbors.
  /// <para>
  /// Each kernel is constructed with a 2D array containing the kernel weights.
  /// The width and the height of the kernel determines the range of neighbors
  /// that contribute to the calculation for one pixel. The X origin and the Y
  /// origin determine what's the current pixel in the kernel. By example, if
  /// width is equal to 3, height equal to 4, the origin's X is equal to 1, and
  /// the origin's Y is equal to 2, the visible part of the kernel is an array where
  /// we can find the current pixel at index 2, 3:
  /// <code>kernelWeights = { { x, a, y },
  ///                        { b, c, d },
  ///                        { e, f, g },
  ///                        { m, h, t } };</code>
  /// As we see, the origin is counted starting from 0.
  /// </para>
  /// </remarks>
  [TypeConverter(typeof(BitmapDataKernelTypeConverter))]
  [System.ComponentModel.Design.Serialization.DesignerSerializer(typeof(ILOG.Diagrammer.Filters.KernelSerializer), 
  typeof(ILOG.Diagrammer.Serialization.ObjectXmlSerializerBase))]
  [Serializable, Editor("ILOG.Diagrammer.Design.KernelEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]  
  public sealed class Kernel : ISerializable 
  {
    #region Fields
    private float[] _values;
    private int _width;
    private int _height;
    private int _xOrigin;
    private int _yOrigin;
    #endregion

    #region Constructors	
    /// <summary>
    /// Creates a kernel matrix description.
    /// </summary>
    /// <param name="width">The width of the kernel.</param>
    /// <param name="height">The height of the kernel.</param>
    /// <param name="values">The array of values that represent the kernel in row-major.</param>
    /// <remarks>
    /// The <paramref name="values"/> array is a one-dimensional array
    /// inteprated as a two-dimensional row-major matrix.
    /// <para>
    /// To convolve a pixel in the image with its neighbors, the filters defined
    /// here compute a sum of the products of each entry in the matrix with the
    /// corresponding pixel in the image. The array entry that corresponds to the
    /// pixel being computed is determined by the kernel's X origin and Y origin.
    /// This array entry is chosen to be in the middle of the kernel when the
    /// width and height are odd, so X origin is equal to width / 2 and Y origin is
    /// equal to height / 2.
    /// </para>
    /// </remarks>
    public Kernel(int width, int height, float[] values)
    {
      SetValues(width, height, values);
    }
      
    /// <summary>
    /// Runtime deserialization constructor. The origins are read back as stored rather than
    /// recomputed, and the values are not checked against width times height.
    /// </summary>
    internal Kernel(SerializationInfo info, StreamingContext context)
    {
        _width = info.GetInt32("width");
        _height = info.GetInt32("height");
        _xOrigin = info.GetInt32("xOrigin");
        _yOrigin = info.GetInt32("yOrigin");
        _values = (float[])info.GetValue("values", typeof(float[]));
    }
    #endregion

    #region Methods
    private void SetValues(int width, int height, float[] values)
    {
      _width = width;
      _height = height;
      // For odd sizes the origin is the center (a width of 3 gives 1); for even sizes it lies left
      // of or above the center (a width of 4 gives 1).
      _xOrigin = ((_width - 1) >> 1);
      _yOrigin = ((_height - 1) >> 1);
      // Only width times height entries are copied, so a longer array is cut short and a shorter
      // one throws IndexOutOfRangeException.
      int numWeghtValues = _width * _height;
      _values = new float[numWeghtValues];
      for (int i = 0; i < numWeghtValues; i++)
        _values[i] = values[i];
    }

    /// <summary>
    /// Determines if an object is equal to this kernel.
    /// </summary>
    /// <param name="obj">The object to compare to.</param>
    /// <returns>True if the object is equal to this kernel, false otherwise.</returns>
    /// <remarks>
    /// The object will be equal to this kernel if it has the same weights.
    /// </remarks>
    public override bool Equals(object obj)
    {
      if (obj is Kernel)
      {
        Kernel theOther = obj as Kernel;
        // The size and the weights are compared, but the origins are not.
        if (theOther.Width == Width && theOther.Height == Height
          && (theOther._values.Length == _values.Length))
        {
          for (int i = 0; i < _values.Length; i++)
            if (theOther._values[i] != _values[i])
              return false;
          return true;
        }
      }
      return false;
    }


    /// <summary>
    /// Calculate a hashcode for this object.
    /// </summary>
    /// <returns>
    /// The hashcode of this object.
    /// </returns>
    public override int GetHashCode() 
    {
       // The hash uses only the dimensions, so it stays consistent with Equals: equal kernels
       // always have equal sizes.
       return _width ^ (_height << 16);
    }

    /// <summary>
    /// Gets the width of the kernel.
    /// </summary>
    public int Width
    {
      get { return _width; }
    }

    /// <summary>
    /// Gets the height of the kernel.
    /// </summary>
    public int Height
    {
      get { return _height; }
    }

    /// <summary>
    /// Returns the internal array without copying it, so a caller that changes it changes this
    /// kernel.
    /// </summary>
    internal float[] GetKernelValues()
    {
      return _values;
    }

    /// <summary>
    /// Gets the copy of the array of values that represent the kernel in row-major.
    /// </summary>
    /// <remarks>
    /// The method creates a new array of values.
    /// </remarks>
    public float[] Values
    {
      get 
      {
        // A new copy is made on every call, so indexing Values in a loop copies the array each
        // time.
        return (float[])_values.Clone();
      }
    }

    /// <summary>
    /// Returns a <see cref="string"/> representation of the <see cref="Kernel"/>. 
    /// </summary>
    public override string ToString()
    {
      return "(Kernel " + Width + "x" + Height + ")";
    }
    #endregion

    /// <summary>
    /// The field names written here must match those read by the deserialization constructor.
    /// </summary>
    [SecurityPermissionAttribute(SecurityAction.Demand,
		 SerializationFormatter=true)] 
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("width", _width);
        info.AddValue("height", _height);
        info.AddValue("values", _values);
        info.AddValue("xOrigin", _xOrigin);
        info.AddValue("yOrigin", _yOrigin);
    }
  }
}
