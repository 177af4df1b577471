/*
 * Category attribute whose text is looked up in the member-descriptions resources, using the given
 * category as the key.
 */
namespace ILOG.Diagrammer.Design
{
	internal class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute 
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value) 
		{
			return MemberDescriptionsResources.ResourceManager.GetString (value);
		}
	}
}
