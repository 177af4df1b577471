/*
 * Wraps a geometry object created through reflection from an assembly that is loaded out of an
 * embedded resource of this assembly. Each wrapper holds one instance of that loaded type, and
 * every operation looks up the matching method by name on each call. When the type cannot be
 * found, `_impl` stays null and every operation does nothing, with `ToPathData` returning an empty
 * `PathData`.
 */
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System;

namespace ILOG.Diagrammer.Util
{
	/// <remarks>Diagrammer internal use only.</remarks>
	internal sealed class Area
	{
		/// <summary>
		/// Declared before `AreaType` so that it is already set when `GetAreaType` runs during
		/// static initialization.
		/// </summary>
		private static readonly Assembly AreaAssembly = GetAreaAssembly();
		private static readonly Type AreaType = GetAreaType();

		private object _impl;

		private static Type GetAreaType()
		{
			return AreaAssembly.GetType("ILOG.Diagrammer.Util.AreaImpl");
		}

		private static Assembly GetAreaAssembly()
		{
			Assembly thisAssembly = typeof(Area).Assembly;
			// Reads the whole resource into memory and loads the assembly from those bytes.
			using (Stream stream = thisAssembly.GetManifestResourceStream(typeof(Area), "ILOG.Diagrammer.Util.dll"))
			{
				byte[] buf = new byte[stream.Length];
				stream.Read(buf, 0, (int) stream.Length);

				return Assembly.Load(buf);
			}
		}

		public Area(GraphicsPath path)
		{
			if (AreaType != null)
			{
				_impl = Activator.CreateInstance(AreaType, new object[] { path });
			}
		}

		public Area(PathData pathData)
		{
			if (AreaType != null)
			{
				_impl = Activator.CreateInstance(AreaType, new object[] { pathData });
			}
		}

		public PathData ToPathData()
		{
			if (_impl == null)
				return new PathData();

			MethodInfo mtd = AreaType.GetMethod("ToPathData", new Type[0]);
			if (mtd == null)
				return new PathData();

			return mtd.Invoke(_impl, null) as PathData;
		}

		public void AddToGraphicsPath(GraphicsPath path)
		{
			if (_impl == null)
				return;

			MethodInfo mtd = AreaType.GetMethod("AddToGraphicsPath", new Type[] { typeof(GraphicsPath) });
			if (mtd == null)
				return;

			mtd.Invoke(_impl,new object[] { path });
		}

		public void Add(Area rhs)
		{
			Combine(rhs, "Add");
		}

		public void Subtract(Area rhs)
		{
			Combine(rhs, "Subtract");
		}

		public void Intersect(Area rhs)
		{
			Combine(rhs, "Intersect");
		}

		public void ExclusiveOr(Area rhs)
		{
			Combine(rhs, "ExclusiveOr");
		}

		/// <summary>
		/// The method found must take one parameter of the loaded type, and the other wrapper's
		/// instance is passed to it, so `this` is changed in place.
		/// </summary>
		public void Combine(Area rhs, string method)
		{
			if (_impl == null)
				return;

			MethodInfo mtd = AreaType.GetMethod(method, new Type[] { AreaType });
			if (mtd == null)
				return;

			mtd.Invoke(_impl, new object[] { rhs._impl });
		}
	}
}
