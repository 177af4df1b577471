using System.Resources;

namespace ILOG.Diagrammer.Design
{
	/// <summary>
	///    A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	internal static class MemberDescriptionsResources
	{
		private static ResourceManager resourceMan = null;

		/// <summary>
		///    Returns the cached ResourceManager instance used by this class.
		/// </summary>
		internal static ResourceManager ResourceManager
		{
			get
			{
				// Created on first access and reused afterwards. The base name must match the
				// embedded MemberDescriptions resource in this assembly.
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("ILOG.Diagrammer.Design.MemberDescriptions", typeof(MemberDescriptionsResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
	}
}
