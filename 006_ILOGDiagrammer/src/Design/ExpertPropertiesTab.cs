using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using ILOG.Diagrammer.GraphLayout;
using System.Resources;
using System.Drawing;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Design
{
    ////////////////////////////////////////////////
    /// ExpertPropertiesTab
    /// 
    /// This class is used when a Layout is produced and we want to expose its
    /// expert properties in the designer
    ///  It determines whether the extendee has 'expert' properties.
    internal class ExpertPropertiesTab : PropertyTab
    {
        // ExpertPropertyAttribute
        private static readonly Attribute[] _expertAttribute =
            new Attribute[] { ExpertPropertyAttribute.Yes };

        /// Determines whether this tab can be displayed for the extendee object.
        public override bool CanExtend(object extendee)
        {
            // The tab is offered only when the object exposes at least one property marked as
            // expert.
            return TypeDescriptor.GetProperties(extendee, _expertAttribute).Count > 0;
        }

        /// Gets the name of the tab.
        public override string TabName
        {
            get
            {
                return Resources.ExpertPropertiesTab_TabName;
            }
        }

        /// Gets the bitmap to display for the tab.
        public override Bitmap Bitmap
        {
            get
            {
                return MemberDescriptionsResources.ResourceManager.GetObject(
                    "ExpertPropertiesTab_Bitmap") as Bitmap;
            }
        }


        /// Gets the properties for an object that match the specified attributes.
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, object component, Attribute[] attributes)
        {
            // get Browseable attributes
            if (attributes == null)
                attributes = new Attribute[] { BrowsableAttribute.Yes };

            PropertyDescriptorCollection all =
                GetPropertiesInternal(context, component, attributes);

            // get Expert attributes
            Attribute[] expertAttributes = new Attribute[attributes.Length + 1];
            int i;
            for (i = 0; i < attributes.Length; i++)
            {
                // Only Browsable(true) is swapped for Browsable(false); all other filters are
                // kept, and the expert marker is appended at the end.
                if (attributes[i].Equals(BrowsableAttribute.Yes))
                {
                    expertAttributes[i] = BrowsableAttribute.No;
                }
                else
                {
                    expertAttributes[i] = attributes[i];
                }
            }
            expertAttributes[attributes.Length] = ExpertPropertyAttribute.Yes;

            PropertyDescriptorCollection expert =
                GetPropertiesInternal(context, component, expertAttributes);

            if (expert.Count > 0)
            {
                PropertyDescriptor[] newSorted =
                    new PropertyDescriptor[all.Count + expert.Count];
                // The two lists are concatenated without removing duplicates; a property matching
                // both filters would appear twice.
                all.CopyTo(newSorted, 0);
                expert.CopyTo(newSorted, all.Count);

                return new PropertyDescriptorCollection(newSorted);
            }


            return all;
        }

        /// <summary>
        /// Uses the context's property converter, or the component's converter when there is no
        /// descriptor, so nested expandable objects list properties the way their converter defines
        /// them. With no context, it falls back to TypeDescriptor.
        /// </summary>
        private static PropertyDescriptorCollection GetPropertiesInternal(
            ITypeDescriptorContext context,
            object component, Attribute[] attributes)
        {
            if (context != null)
            {
                TypeConverter tc = (context.PropertyDescriptor == null) ?
                    TypeDescriptor.GetConverter(component) :
                    context.PropertyDescriptor.Converter;

                if (tc != null && tc.GetPropertiesSupported(context))
                {
                    return tc.GetProperties(context, component, attributes);
                }
            }

            return TypeDescriptor.GetProperties(component, attributes);
        }
        
        /// Gets the properties for an object that match the specified attributes
        public override PropertyDescriptorCollection GetProperties(
            object component, Attribute[] attributes)
        {
            return GetProperties((ITypeDescriptorContext) null, component, attributes);
        }
    }
}
