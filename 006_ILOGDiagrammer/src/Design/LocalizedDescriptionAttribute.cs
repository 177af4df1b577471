/*
 * Description attribute that treats its constructor text as a resource key and swaps in the
 * localized string on first read.
 */
using System;

namespace ILOG.Diagrammer.Design
{
	[AttributeUsage(AttributeTargets.All)]
	internal class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool replaced = false;
	
		public LocalizedDescriptionAttribute (string descr) : base( descr )
		{}

		public override string Description
		{
			get
			{
				if (!replaced)
				{
					// Set first so the lookup runs once; a missing resource leaves the key text.
					replaced = true;
					string str = MemberDescriptionsResources.ResourceManager.GetString (base.Description);
					if (str != null)
						DescriptionValue = str;
				}
				return base.Description;
			}
		}
	}
}
