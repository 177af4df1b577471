using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;

namespace ILOG.Diagrammer.Filters
{
	/// <summary>
	/// This class holds the geometry and color properties of a distant light source. 
	/// A DistantLight is positioned at an infinite distance.
	/// </summary>
	[Serializable]
	public sealed class DistantLight : LightSource 
	{
		/// <summary>
		/// Constructs an instance of <see cref="DistantLight"/> with default values. 
		/// </summary>
		public DistantLight() : this(0, 0, Color.White) {}

		/// <summary>
		///  This constructor constructs an instance of <see cref="DistantLight"/> from the
		/// arguments.
		/// </summary>
		/// <param name="azimuth">The angle in the XY plane, in degrees.</param>
		/// <param name="elevation">The angle from the XY plane, in degrees.</param>
		/// <param name="lightColor">The color.</param>
		public DistantLight(double azimuth, double elevation, Color lightColor) : base(lightColor)
		{  
			_azimuth = azimuth;
			_elevation = elevation;
			// This field is set only here, not in the deserializing constructor.
			_constant = true;
			// Without Update the cached light vector stays zero until a property changes.
			Update();
		}

		internal DistantLight(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			_azimuth = info.GetDouble("azimuth");
			_elevation = info.GetDouble("elevation");
			// The cached vector is not serialized, so it is rebuilt from the two angles.
			Update();
		}

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		internal override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("azimuth",_azimuth);
			info.AddValue("elevation",_elevation);
		}
		/// <summary>
		/// The angle in the X-Y plane, measured in degrees from the X-axis going positive towards the Y axis.
		/// </summary>
		[DefaultValue(0d)]
		public double Azimuth 
		{
			get
			{ 
				return _azimuth;
			}
			set
			{ 
				if(_azimuth != value)
				{ 
					_azimuth = value;
					// The vector is recomputed before OnChanged so listeners see the new
					// direction.
					Update();
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The angle in the Z-X plane, measured in degrees from the X-axis going positive towards the Z axis.
		/// </summary>
		[DefaultValue(0d)]
		public double Elevation 
		{
			get
			{ 
				return _elevation;
			}
			set
			{ 
				if(_elevation != value)
				{ 
					_elevation = value;
					Update();
					OnChanged();
				}
			}
		}

		private void Update()
		{
			double e = DegreesToRadians(_elevation);
			double a = DegreesToRadians(_azimuth);

			// Unit vector from the angles; with azimuth 0 and elevation 90 it is (0, 0, 1),
			// straight overhead.
			_lightvector[0] = (Math.Cos(a) * Math.Cos(e));
			_lightvector[1] = (Math.Sin(a) * Math.Cos(e));
			_lightvector[2] = Math.Sin(e);
		}

        private double[] _lightvector = new double[3];
		/// <summary>
		/// The light has the same direction everywhere, so the surface point is ignored.
		/// </summary>
		internal override void GetLightVector(double x, double y, double z, ref double[] result)
		{
			result[0]= _lightvector[0];
			result[1]= _lightvector[1];
			result[2]= _lightvector[2];
		}

		/// <summary>
		/// Clones this light.
		/// </summary>
		public override object Clone()
		{
			DistantLight dl = (DistantLight) base.Clone();
			// The array gets its own copy so that changing the clone's angles does not change this
			// light's vector.
			dl._lightvector = (double[]) _lightvector.Clone();
			return dl;
		}

		/// <summary>
		/// Returns a string representation of this <see cref="DistantLight"/>.
		/// </summary>
		public override string ToString()
		{
			return "(Distant Light)";
		}

		private double _azimuth;
		private double _elevation;
	}
}
