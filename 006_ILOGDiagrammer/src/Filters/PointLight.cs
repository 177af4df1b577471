using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;

namespace ILOG.Diagrammer.Filters
{

	/// <summary>
	/// This class holds the geometry and color settings of a point light source.
	/// </summary>
	[Serializable]
	public class PointLight : LightSource
	{
		/// <summary>
		/// Constructs an instance of <see cref="PointLight"/> with default values. 
		/// </summary>
		public PointLight() : this(0, 0, 0, Color.White) {}

		/// <summary>
		/// Constructs an instance of <see cref="PointLight"/>.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		/// <param name="lightColor">The color.</param>
		public PointLight(double x, double y, double z, Color lightColor) : base(lightColor)
		{ 
			_x = x;
			_y = y;
			_z = z;
		}

		internal PointLight(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_x = info.GetDouble("x");
			_y = info.GetDouble("y");
			_z = info.GetDouble("z");
		}

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		internal override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("x",_x);
			info.AddValue("y",_y);
			info.AddValue("z",_z);
		}

		/// <summary>
		/// X coordinate for the light.
		/// </summary>
		[DefaultValue(0d)]
		public double X 
		{
			get
			{ 
				return _x;
			}
			set
			{ 
				if(value != _x)
				{ 
					_x = value;
					Update();
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Y coordinate for the light.
		/// </summary>
		[DefaultValue(0d)]
		public double Y 
		{
			get
			{ 
				return _y;
			}
			set
			{ 
				if(value != _y)
				{ 
					_y = value;
					Update();
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Z coordinate for the light.
		/// </summary>
		[DefaultValue(0d)]
		public double Z 
		{
			get
			{ 
				return _z;
			}
			set
			{ 
				if(value != _z)
				{ 
					_z = value;
					Update();
					OnChanged();
				}
			}
		}
		/// <summary>
		/// A point light has nothing to cache; subclasses override this to recompute derived
		/// values.
		/// </summary>
		internal virtual void Update()
		{ 
		}
		internal override void GetLightVector(double x, double y, double z, ref double[] result)
		{
			// Vector from the surface point toward the light, normalized to unit length.
			double vx = _x - x;
			double vy = _y - y;
			double vz = _z - z;
            double mag = (vx * vx) + (vy * vy) + (vz * vz);
			// When the light lies on the point itself, the result array is left unchanged.
			if (mag != 0.0)
			{
                mag = 1 / Math.Sqrt(mag);
                result[0] = vx * mag;
                result[1] = vy * mag;
                result[2] = vz * mag;
			}
		}
        /// <summary>
        /// Returns a string representation of this <see cref="PointLight"/>.
        /// </summary>
        public override string ToString()
        {
            return "(Point Light)";
        }
		internal double _x;
		internal double _y;
		internal double _z;
	}
}
