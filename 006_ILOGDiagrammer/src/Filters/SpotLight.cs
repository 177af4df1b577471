using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;


namespace ILOG.Diagrammer.Filters
{
	/// <summary>
	/// This class holds the geometry and color settings of a spot light source, which is aimed at a specific location.
	/// </summary>
	[Serializable]
	public sealed class SpotLight : PointLight 
	{
		/// <summary>
		/// Constructs an instance of <see cref="SpotLight"/> with default values.
		/// </summary>
		public SpotLight() : this(0, 0, 0, 0, 0, 0, 1, 90, Color.White) {}

		/// <summary>
		/// Constructs an instance of <see cref="SpotLight"/>.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		/// <param name="tox">The <see cref="ToX"/> coordinate.</param>
		/// <param name="toy">The <see cref="ToY"/> coordinate.</param>
		/// <param name="toz">The <see cref="ToZ"/> coordinate.</param>
		/// <param name="specularExponent">The intensity of the spot.</param>
		/// <param name="limitingConeAngle">The size of the spot, in degrees.</param>
		/// <param name="lightColor">The color.</param>
		public SpotLight(double x, double y, double z, double tox, double toy, double toz, double specularExponent, double limitingConeAngle, Color lightColor) : base(x,y,z,lightColor)
		{ 
			// The fields are set before Update because it reads all of them, including the base
			// position.
			_tox = tox;
			_toy = toy;
			_toz = toz;
			_specularExponent = specularExponent;
			_limitingConeAngle = limitingConeAngle;
			Update();
		}
		internal SpotLight(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_tox = info.GetDouble("tox");
			_toy = info.GetDouble("toy");
			_toz = info.GetDouble("toz");
			_specularExponent = info.GetDouble("specularExponent");
			_limitingConeAngle = info.GetDouble("limitingConeAngle");
			// The cone cosine and unit direction are not serialized, so they are rebuilt here.
			Update();
		}

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		internal override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("tox",_tox);
			info.AddValue("toy",_toy);
			info.AddValue("toz",_toz);
			info.AddValue("specularExponent",_specularExponent);
			info.AddValue("limitingConeAngle",_limitingConeAngle);
		}
		/// <summary>
		/// X coordinate of the point that the light is aimed at.
		/// </summary>
		[DefaultValue(0d)]
		public double ToX 
		{
			get
			{ 
				return _tox;
			}
			set
			{ 
				if(value != _tox)
				{ 
					_tox = value;
					Update();
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Y coordinate of the point that the light is aimed at.
		/// </summary>
		[DefaultValue(0d)]
		public double ToY 
		{
			get
			{ 
				return _toy;
			}
			set
			{ 
				if(value != _toy)
				{ 
					_toy = value;
					Update();
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Z coordinate of the point that the light is aimed at.
		/// </summary>
		[DefaultValue(0d)]
		public double ToZ 
		{
			get
			{ 
				return _toz;
			}
			set
			{ 
				if(value != _toz)
				{ 
					_toz = value;
					Update();
					OnChanged();
				}
			}
		}
		/// <summary>
		/// The intensity of the spot.
		/// </summary>
		[DefaultValue(1d)]
		public double SpecularExponent 
		{
			get
			{ 
				return _specularExponent;
			}
			set
			{ 
				if(value != _specularExponent)
				{ 
					_specularExponent = value;
					Update();
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The size of the spot, expressed in degrees from the vector between the center of the light and the <see cref="ToX"/>, <see cref="ToY"/> and <see cref="ToZ"/> coordinates.
		/// </summary>
		[DefaultValue(90d)]
		public double LimitingConeAngle 
		{
			get
			{ 
				return _limitingConeAngle;
			}
			set
			{ 
				if(value != _limitingConeAngle)
				{ 
					_limitingConeAngle = value;
					Update();
					OnChanged();
				}
			}
		}
		internal override void Update()
		{ 
			// The cosine is stored so each lookup compares dot products instead of angles; the
			// default 90 degrees gives 0.
			_limitingConeCos = Math.Cos(DegreesToRadians(_limitingConeAngle));
			double dx = _tox - _x;
			double dy = _toy - _y;
			double dz = _toz - _z;
			double length = dx * dx + dy * dy + dz * dz;
			// If the target equals the position, the previous direction is kept; a new light's
			// direction is then zero.
			if(length != 0)
			{ 
				length = 1/Math.Sqrt(length);
				_v0 = dx*length;
				_v1 = dy*length;
				_v2 = dz*length;
			}
		}
		internal override void GetLightVector(double x, double y, double z, ref double[] result)
		{
			double vx = _x - x;
			double vy = _y - y;
			double vz = _z - z;
            double mag = (vx * vx) + (vy * vy) + (vz * vz);
			// When the point coincides with the light, the vector stays zero and the later dot
			// product is 0.
			if (mag != 0.0)
			{
                mag = 1 / Math.Sqrt(mag);
				vx *= mag;
				vy *= mag;
				vz *= mag;
			}
			// Negated because vx, vy and vz point from the surface toward the light, while _v0,
			// _v1 and _v2 point from the light toward its target.
			double vp = -(vx*_v0 + vy*_v1 + vz*_v2);
			// Points outside the cone get no light at all.
			if (vp > _limitingConeCos)
			{
				double t = _limitingConeCos / vp;
				// Six squarings raise the ratio to the 64th power, so the falloff is near 1 well
				// inside the cone and drops to 0 at its edge; a ratio of 0.9 gives about 0.0012
				// and a factor of 0.9988.
				t *= t; t *= t; t *= t; t *= t; t *= t; t *= t;
				t = 1 - t;
				// The specular exponent sharpens the falloff toward the spot's axis; with exponent
				// 1 the intensity is the cosine itself.
				vp = t * Math.Pow(vp, this._specularExponent);
				result[0] = vx * (vp);
				result[1] = vy * (vp);
				result[2] = vz * (vp);
			} 
			else 
			{
				result[0] = 0;
				result[1] = 0;
				result[2] = 0;
			}
		}
		/// <summary>
		/// Returns a string representation of this <see cref="SpotLight"/>.
		/// </summary>
		public override string ToString()
		{
			return "(Spot Light)";
		}

		private double _tox;
		private double _toy;
		private double _toz;
		private double _specularExponent;
		private double _limitingConeAngle;
		private double _limitingConeCos;
		private double _v0,_v1,_v2;
	}
}
