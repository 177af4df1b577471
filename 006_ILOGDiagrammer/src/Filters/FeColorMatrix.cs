using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

using ILOG.Diagrammer.Design;
#if COMPACT_FRAMEWORK
using UnsafeNativeMethods = ILOG.Diagrammer.Windows.Forms.UnsafeNativeMethods;
#else
using ILOG.Diagrammer.Windows.Forms;
#endif

namespace ILOG.Diagrammer.Filters
{

    /// <summary>
    /// FeColorMatrix applies a matrix transformation on the specified image. The color of each
    /// pixel in the image is multiplied by the transformation matrix to get the color in the
    /// resulting image.
    /// </summary>
    [Serializable]
    public sealed class FeColorMatrix : FilterEffect
    {
        private FeColorMatrixType _type = FeColorMatrixType.Matrix;
        private float[] _matrix = new float[20];
        private float _saturation = 1.0f;
        private float _hueRotate = 0.0f;


        /// <summary>
        /// Creates a new instance of FeColorMatrix.
        /// By default it applies the identity transformation on an image.
        /// </summary>
        public FeColorMatrix() : base()
        {
            _type = FeColorMatrixType.Matrix;

            // Initialize to the identity matrix
            _matrix[0] = 1;
            _matrix[6] = 1;
            _matrix[12] = 1;
            _matrix[18] = 1;
        }


        /// <summary>
        /// Creates a new instance of FeColorMatrix.
        /// </summary>
        /// <param name="type">The color matrix type</param>
        public FeColorMatrix(FeColorMatrixType type) : this()
        {
            Type = type;
        }


        /// <summary>
        /// Creates a new instance of FeColorMatrix.
        /// </summary>
        /// <param name="matrix">The color transform matrix</param>
        /// <exception cref="System.ArgumentException">The matrix should have 20 entries.</exception>
        public FeColorMatrix(float[] matrix)
        {
            if ((matrix == null) || (matrix.Length != 20))
            {
                throw new ArgumentException("Matrix length must be 20");
            }
            matrix.CopyTo(_matrix, 0);
            _type = FeColorMatrixType.Matrix;
        }


        // Deserialization constructor
        internal FeColorMatrix(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _type = (FeColorMatrixType)info.GetValue("type", typeof(FeColorMatrixType));
            _matrix = (float[])info.GetValue("matrix", typeof(float[]));
            _saturation = info.GetSingle("saturation");
            _hueRotate = info.GetSingle("hueRotate");
        }


        #region Public properties

        /// <summary>
        /// Gets or sets the saturation effect to apply. The default is 1.
        /// This value must be between 0 and 1.
        /// </summary>
        /// <exception cref="System.ArgumentException">The value is not in range [0,1].</exception>
        [LocalizedCategory("Appearance")]
        [DefaultValue(1.0f)]
        [LocalizedDescription("FeColorMatrix_SaturationDescription")]
        public float Saturation
        {
            get
            {
                return _saturation;
            }
            set
            {
                if ((value < 0) || (value > 1))
                {
                    throw new ArgumentException("value must be in [0,1] range");
                }

                if (_saturation != value)
                {
                    if (Type == FeColorMatrixType.Saturate)
                    {
                        OnChanging(StyleChangeType.Appearance);
                    }

                    _saturation = value;

                    if (Type == FeColorMatrixType.Saturate)
                    {
                        SetSaturationMatrix();
                        OnChanged(StyleChangeType.Appearance);
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the rotation to apply. The default is 0.
        /// </summary>
        [LocalizedCategory("Appearance")]
        [DefaultValue(0.0f)]
        [LocalizedDescription("FeColorMatrix_RotationDescription")]
        public float Rotation
        {
            get
            {
                return _hueRotate;
            }
            set
            {
                if (_hueRotate != value)
                {
                    if (Type == FeColorMatrixType.HueRotate)
                    {
                        OnChanging(StyleChangeType.Appearance);
                    }

                    _hueRotate = value;

                    if (Type == FeColorMatrixType.HueRotate)
                    {
                        SetHueRotateMatrix();
                        OnChanged(StyleChangeType.Appearance);
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the color matrix transformation type
        /// </summary>
        [LocalizedCategory("Appearance")]
        [DefaultValue(FeColorMatrixType.Matrix)]
        [LocalizedDescription("FeColorMatrix_TypeDescription")]
        public FeColorMatrixType Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (value != _type)
                {
                    OnChanging(StyleChangeType.Appearance);

                    _type = value;
                    switch (value)
                    {
                        case FeColorMatrixType.HueRotate:
                            SetHueRotateMatrix();
                            break;

                        case FeColorMatrixType.Saturate:
                            SetSaturationMatrix();
                            break;

                        case FeColorMatrixType.LuminanceToAlpha:
                            SetLuminanceToAlphaMatrix();
                            break;

                        case FeColorMatrixType.Matrix:
                        // do nothing
                        default:
                            break;
                    }

                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }


        /// <summary>
        /// Gets or sets the color matrix transform
        /// </summary>
        /// <exception cref="System.ArgumentException">The matrix should have 20 entries.</exception>
        [RefreshProperties(RefreshProperties.All)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("FeColorMatrix_MatrixDescription")]
        public float[] Matrix
        {
            get
            {
                return (float[])_matrix.Clone();
            }
            set
            {
                if ((value == null) || (value.Length != 20))
                {
                    throw new ArgumentException("Matrix length must be 20");
                }

                bool changed = false;
                for (int i = 0; i < 20; i++)
                {
                    if (value[i] != _matrix[i])
                    {
                        changed = true;
                        break;
                    }
                }

                if (changed)
                {
                    OnChanging(StyleChangeType.Appearance);
                    value.CopyTo(_matrix, 0);
                    _type = FeColorMatrixType.Matrix;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }


        #endregion


        #region Matrix presets

        private void SetHueRotateMatrix()
        {
            float angle = this.Rotation;
            double sin = Math.Sin((angle * 3.1415926535897931) / 180.0);
            double cos = Math.Cos((angle * 3.1415926535897931) / 180.0);
            for (int i = 0; i < 20; i++)
            {
                _matrix[i] = 0f;
            }
            _matrix[0] = (float) (0.213 + (cos * 0.787) - (sin * 0.213));
            _matrix[1] = (float) (0.715 - (cos * 0.715) - (sin * 0.715));
            _matrix[2] = (float) (0.072 - (cos * 0.072) + (sin * 0.928));
            _matrix[5] = (float) (0.213 - (cos * 0.213) + (sin * 0.143));
            _matrix[6] = (float) (0.715 + (cos * 0.285) + (sin * 0.14));
            _matrix[7] = (float) (0.072 - (cos * 0.072) - (sin * 0.283));
            _matrix[10] = (float) (0.213 - (cos * 0.213) - (sin * 0.787));
            _matrix[11] = (float) (0.715 - (cos * 0.715) + (sin * 0.715));
            _matrix[12] = (float) (0.072 + (cos * 0.928) + (sin * 0.072));
            _matrix[18] = 1f;
        }


        private void SetSaturationMatrix()
        {
            float s = this.Saturation;
            for (int i = 0; i < 20; i++)
            {
                _matrix[i] = 0f;
            }
            _matrix[0] = 0.213f + (s * 0.787f);
            _matrix[1] = 0.715f - (s * 0.715f);
            _matrix[2] = 0.072f - (s * 0.072f);
            _matrix[5] = 0.213f - (s * 0.213f);
            _matrix[6] = 0.715f + (s * 0.285f);
            _matrix[7] = 0.072f - (s * 0.072f);
            _matrix[10] = 0.213f - (s * 0.213f);
            _matrix[11] = 0.715f - (s * 0.715f);
            _matrix[12] = 0.072f + (s * 0.928f);
            _matrix[18] = 1;
        }


        private void SetLuminanceToAlphaMatrix()
        {
            for (int i = 0; i < 20; i++)
            {
                _matrix[i] = 0f;
            }
            _matrix[15] = 0.2125f;
            _matrix[16] = 0.7154f;
            _matrix[17] = 0.0721f;
        }
        #endregion

        #region Serialization

        private bool IsIdentity()
        {
            for (int i = 0; i < 20; i++)
            {
                switch (i)
                {
                    case 0:
                    case 6:
                    case 12:
                    case 18:
                        if (_matrix[i] != 1)
                        {
                            return false;
                        }
                        break;
                    default:
                        if (_matrix[i] != 0)
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        private bool ShouldSerializeMatrix()
        {
            return (Type == FeColorMatrixType.Matrix) && !IsIdentity();
        }


        private void ResetMatrix()
        {
            if (Type == FeColorMatrixType.Matrix)
            {
                float[] data = new float[20];
                data[0] = 1;
                data[6] = 1;
                data[12] = 1;
                data[18] = 1;
                this.Matrix = data;
            }
        }


        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("type", _type);
            info.AddValue("matrix", _matrix);
            info.AddValue("saturation", _saturation);
            info.AddValue("hueRotate", _hueRotate);
        }
        #endregion

        #region Filter effect

#if !COMPACT_FRAMEWORK
        /// <summary>
        /// Hides the Inputs property in the Visual Studio designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ILOG.Diagrammer.Util.Collection<FilterEffect> Inputs
        {
            get
            {
                return base.Inputs;
            }
        }
#endif


        /// <summary>
        /// Gets or sets the input image of the filter operation.
        /// </summary>
        /// <remarks>
        /// This property is the same as <see cref="FilterEffect.Inputs_Item(int)">Inputs_Item</see>(0).
        /// </remarks>
        /// <exception cref="System.NotSupportedException">
        /// Thrown if you try setting this property when the type of the FeColorMatrix is Saturate,
        /// HueRotate or LuminanceToAlpha.
        /// </exception>
        [LocalizedCategory("Inputs")]
        [LocalizedDescription("FeColorMatrix_InDescription")]
#if !COMPACT_FRAMEWORK
        [Editor("ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
            typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
#endif
        public override FilterEffect In
        {
            get
            {
                return base.In;
            }
            set
            {
                base.In = value;
            }
        }


        /// <summary>
        /// Method called to apply the filter operation.
        /// </summary>
        /// <param name="context">The paint context</param>
        /// <param name="sources">The source bitmaps (at least one source is required).</param>
        /// <returns>A new bitmap with the result of the filter operation.</returns>
        unsafe internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            if ((sources == null) || (sources.Length < 1))
            {
                throw new ArgumentException("should have 1 source");
            }

            Rectangle roi = GetRegionOfInterest(context);
            if ((roi.Width == 0) || (roi.Height == 0))
            {
                return null;
            }
            Rectangle srcRoi =
                In.GetRegionOfInterest(context);
            Bitmap src = CreateCompatibleBitmap(sources[0], ref srcRoi, roi);
            Bitmap dst = new Bitmap(roi.Width, roi.Height, PixelFormat.Format32bppArgb);
            if (IsIdentity())
            {
                using (Graphics graphics = Graphics.FromImage(dst))
                {
                    graphics.DrawImageUnscaled(src, 0, 0);
                }
                DisposeCompatibleBitmap(src, sources[0]);
            }
            else
            {
                BitmapData dstdata = dst.LockBits(new Rectangle(0, 0, roi.Width, roi.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                BitmapData sourcedata = src.LockBits(srcRoi,
                    ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

                float r1 = _matrix[0];
                float g1 = _matrix[1];
                float b1 = _matrix[2];
                float o1 = _matrix[3];
                float t1 = _matrix[4] * 255;

                float r2 = _matrix[5];
                float g2 = _matrix[6];
                float b2 = _matrix[7];
                float o2 = _matrix[8];
                float t2 = _matrix[9] * 255;

                float r3 = _matrix[10];
                float g3 = _matrix[11];
                float b3 = _matrix[12];
                float o3 = _matrix[13];
                float t3 = _matrix[14] * 255;

                float r4 = _matrix[15];
                float g4 = _matrix[16];
                float b4 = _matrix[17];
                float o4 = _matrix[18];
                float t4 = _matrix[19] * 255;

                int v1, v2, v3, v4;
                int height = dst.Height;
                int width = dst.Width;

                byte* pDestColor = (byte*)dstdata.Scan0;
                byte* pSourceColor = (byte*)sourcedata.Scan0;

                int deltaD = dstdata.Stride - dstdata.Width * 4;
                int deltaS = sourcedata.Stride - sourcedata.Width * 4;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        byte b = *pSourceColor++;
                        byte g = *pSourceColor++;
                        byte r = *pSourceColor++;
                        byte a = *pSourceColor++;

                        v1 = (int)(r1 * r + g1 * g + b1 * b + o1 * a + t1);
                        v2 = (int)(r2 * r + g2 * g + b2 * b + o2 * a + t2);
                        v3 = (int)(r3 * r + g3 * g + b3 * b + o3 * a + t3);
                        v4 = (int)(r4 * r + g4 * g + b4 * b + o4 * a + t4);

                        if ((v1 & 0xffffff00) != 0)
                        {
                            v1 = ((v1 & 0x80000000) != 0) ? 0 : 0xff;
                        }

                        if ((v2 & 0xffffff00) != 0)
                        {
                            v2 = ((v2 & 0x80000000) != 0) ? 0 : 0xff;
                        }

                        if ((v3 & 0xffffff00) != 0)
                        {
                            v3 = ((v3 & 0x80000000) != 0) ? 0 : 0xff;
                        }

                        if ((v4 & 0xffffff00) != 0)
                        {
                            v4 = ((v4 & 0x80000000) != 0) ? 0 : 0xff;
                        }

                        *pDestColor++ = (byte)v3;
                        *pDestColor++ = (byte)v2;
                        *pDestColor++ = (byte)v1;
                        *pDestColor++ = (byte)v4;
                    }
                    pDestColor += deltaD;
                    pSourceColor += deltaS;
                }
                dst.UnlockBits(dstdata);
                src.UnlockBits(sourcedata);
                DisposeCompatibleBitmap(src, sources[0]);
            }
            return dst;
        }
        #endregion

        #region Object
        /// <summary>
        /// Returns a copy of this FeColorMatrix.
        /// The color matrix coefficients are copied.
        /// </summary>
        /// <returns>A copy of this FeColorMatrix.</returns>
        public override object Clone()
        {
            FeColorMatrix result = (FeColorMatrix)base.Clone();
            result._matrix = (float[])result._matrix.Clone();
            return result;
        }

        /// <summary>
        /// Returns a string representation of this filter.
        /// </summary>
        public override string ToString()
        {
            return "ColorMatrix(" + Type + ")";
        }
        #endregion
    }
}
