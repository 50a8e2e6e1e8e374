/*
 * Adds an extension method for any enum value that returns the text of its DescriptionAttribute,
 * or the member name when the member has no such attribute.
 */
using System;
using System.ComponentModel;

public static class ExtensionMethods {
    /// <summary>
    /// Gets the value of the DescriptionAttribute
    /// for an enum value
    /// </summary>
    public static string GetEnumDescription(this Enum en){
      Type type = en.GetType();
      // Enum.GetName returns null for a value that matches no named member, such as a combined
      // flags value, and that null is then returned.
      String fieldName = Enum.GetName(type, en);
      if (fieldName != null){
        System.Reflection.FieldInfo field = type.GetField(fieldName);
        if  (field != null){ 
          DescriptionAttribute attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
          if (attr != null){
            return attr.Description;
          }
        }
      }
      return fieldName;
    }
}
