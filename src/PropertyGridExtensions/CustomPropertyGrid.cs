using System;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections.Generic;

namespace PropertyGridExtensions
{
    partial class ExtendedPropertyGrid : PropertyGrid
    {
        #region Attributes
        /// <summary>
        /// Notifies that a custom property from the Grid has changed. Provides the object with the changed property and the unique name of the property.
        /// </summary>
        public event ValueChangedHandler ValueChanged
        {
            add { valueChangedHandlers += value; }
            remove { valueChangedHandlers -= value; }
        }
        /// <summary>
        /// Null while nobody subscribes; OnItemValueChanged checks this before raising.
        /// </summary>
        private ValueChangedHandler valueChangedHandlers;

        /// <summary>
        /// One delegate shared by every PropertyItem, so a change in any item reaches
        /// OnItemValueChanged.
        /// </summary>
        private ValueChangedHandler itemValueChanged;

        /// <summary>
        /// Stays null when the reflection lookup fails; SetToolTips and DisableAutoToolTips then do
        /// nothing.
        /// </summary>
        protected ToolStrip ToolStrip = null;

        private PropertyItemCollection properties = null;
        /// <summary>
        /// Still false while SelectedObject is assigned, so any Refresh during that assignment is
        /// skipped.
        /// </summary>
        private bool refreshEnabled = false;
        private DefaultPropertyManager defaultManager = null;

        #endregion
        #region Constructor
        public ExtendedPropertyGrid()
        {
            properties = new PropertyItemCollection();
            // The grid shows the collection through its ICustomTypeDescriptor members, so added
            // items appear as grid rows.
            SelectedObject = properties;
            refreshEnabled = true;
            itemValueChanged = new ValueChangedHandler(OnItemValueChanged);
            defaultManager = new DefaultPropertyManager();
            // Must run before DisableAutoToolTips, which needs ToolStrip set.
            FindToolStrip();
            DisableAutoToolTips();

        }

        #endregion


        #region Methods

        #region Public Regular Methods
        /// <summary>
        /// Add a property.
        /// </summary>
        /// <param name="sName">Property name to be shown.</param>
        /// <param name="uniqueName">Unique name to identify the property.</param>
        /// <param name="value">Value shown for this property.</param>
        /// <param name="manager">Manager validating the values of this property; the default one when null.</param>
        public void AddProperty(string sName, string uniqueName, string category, string description, bool readOnly, bool visible, object value, IPropertyManager manager)
        {
            // A null manager means the default one, which accepts every value unchanged.
            IPropertyManager customPropertiesManager = manager == null ? defaultManager : manager;
            // Unique names are not checked, so with duplicates FindByName and RemoveByName reach
            // only the first match.
            properties.Add(new PropertyItem(sName, uniqueName, value, readOnly, visible, category, description, null, customPropertiesManager, itemValueChanged, PropertyKind.Default));
            Refresh();
        }
        public void AddSimpleProperty(string sName, string uniqueName, string category, string description, bool readOnly, bool visible, object value)
        {
            AddProperty(sName, uniqueName, category, description, readOnly, visible, value, null);
            Refresh();
        }
        
        
        /// <summary>
        /// Add a property with a selection list.
        /// </summary>
        /// <param name="sName">Property name to be shown.</param>
        /// <param name="uniqueName">Unique name to identify the property.</param>
        /// <param name="value">Value shown for this property.</param>
        /// <param name="selectionList">List of string to be shown as dropdown when property editor is available.</param>
        public void AddSelectionProperty(string sName, string uniqueName, string category, string description, bool readOnly, bool visible, string value, List<string> selectionList)
        {
            // The list is kept by reference, so later changes to it show up the next time the
            // dropdown is built.
            properties.Add(new PropertyItem(sName, uniqueName, value, readOnly, visible,category,description,selectionList, defaultManager, itemValueChanged, PropertyKind.Selection));
            Refresh();
        }
        public void AddPropertyWithSelection(string sName, string uniqueName, string category, string description, bool readOnly, bool visible, object value, List<string> selectionList, IPropertyManager manager)
        {
            IPropertyManager customPropertiesManager = manager == null ? defaultManager : manager;
            properties.Add(new PropertyItem(sName, uniqueName, value, readOnly, visible, category, description, selectionList, customPropertiesManager, itemValueChanged, PropertyKind.Selection));
            Refresh();
        }
        /// <summary>
        /// Add a boolean property.
        /// </summary>
        /// <param name="sName">Property name to be shown.</param>
        /// <param name="uniqueName">Unique name to identify the property.</param>
        /// <param name="value">Value shown for this property.</param>
        public void AddBooleanProperty(string sName, string uniqueName, string category, string description, bool readOnly, bool visible, bool value)
        {
            properties.Add(new PropertyItem(sName, uniqueName, value, readOnly, visible, category, description, null, defaultManager, itemValueChanged, PropertyKind.Boolean));
            Refresh();
        } 
        public void RemoveProperty(string uniqueName)
        {
            // An unknown name is ignored.
            properties.RemoveByName(uniqueName);
            Refresh();
        }
        public void ClearProperties()
        {
            properties.ClearItems();
            Refresh();
        }

        public object GetPropertyValue(string uniqueName)
        {
            // Returns the stored value without asking the manager; null means either an unknown
            // name or a stored null.
            PropertyItem prop = properties.FindByName(uniqueName);
            if (prop != null)
            {

                return prop.GetRawValue();
            }
            else
            {
                return null;
            }
        }
        public void SetPropertyValue(string uniqueName, object value)
        {
            // Stores directly: no manager check, no ValueChanged and no Refresh, so the grid shows
            // it after the next refresh. Unknown names are ignored.
            PropertyItem prop = properties.FindByName(uniqueName);
            if (prop != null)
            {

               prop.SetRawValue(value);
            }
        }

        public void SetPropertyDescription(string uniqueName, string description)
        {
            // The grid shows the new description only after the next refresh.
            PropertyItem prop = properties.FindByName(uniqueName);
            if (prop != null)
            {

                prop.SetDescription(description);
            }
        }
        
        /// <summary>
        /// Sets positive and negaive words to show in a boolean property dropdown editor. Default to "yes" and "no".
        /// </summary>
        /// <param name="positiveText">Text to show for a value = true.</param>
        /// <param name="negativeText">Text to show for a value = false.</param>
        public void SetBooleanLabels(string positiveText, string negativeText)
        {
            // The labels are static, so they apply to every grid in the process, including values
            // already shown.
            YesNoValues.YesText = positiveText;
            YesNoValues.NoText = negativeText;
        }

        /// <summary>
        /// Suspends refreshing of the grid.
        /// </summary>
        public void SuspendRefresh()
        {

            // Not counted: one ResumeRefresh ends any number of SuspendRefresh calls.
            refreshEnabled = false;
        }

        /// <summary>
        /// Resumes refreshing of the grid and refreshes it.
        /// </summary>
        public void ResumeRefresh()
        {
            // Adds and removes made while suspended are shown by this single refresh.
            refreshEnabled = true;
            Refresh();
        }
        #endregion
        #region Public Overloaded Methods
        public override void Refresh()
        {

            if (refreshEnabled)
            {
                base.Refresh();
            }
        }
        #endregion
        /// <summary>
        /// Bubbles change events.
        /// </summary>
        /// <param name="sender">Value was set</param>
        /// <param name="uniqueName">Unique name of the changed property.</param>
        void OnItemValueChanged(object sender, string uniqueName)
        {
            if (valueChangedHandlers != null)
            {
                // The sender is the accepted new value, not the grid.
                valueChangedHandlers(sender, uniqueName);
            }

        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Get reference for the PropertyGrid child ToolStrip contained in the PropertyGrid control.
        /// </summary>
        protected void FindToolStrip()
        {
            try
            {
                Type realType = this.GetType();
                // The toolStrip field is private to PropertyGrid and a derived type's reflection
                // does not see it, so the loop walks up to that base type, at most ten levels.
                for (int i = 0; i < 10; i++)
                {
                    realType = realType.BaseType;
                    if (realType.FullName == "System.Windows.Forms.PropertyGrid")
                    {
                        
                        break;
                    }


                }
                // Reads the non-public field by reflection; any failure is swallowed and leaves
                // ToolStrip null.
                ToolStrip = (ToolStrip)realType.InvokeMember("toolStrip", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField, null, this, null);
            }
            catch (Exception ex)
            {


            }
        }
        #endregion

        public void SetToolTips(string refreshTip, string alphabeticTip)
        {
            if (ToolStrip != null )
            {
                if (ToolStrip.Items.Count > 0)
                {
                    ToolStrip.Items[0].ToolTipText = alphabeticTip;
                    ToolStrip.Items[0].AutoToolTip = true;
                    ToolStrip.Items[1].ToolTipText = refreshTip;
                    ToolStrip.Items[1].AutoToolTip = true;
                    
                }
            }
        }

        void DisableAutoToolTips()
        {
            if (ToolStrip != null)
            {
                // Turns off tooltips generated from item text; SetToolTips sets explicit ones
                // instead.
                foreach (ToolStripItem itm in ToolStrip.Items)
                {
                    itm.AutoToolTip = false;
                }

            }
        }

        #region Private Nested Types

        

        /// <summary>
        /// Implements base ICustomTypeDescriptor to add dynamically properties to our grid.
        /// </summary>
        class PropertyItemCollection : System.Collections.CollectionBase, ICustomTypeDescriptor
        {
            /// <summary>
            /// Add a new custom property to our internal collection.
            /// </summary>
            /// <param name="newProperty">Property to be added.</param>
            public void Add(PropertyItem newProperty)
            {
                List.Add(newProperty);
            }

            
            /// <summary>
            /// Deletes a custom property in from our internal collection.
            /// </summary>
            /// <param name="propertyName"></param>
            public void RemoveByName(string propertyName)
            {
                // Returns straight after removing, because changing List during the foreach would
                // throw on the next iteration. Only the first match is removed.
                foreach (PropertyItem current in List)
                {
                    if ( current.GetUniqueName() == propertyName)
                    {
                        List.Remove(current);
                        return;
                    }
                }
            }
            /// <summary>
            /// Get a custom property from our internal collection by its unique name.
            /// </summary>
            /// <param name="uniqueName"></param>
            /// <returns></returns>
            public PropertyItem FindByName(string uniqueName)
            {
                // Linear search, first match wins; null when nothing matches.
                foreach (PropertyItem current in List)
                {
                    if (current.GetUniqueName() == uniqueName)
                    {
                        return current;
                    }
                }
                return null;
            }
            /// <summary>
            /// Clears our internal collection.
            /// </summary>
            public void ClearItems()
            {
                List.Clear();
            }
            /// <summary>
            /// Gets a custom property from our internal collection by its index.
            /// </summary>
            /// <param name="Index"></param>
            /// <returns></returns>
            public PropertyItem this[int Index]
            {
                get
                {
                    return (PropertyItem)(List[Index]);
                }
                set
                {
                    List[Index] = value;
                }

            }

            #region ICustomTypeDescriptor Members
            

            public string GetClassName()
            {
                return TypeDescriptor.GetClassName(this, true);
            }

            public AttributeCollection GetAttributes()
            {
                return TypeDescriptor.GetAttributes(this, true);
            }

            public string GetComponentName()
            {
                return TypeDescriptor.GetComponentName(this, true);
            }

            public TypeConverter GetConverter()
            {
                return TypeDescriptor.GetConverter(this, true);
            }

            public EventDescriptor GetDefaultEvent()
            {
                return TypeDescriptor.GetDefaultEvent(this, true);
            }

            public PropertyDescriptor GetDefaultProperty()
            {
                return TypeDescriptor.GetDefaultProperty(this, true);
            }

            public object GetEditor(Type editorBaseType)
            {
                return TypeDescriptor.GetEditor(this, editorBaseType, true);
            }

            public EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                return TypeDescriptor.GetEvents(this, attributes, true);
            }

            public EventDescriptorCollection GetEvents()
            {
                return TypeDescriptor.GetEvents(this, true);
            }

            /// <summary>
            /// Called by the grid to get its rows: one descriptor per visible item, in insertion
            /// order.
            /// </summary>
            public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);

                foreach (PropertyItem sp in List)
                {
                    // Hidden items get no row but stay findable by unique name.
                    if (!sp.IsVisible())
                    {
                        continue;
                    }
                    System.Collections.ArrayList tempAttribList = new System.Collections.ArrayList();

                    // Selection items get a dropdown and Boolean items get Yes/No labels; Default
                    // items get no converter and use the one for their value's type.
                    if (sp.GetKind() == PropertyKind.Selection)
                    {
                        tempAttribList.Add(new TypeConverterAttribute(typeof(SelectionConverter)));
                    }
                    else if (sp.GetKind() == PropertyKind.Boolean)
                    {
                        tempAttribList.Add(new TypeConverterAttribute(typeof(YesNoConverter)));
                    }

                    Attribute[] attrs = (Attribute[])tempAttribList.ToArray(typeof(Attribute));
                    pdc.Add(new ItemPropertyDescriptor(sp, attrs));
                }
                return pdc;

            }

            public PropertyDescriptorCollection GetProperties()
            {
                return TypeDescriptor.GetProperties(this, true);
            }

            public object GetPropertyOwner(PropertyDescriptor pd)
            {
                // The grid passes this as the component to the descriptors, which ignore it and
                // use their own item.
                return this;
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Converter to show a selection list when custom properties are attached to a control.
        /// </summary>
        public class SelectionConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // Exclusive, so only entries from the list can be chosen, not free text.
                return true;
            }
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Only descriptors built by this grid carry a selection list; any other gets an
                // empty set.
                ItemPropertyDescriptor tmpProp = context.PropertyDescriptor as ItemPropertyDescriptor;
                if (tmpProp != null)
                {
                    return new System.ComponentModel.TypeConverter.StandardValuesCollection(tmpProp.GetItem().GetSelectionList());
                }
                else
                {
                    return new System.ComponentModel.TypeConverter.StandardValuesCollection(null);
                }
            }
        }
        private class ItemPropertyDescriptor : PropertyDescriptor
        {

            private PropertyItem item;

            /// <summary>
            /// The display name is also the descriptor name; the unique name is not used here.
            /// </summary>
            public ItemPropertyDescriptor(PropertyItem myProperty, Attribute[] attrs)
                : base(myProperty.GetName(), attrs)
            {
                item = myProperty;
            }

            public PropertyItem GetItem()
            {
                return item;
            }

            #region PropertyDescriptor specific
            public override bool CanResetValue(object component)
            {
                // Reset is never offered; ResetValue does nothing.
                return false;
            }

            public override Type ComponentType
            {
                get { return null; }
            }

            public override object GetValue(object component)
            {
                return item.GetValue();
            }

            public override string Description
            {
                get
                {
                    return item.GetDescription();
                }
            }

            public override string Category
            {
                get { return item.GetCategory(); }
            }

            public override string DisplayName
            {
                get
                {
                    return item.GetName();
                }
            }

            public override bool IsReadOnly
            {
                get { return item.IsReadOnly(); }
            }
            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                // False keeps every value shown as not changed from default.
                return false;
            }

            public override void SetValue(object component, object value)
            {
                item.SetValue(value);
            }

            public override Type PropertyType
            {
                // Derived from the current value each time; a null value gives object.
                get { return item.GetValue()?.GetType() ?? typeof(object); }
            }
            #endregion
        }

        /// <summary>
        /// Converter to show a Yes/No dropdown when custom properties are attached to a control.
        /// </summary>
        private class YesNoConverter : BooleanConverter
        {
            System.Type type;

            public YesNoConverter(System.Type type)
            {
                this.type = type;
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
            {
                // Returns a label whatever destinationType is asked for.
                if (!(bool)value)
                {

                    return YesNoValues.NoText;
                }
                else
                {
                    return YesNoValues.YesText;
                }

            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {

                // Exact match only: any text other than YesText, including other casing, becomes
                // false.
                return ((string)value == YesNoValues.YesText);
            }
        }

        /// <summary>
        /// Helper class to load custom string texts in boolean property dropdowns.
        /// </summary>
        private class YesNoValues
        {
            public static string YesText = "Yes";
            public static string NoText = "No";
        }

        /// <summary>
        /// Represents a custom property.
        /// </summary>        
        private class PropertyItem
        {
            /// <summary>
            /// Always keep this private to not to mess with caller events.
            /// </summary>
            private ValueChangedHandler valueChanged;

            /// <summary>
            /// Property name.
            /// </summary>
            private string propertyName;

            /// <summary>
            /// Unique name to identify this property from the caller.
            /// </summary>
            private string propertyUniqueName;


            /// <summary>
            /// Whether this property is read-only.
            /// </summary>
            private bool isReadOnly;

            /// <summary>
            /// Value of this object.
            /// </summary>
            private object propertyValue;

            /// <summary>
            /// Name of the category the property is shown under.
            /// </summary>
            private string propertyCategory;

            /// <summary>
            /// Object attached to this property.
            /// </summary>
            private object tag;

            /// <summary>
            /// Correpond a type to the properties created.
            /// </summary>
            private PropertyKind propertyKind;

            private string propertyDescription;

            private List<string> propertySelectionList;

            private IPropertyManager propertyManager;

            private bool isVisible = true;


            public PropertyItem(string sName, string uniqueName, object value, bool bReadOnly, bool bVisible, string category, string description, List<string> selectionList, IPropertyManager manager, ValueChangedHandler vChanged, PropertyKind dataType)
            {
                propertyName = sName;
                propertyUniqueName = uniqueName;
                propertyValue = value;
                isReadOnly = bReadOnly;
                isVisible = bVisible;
                propertyCategory = category;
                valueChanged = vChanged;
                propertyDescription = description;
                propertySelectionList = selectionList;
                propertyKind = dataType;

                propertyManager = manager;


            }

            /// <summary>
            /// Notifies that this property value has changed.
            /// </summary>
            private event ValueChangedHandler ValueChanged
            {
                add { valueChanged += value; }
                remove { valueChanged -= value; }
            }

            public PropertyKind GetKind()
            {
                return propertyKind;
            }

            public bool IsReadOnly()
            {
                return isReadOnly;
            }

            public string GetName()
            {
                return propertyName;
            }

            public string GetUniqueName()
            {
                return propertyUniqueName;
            }

            public string GetDescription()
            {
                return propertyDescription;
            }

            public void SetDescription(string description)
            {
                propertyDescription = description;
            }

            public string GetCategory()
            {
                return propertyCategory;
            }
            public bool IsVisible()
            {
                return isVisible;
            }

            public object GetValue()
            {

                // The grid shows the manager's view of the value, and GetRawValue bypasses the
                // manager.
                return propertyManager.GetValue(GetUniqueName(), propertyValue);
            }
            public void SetValue(object value)
            {

                object newValue;

                // The manager can refuse or replace the value. On false nothing is stored, the
                // manager is not told and no event is raised.
                if (propertyManager.TryGetValue(GetUniqueName(), value, out newValue))
                {
                    // Order: store, let the manager take the accepted value, then raise the event
                    // with that value as sender.
                    propertyValue = newValue;
                    propertyManager.SetValue(GetUniqueName(), propertyValue);
                    if (valueChanged != null)
                    {
                        valueChanged(newValue, GetUniqueName());
                    }
                }
            }
            /// <summary>
            /// Gets the object attached to this property.
            /// </summary>
            public object GetTag()
            {
                return tag;
            }
            /// <summary>
            /// Sets the object attached to this property.
            /// </summary>
            /// <param name="newTag"></param>
            public void SetTag(object newTag)
            {
                tag = newTag;
            }

            public List<string> GetSelectionList()
            {
                return propertySelectionList;
            }
            public void SetSelectionList(List<string> newList)
            {
                propertySelectionList = newList;
            }

            /// <summary>
            /// Gets the property value.
            /// </summary>
            /// <returns></returns>
            public object GetRawValue()
            {
                // Bypasses the manager, unlike GetValue.
                return propertyValue;
            }
            /// <summary>
            /// Sets the property value.
            /// </summary>
            /// <param name="value"></param>
            public void SetRawValue(object value)
            {
                // Bypasses the manager and raises no ValueChanged.
                propertyValue = value;
            }
        }

        private class DefaultPropertyManager : IPropertyManager
        {
            


            #region IPropertyManager Members

            public bool TryGetValue(string uniqueName, object value, out object valueToSet)
            {
                // Accepts every value unchanged.
                valueToSet = value;
                return true;
            }

            public object GetValue(string uniqueName, object currentValue)
            {
                // Shows the stored value as is.
                return currentValue;
            }

            /// <summary>
            /// Nothing to keep in step, because the value lives only in the PropertyItem.
            /// </summary>
            public void SetValue(string uniqueName, object value)
            {

            }

            #endregion
        }

        /// <summary>
        /// Allows the developer to define whether a custom property will validate new values or not.
        /// </summary>
        public interface IPropertyManager
        {
            /// <summary>
            /// Notifies if a new value of a property is being asked.
            /// </summary>
            /// <param name="uniqueName">Unique name of the custom property.</param>
            /// <param name="value">Value requested.</param>
            /// <param name="valueToSet">Returns a value to set ONLY when the valid paramter is true.</param>
            /// <returns>True if allowed to overwrite the value to set.</returns>
            bool TryGetValue(string uniqueName, object value, out object valueToSet);

            /// <summary>
            /// Tells the object containiner what is the current value of the property requested.
            /// </summary>
            /// <param name="uniqueName"></param>
            /// <param name="currentValue"></param>
            /// <returns></returns>
            object GetValue(string uniqueName, object currentValue);

            /// <summary>
            /// Notifies the object container a property value change has been allowed so the container can assume the new value accordingly.
            /// </summary>
            /// <param name="uniqueName"></param>
            /// <param name="value"></param>
            void SetValue(string uniqueName, object value);
        }

        /// <summary>
        /// Chooses the TypeConverter attached in GetProperties: none, SelectionConverter or
        /// YesNoConverter.
        /// </summary>
        private enum PropertyKind
        {
            Default,
            Selection,
            Boolean
        }

    }
}
