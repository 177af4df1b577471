using System;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Specifies the description for a diagram property or event.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class GraphLayoutDescriptionAttribute : LocalizedDescriptionAttribute
    {
        string _description;
        bool replaced = false;
        string prefix;
        string propertyName;

        /// <summary>
        /// Construct an instance with a description.
        /// </summary>
        /// <param name="description">The description for an object.</param>
        public GraphLayoutDescriptionAttribute(string description)
            : base(description)
        {
            _description = description;
            
            // A key such as Prefix_Property_Description gives the prefix and property name; a
            // four-part key ending in Description keeps the first two parts.
            string[] parts = description.Split('_');
            
            if ((parts.Length == 3) && (parts[2] == "Description"))
            {
                this.prefix = parts[0];
                this.propertyName = parts[1];
            }
            
            if ((parts.Length == 4) && (parts[3] == "Description"))
            {
                this.prefix = parts[0];
                this.propertyName = parts[1];
            }
        }

        /// <summary>
        /// Get the description.
        /// </summary>
        /// <value>The description of the object.</value>
        public override string Description
        {
            get
            {
                
                // Lookup happens once, on first read; the result is cached in DescriptionValue.
                if (this.prefix != null && this.propertyName != null && !this.replaced)
                {
                    this.replaced = true;
                    
                    System.Resources.ResourceManager resourceManager = GraphLayoutResources.GetResourceManager(prefix);
                    // The layout-specific resources come first, then the shared member
                    // descriptions, and finally a generated text from the property and prefix.
                    string descr = resourceManager.GetString(_description);
                    if (descr != null) {
                        this.DescriptionValue = descr;
                    }
                    else {
                        descr = ILOG.Diagrammer.Design.MemberDescriptionsResources.ResourceManager.GetString(_description);
                        if (descr != null)
                            this.DescriptionValue = descr;
                        else                        
                            this.DescriptionValue = string.Format(ILOG.Diagrammer.Design.MemberDescriptionsResources.ResourceManager.GetString("GraphLayout_DefaultPropertyDescription"), this.propertyName, this.prefix);
                    }
                    
                                    
                }
                return base.Description;
            }

        }

              
    }

     /// <summary>
    /// Specifies the category for a diagram property or event.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class GraphLayoutCategoryAttribute : LocalizedCategoryAttribute
    {
        
        string prefix;

        /// <summary>
        /// Construct an instance with a category.
        /// </summary>
        /// <param name="category">The category for an object.</param>
        public GraphLayoutCategoryAttribute(string category)
            : base(category)
        {
            string[] parts = category.Split('_');
            
            // Only three-part keys ending in Category get a layout-specific lookup; others use the
            // base behaviour.
            if ((parts.Length == 3) && (parts[2] == "Category"))
            {
                this.prefix = parts[0];
            }
        }

        /// <summary>
        /// Get the localized string from the members descriptions.
        /// </summary>
        /// <value>The category of the object.</value>
        protected override string GetLocalizedString(string value)
        {
            if (this.prefix != null)
            {
                System.Resources.ResourceManager resourceManager = GraphLayoutResources.GetResourceManager(prefix);
                string str = resourceManager.GetString(value);
                if (str != null)
                    return str;
            }  
            return base.GetLocalizedString(value);
        }
    }


}
