/*
 * Pairs a display string with a value for list binding. The display column is titled "Element
 * name" and the value is hidden from browsers of the properties. The static methods build one
 * entry per member of an enum type. The type comes from a type argument, from a boxed value's
 * runtime type, or from the current value of a named property, whose entries may take their text
 * from ReflectionHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ManageProject.Helpers
{
    public class DisplayValue<TypeValue>
    {
        [DisplayName("Element name")]
        public string Display { get; set; }

        [Browsable(false)]
        public TypeValue Value { get; set; }

        /// <summary>
        /// Static members of a generic class must be called through a closed type, such as
        /// DisplayValue&lt;int&gt;.GetFromEnum&lt;Color&gt;(); TypeValue plays no part in the
        /// result.
        /// </summary>
        public static List<DisplayValue<T>> GetFromEnum<T>()
        {
            List<DisplayValue<T>> result = new List<DisplayValue<T>>();
            Array arr = Enum.GetValues(typeof(T));
            for (int i = 0; i < arr.Length; i++)
            {
                DisplayValue<T> dv = new DisplayValue<T>() { Display = arr.GetValue(i).ToString(), Value = (T)arr.GetValue(i) };
                result.Add(dv);
            }
            return result;
        }
        
        /// <summary>
        /// The argument must be a non-null enum value: its runtime type picks the enum, and a
        /// non-enum type makes Enum.GetValues throw.
        /// </summary>
        public static List<DisplayValue<object>> GetFromObjectProperty(object property)
        {
            List<DisplayValue<object>> result = new List<DisplayValue<object>>();
            Array arr = Enum.GetValues(property.GetType());
            for (int i = 0; i < arr.Length; i++)
            {
                DisplayValue<object> dv = new DisplayValue<object>() { Display = arr.GetValue(i).ToString(), Value = arr.GetValue(i) };
                result.Add(dv);
            }
            return result;
        }

        /// <summary>
        /// The property's current value must be a non-null enum, and _obj must be a BaseXMLClass or
        /// the cast throws.
        /// </summary>
        public static List<DisplayValue<object>> GetFromObjectProperty(object _obj,string _propName)
        {
            List<DisplayValue<object>> result = new List<DisplayValue<object>>();
            object property = ReflectionHelper.GetValueOfProperty(_obj, _propName);
            Array arr = Enum.GetValues(property.GetType());
            for (int i = 0; i < arr.Length; i++)
            {
                string displayValue = ReflectionHelper.GetEnumDisplayValue((ValroRo.SiteModel.BaseXMLClass)_obj, _propName, arr.GetValue(i).ToString());
                // An empty text from ReflectionHelper falls back to the member name, so every
                // entry has a visible label.
                if (displayValue == String.Empty)
                {
                    displayValue = arr.GetValue(i).ToString();
                }

                DisplayValue<object> dv = new DisplayValue<object>() { Display = displayValue, Value = arr.GetValue(i) };
                result.Add(dv);
            }
            return result;
        }
    }
}
