/*
 * Reads and writes public properties of model objects by name through reflection, and pulls editor
 * metadata off their custom attributes: captions, edit flags, multi-creation settings, file masks,
 * base types, XML array item types and enum display values. Most lookups scan GetProperties() in
 * order, match the name with case-sensitive ==, and return from the first property and first
 * matching attribute, whichever GetCustomAttributes yields first. Misses give fixed defaults
 * (false, empty string, null, or true for edit permission) instead of throwing. A null source
 * object throws in every method except ChangeObjectProperty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using ValroRo.SiteModel;
using ValroRo.SiteModel.Attributes;
using System.ComponentModel;

namespace ManageProject.Helpers
{
    public class ReflectionHelper
    {
        /// <summary>
        /// Returns true only when a public property with exactly this name exists and SetValue
        /// finished; a null object or a null or empty name returns false before any reflection.
        /// SetValue itself is not guarded, so a read-only property, a value of the wrong type or an
        /// exception in the setter reaches the caller.
        /// </summary>
        static public bool ChangeObjectProperty(object _editingObject, string _propertyName, object _newValue)
        {
            if (_editingObject == null)
            {
                return false;
            }
            if (_propertyName == null || _propertyName == string.Empty)
            {
                return false;
            }
            PropertyInfo[] allProperties = _editingObject.GetType().GetProperties();
            foreach (PropertyInfo item in allProperties)
            {
                if (item.Name == _propertyName)
                {
                    // The null third argument is the index list, meaning a non-indexed property.
                    item.SetValue(_editingObject, _newValue, null);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Finds properties by their current value, not their name: each readable property is read
        /// and compared with == on object, which is reference equality. Boxed value types therefore
        /// never match, and a null _propertyOfObject matches every property whose value is null.
        /// Types from all XmlArrayItem attributes on all matching properties are collected,
        /// including null for an attribute without a Type. An indexed property or a throwing getter
        /// aborts the whole call, because GetValue runs on every readable property.
        /// </summary>
        static public List<Type> GetXMLArrayItemTypeOfProperty(object _sourceObject, object _propertyOfObject)
        {
            List<Type> retVal = new List<Type>();
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.GetValue(_sourceObject, null) == _propertyOfObject)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is XmlArrayItemAttribute)
                        {
                            XmlArrayItemAttribute fcat = attr as XmlArrayItemAttribute;
                            if (fcat != null)
                            {
                                retVal.Add(fcat.Type);
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns BaseClassType from the first FCBaseClass attribute on the named readable
        /// property, or null when the property is missing or has no such attribute.
        /// </summary>
        static public Type GetArrayBaseType(object _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is FCBaseClass)
                        {
                            FCBaseClass fcat = attr as FCBaseClass;
                            if (fcat != null)
                            {
                                return fcat.BaseClassType;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the AlowMultiCreation flag from the named property's FCTypeAttributes; false
        /// when the property or the attribute is missing.
        /// </summary>
        static public bool GetPropertyAllowMultiCreation(object _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is FCTypeAttributes)
                        {
                            FCTypeAttributes fcat = attr as FCTypeAttributes;
                            if (fcat != null)
                            {
                                return fcat.AlowMultiCreation;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same FCTypeAttributes lookup as GetPropertyAllowMultiCreation, returning
        /// MultiCreationBaseField as stored (which may itself be null); "" only when the property
        /// or attribute is missing.
        /// </summary>
        static public string GetPropertyMultiCreationBaseField(object _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is FCTypeAttributes)
                        {
                            FCTypeAttributes fcat = attr as FCTypeAttributes;
                            if (fcat != null)
                            {
                                return fcat.MultiCreationBaseField;
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Same lookup again, returning MultiCreationFileMask; "" when the property or attribute is
        /// missing.
        /// </summary>
        static public string GetPropertyMultiCreationFileMask(object _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is FCTypeAttributes)
                        {
                            FCTypeAttributes fcat = attr as FCTypeAttributes;
                            if (fcat != null)
                            {
                                return fcat.MultiCreationFileMask;
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Although the return type is object, the result is the PropertyInfo itself, not the
        /// property's value, so callers cast it to PropertyInfo. There is no CanRead check, so
        /// write-only properties are found too.
        /// </summary>
        static public object GetObjectProperty(object _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.Name == _propertyName)
                {
                    return property;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the property's current value, or null when no property has this name, so a null
        /// result cannot tell a missing property from a null value. There is no CanRead check: for
        /// a write-only property GetValue throws.
        /// </summary>
        static public object GetValueOfProperty(object _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.Name == _propertyName)
                {
                    return property.GetValue(_sourceObject, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns MediaOpenDialogMask from the named property's first FCTypeAttributes, even when
        /// that mask is null. Any exception while checking one property is caught and the loop
        /// moves on to the next, so a failing lookup ends in the default filter below.
        /// </summary>
        static public string GetMediaFileMask(BaseXMLClass editingObject, string propertyName)
        {
            PropertyInfo[] arrAllProperties = editingObject.GetType().GetProperties();
            for (int i = 0; i < arrAllProperties.Length; i++)
            {
                try
                {
                    if (arrAllProperties[i].CanRead == true && arrAllProperties[i].Name == propertyName)
                    {
                        object[] attrs = arrAllProperties[i].GetCustomAttributes(true);

                        foreach (object attr in attrs)
                        {
                            if (attr is FCTypeAttributes)
                            {
                                return (attr as FCTypeAttributes).MediaOpenDialogMask;

                            }
                        }
                    }
                }
                catch (Exception)
                { }

            }
            // Default in OpenFileDialog Filter format (description|pattern pairs), used when no
            // matching property carries FCTypeAttributes.
            return "Images (*.PNG;*.JPG;*.GIF;*SWF)|*.PNG;*.JPG;*.GIF;*.SWF|Mp3 files *.mp3|*.mp3";

        }

        /// <summary>
        /// Reads FCTypeAttributes from the class itself, not from a property, and returns its
        /// AttributeName; string.Empty when the class has none. Passing true also asks for
        /// inherited attributes.
        /// </summary>
        static public string GetClassName(BaseXMLClass editingObject)
        {
            Object[] objs = editingObject.GetType().GetCustomAttributes(true);
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i] is FCTypeAttributes)
                {
                    if (objs[i] is FCTypeAttributes)
                    {
                        return (objs[i] as FCTypeAttributes).AttributeName;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Property-level counterpart of GetClassName: the AttributeName of the named property's
        /// FCTypeAttributes, which PasswordEditorController shows as the editor's caption;
        /// string.Empty when absent.
        /// </summary>
        static public string GetPropertyCaption(BaseXMLClass _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is FCTypeAttributes)
                        {
                            FCTypeAttributes fcat = attr as FCTypeAttributes;
                            if (fcat != null)
                            {
                                return fcat.AttributeName;
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike the other flag readers this defaults to true: a name that matches nothing, or a
        /// property without FCTypeAttributes, counts as editable. Only an attribute with AlowEdit
        /// false makes the property read-only.
        /// </summary>
        static public bool GetPropertyallowEdit(BaseXMLClass _sourceObject, string _propertyName)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is FCTypeAttributes)
                        {
                            FCTypeAttributes fcat = attr as FCTypeAttributes;
                            if (fcat != null)
                            {
                                return fcat.AlowEdit;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one descriptor per readable property in GetProperties order and skips those
        /// marked Browsable(false). FieldCaption stays null when a property has no
        /// FCTypeAttributes.
        /// </summary>
        static public List<FancyPropertyDescriptor> GetClassDescription(object _sourceObject)
        {
            List<FancyPropertyDescriptor> retVal = new List<FancyPropertyDescriptor>();
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true)
                {
                    FancyPropertyDescriptor newDescriptor = new FancyPropertyDescriptor();
                    newDescriptor.FieldName = property.Name;
                    bool isBrowsable = true;

                    object[] attrs = property.GetCustomAttributes(true);

                    // Each matching attribute overwrites the earlier result, so if several are
                    // present the last Browsable and the last FCTypeAttributes seen decide.
                    foreach (object attr in attrs)
                    {
                        if (attr is BrowsableAttribute)
                        {
                            isBrowsable = (attr as BrowsableAttribute).Browsable;                            
                        }

                        if (attr is FCTypeAttributes)
                        {
                            newDescriptor.FieldCaption = (attr as FCTypeAttributes).AttributeName;
                        }                        
                    }
                    if(isBrowsable == true)
                    retVal.Add(newDescriptor);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Searches all EnumDisplayValue attributes on the named property for one whose EnumValue
        /// equals _strEnumItem (case-sensitive) and returns its DisplayValue. Example: with
        /// attributes (EnumValue "Left", DisplayValue "Align left") and ("Right", "Align right"),
        /// passing "Right" returns "Align right", while "right" or "Center" returns "".
        /// </summary>
        static public string GetEnumDisplayValue(BaseXMLClass _sourceObject, string _propertyName, string _strEnumItem)
        {
            PropertyInfo[] arrAllProperties = _sourceObject.GetType().GetProperties();
            foreach (PropertyInfo property in arrAllProperties)
            {
                if (property.CanRead == true && property.Name == _propertyName)
                {
                    object[] attrs = property.GetCustomAttributes(true);

                    foreach (object attr in attrs)
                    {
                        if (attr is EnumDisplayValueAttribute)
                        {
                            EnumDisplayValueAttribute fcat = attr as EnumDisplayValueAttribute;
                            if (fcat != null)
                            {
                                if (fcat.EnumValue == _strEnumItem)
                                {
                                    return fcat.DisplayValue;
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }
    }

    /// <summary>
    /// Row produced by GetClassDescription: FieldName is the property name used for reflection
    /// lookups, and FieldCaption is the display caption taken from FCTypeAttributes.
    /// </summary>
    public class FancyPropertyDescriptor
    {
        public string FieldName { get; set; }
        public string FieldCaption { get; set; }
    }
}
