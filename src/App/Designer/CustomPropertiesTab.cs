/*
 * Supplies two property-grid tabs and the descriptors they return. FilteredPropertyTab lists a
 * component's browsable properties whose names do not end with UiStrings.EventSuffix(), wraps each
 * in CategoryPropertyDescriptor, and applies the DontModify and HideAllProperties restrictions of
 * FastReport.Base objects. EventsPropertyTab lists the browsable properties whose names do end
 * with that suffix and wraps each in EventPropertyDescriptor. Both wrappers pass values, resets
 * and serialization to the wrapped descriptor. They change only how the property is labelled,
 * categorised, described and edited.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using FastReport.Utils;
using App.Designer;
using App.Export;
using Resources;

namespace App.Designer
{
    /// <summary>
    /// Wraps a descriptor so the grid shows a looked-up category and a richer description, while
    /// every read and write still goes to the wrapped property.
    /// </summary>
    class CategoryPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor fromProperty;
        public override string Category
        {
            get { return FindCategoryAsReflection(); }
        }
        /// <summary>
        /// Saves the current UI culture before reading the wrapped Category and restores it
        /// afterwards, so any culture switch made during that read is undone. The category is then
        /// looked up as a resource under UiStrings.CategoryPrefix() plus its name, and returned
        /// unchanged when no such resource exists.
        /// </summary>
        private string FindCategoryAsReflection()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            string category = fromProperty.Category;
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            return Res.StringExists(UiStrings.CategoryPrefix() + category) ? Res.Get(UiStrings.CategoryPrefix() + category) : category;
        }
        public override string DisplayName
        {
            get { return fromProperty.DisplayName; }
        }
        public override string Description
        {
            get
            {
                // Resolves the property by name on ComponentType. Any exception from that lookup
                // or from GetDescription falls back to the wrapped descriptor's own description.
                try
                {
                    return Editor.Syntax.Parsers.ReflectionRepository.DescriptionHelper.GetDescription(ComponentType.GetProperty(this.Name));
                }
                catch
                {
                }
                return fromProperty.Description;
            }
        }

        public override Type ComponentType
        {
            get { return fromProperty.ComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return fromProperty.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return fromProperty.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return fromProperty.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            return fromProperty.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            fromProperty.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            try
            {
                fromProperty.SetValue(component, value);
            }
            catch (Exception ex)
            {
                // Mono's property grid drops a setter's exception silently and keeps the old value,
                // so the message is shown here.
                SnapHelper.ShowError((ex.InnerException ?? ex).Message);
                // The exception is rethrown after the message is shown, so the caller still sees
                // that the set failed.
                throw;
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return fromProperty.ShouldSerializeValue(component);
        }

        /// <summary>
        /// The base constructor copies the name and attributes from the wrapped descriptor, and the
        /// field keeps that descriptor for every forwarded call.
        /// </summary>
        public CategoryPropertyDescriptor(PropertyDescriptor fromProperty) : base(fromProperty)
        {
            this.fromProperty = fromProperty;
        }
    }

    class EventsPropertyTab : System.Windows.Forms.Design.PropertyTab
    {
        public override bool CanExtend(object extendee)
        {
            return true;
        }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object component, Attribute[] attributes)
        { return GetProperties(component, attributes); }

        /// <summary>
        /// A property with no BrowsableAttribute counts as browsable. Of those, only names ending
        /// with the event suffix are kept, so this tab and FilteredPropertyTab never list the same
        /// property.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
        {
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(component);
            System.ComponentModel.PropertyDescriptorCollection subproperties = new System.ComponentModel.PropertyDescriptorCollection(null);
            foreach (System.ComponentModel.PropertyDescriptor pd in properties)
            {
                System.ComponentModel.BrowsableAttribute browsable = pd.Attributes[typeof(System.ComponentModel.BrowsableAttribute)] as System.ComponentModel.BrowsableAttribute;
                if ((browsable == null || browsable.Browsable) && pd.Name.EndsWith(UiStrings.EventSuffix()))
                    subproperties.Add(new EventPropertyDescriptor(pd));
            }
            return subproperties;
        }

        public override System.Drawing.Bitmap Bitmap
        {
            get
            {
                return FastReport.Utils.Res.GetImage(UiStrings.EventsTabImage());
            }
        }
        public override string TabName
        {
            get { return UiStrings.EventsTabName(); }
        }
    }

    class FilteredPropertyTab : System.Windows.Forms.Design.PropertyTab
    {
        public override bool CanExtend(object extendee)
        {
            return true;
        }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object component, Attribute[] attributes)
        { return GetProperties(component, attributes); }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
        {
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(component);
            System.ComponentModel.PropertyDescriptorCollection basicproperties = new System.ComponentModel.PropertyDescriptorCollection(null);
            foreach (System.ComponentModel.PropertyDescriptor pd in properties)
            {
                System.ComponentModel.BrowsableAttribute browsable = pd.Attributes[typeof(System.ComponentModel.BrowsableAttribute)] as System.ComponentModel.BrowsableAttribute;
                // Traced per component: a component that is not a Base passes both restriction
                // checks. A Base with DontModify keeps only the property named by
                // UiStrings.NamePropertyName(). A Base with HideAllProperties keeps nothing, not
                // even that name property, because the third check fails for every property.
                if ((browsable == null || browsable.Browsable) &&
                    (!(component is FastReport.Base) || !(component as FastReport.Base).HasRestriction(FastReport.Restrictions.DontModify) || pd.Name == UiStrings.NamePropertyName()) &&
                    (!(component is FastReport.Base) || !(component as FastReport.Base).HasRestriction(FastReport.Restrictions.HideAllProperties)))
                {
                    // Event-named properties are skipped here and shown by EventsPropertyTab
                    // instead.
                    if (!pd.Name.EndsWith(UiStrings.EventSuffix()))
                        basicproperties.Add(new CategoryPropertyDescriptor(pd));
                }
            }
            return basicproperties;
        }

        public override System.Drawing.Bitmap Bitmap
        {
            get
            {
                return FastReport.Utils.Res.GetImage(UiStrings.PropertiesTabImage());
            }
        }
        public override string TabName
        {
            get { return UiStrings.PropertiesTabName(); }
        }
    }
}

namespace App.Export
{
    /// <summary>
    /// Shows an event-named property as an event entry. The display name loses the event suffix,
    /// and the grid gets an event editor and converter for the value.
    /// </summary>
    class EventPropertyDescriptor : CategoryPropertyDescriptor
    {
        public EventPropertyDescriptor(PropertyDescriptor fromProperty) : base(fromProperty)
        {
        }

        public override string DisplayName
        {
            // Replace swaps every occurrence of UiStrings.EventSuffix() in the name for
            // UiStrings.DefaultText(), not only the trailing one.
            get { return base.DisplayName.Replace(UiStrings.EventSuffix(), UiStrings.DefaultText()); }
        }

        protected override Attribute[] AttributeArray
        {
            // Builds a new array on each read that holds only the editor and converter attributes.
            // The grid edits the value with EventEditor and shows it through EventConverter, using
            // this list in place of the wrapped property's own attributes.
            get
            {
                return new Attribute[]
                {
                    new EditorAttribute(typeof(FastReport.TypeEditors.EventEditor), typeof(UITypeEditor)),
                    new TypeConverterAttribute(typeof(FastReport.TypeConverters.EventConverter))
                };
            }
            set { base.AttributeArray = value; }
        }
    }
}
