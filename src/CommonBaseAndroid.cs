/*
 * Fills an object's public fields from a Java object on Android, fetching each value from the Java
 * field with the same name as the C# field through AndroidJavaObject.Get. Read starts at the
 * object itself and passes each field to the private Read. That method sends base types to
 * ReadBaseType, pairs array elements with the Java array by index, and recurses into nested
 * objects using the Java sub-object of the same name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using System.Linq;

[Serializable]
public class CommonBaseAndroid
{
  public void Read(AndroidJavaObject val)
  {
    System.Type t = this.GetType();
    FieldInfo[] fi = t.GetFields();
    foreach (FieldInfo f in fi)
    {
      Read(this, val, f);
    }
  }

  private void Read(System.Object obj, AndroidJavaObject val, FieldInfo f)
  {
    // Constants are skipped at any depth, as in CommonBase.
    if (f.IsLiteral)
      return;
    string str = f.FieldType.Name;
    if (IsBaseType(str) || IsBaseType(f.FieldType.BaseType.Name))
    {
      if (IsBaseType(f.FieldType.BaseType.Name))
        ReadBaseType(obj, val, f, f.FieldType.BaseType.Name);
      else
        ReadBaseType(obj, val, f, str);
    }
    else
    {
      System.Type t = f.FieldType;
      FieldInfo[] fi = t.GetFields();
      System.Object child = f.GetValue(obj);
      // List fields are left as they are; nothing is fetched for them.
      if (str == "List`1")
      {
      }
      else if (fi.Count() == 0)
      {
        Array childs = f.GetValue(obj) as Array;
        // The Java array is walked in step with the C# array by index, so it needs at least as
        // many elements as the C# array.
        AndroidJavaObject[] vals = val.Get<AndroidJavaObject[]>(f.Name);
        System.Object subChild = null;
        // Null elements get a fresh instance that is filled and stored back into the array; null
        // strings are left as they are.
        int index = -1;
        foreach (var tobj in childs)
        {
          index++;
          subChild = tobj;
          if (tobj == null)
          {
            if (childs.GetType().GetElementType() == typeof(string))
              continue;
            subChild = Activator.CreateInstance(childs.GetType().GetElementType());
          }
          System.Type tem = subChild.GetType();
          FieldInfo[] fit = tem.GetFields();
          foreach (FieldInfo fff in fit)
          {
            Read(subChild, vals[index], fff);
          }
          childs.SetValue(subChild, index);
        }
      }
      else
      {
        // The nested Java object is fetched by the field's name and used for all of the child's
        // fields, then the child is written back so struct fields keep the values read.
        AndroidJavaObject childVal = val.Get<AndroidJavaObject>(f.Name);
        foreach (FieldInfo fff in fi)
        {
          Read(child, childVal, fff);
        }
        f.SetValue(obj, child);
      }
    }
  }

  /// <summary>
  /// Only int, uint and float fields are fetched; other base types, such as a String or Boolean
  /// field, keep their current value.
  /// </summary>
  private void ReadBaseType(System.Object obj, AndroidJavaObject val, FieldInfo f, string type)
  {
    if (type == "int")
      f.SetValue(obj, val.Get<int>(f.Name));
    else if (type == "Int32")
      f.SetValue(obj, val.Get<int>(f.Name));
    else if (type == "uint" || type == "UInt32")
      f.SetValue(obj, val.Get<uint>(f.Name));
    else if (type == "Single")
      f.SetValue(obj, val.Get<float>(f.Name));
  }

  /// <summary>
  /// Same names as CommonBase.IsBaseType except "Char[,]" and "UInt32[]", so those types take the
  /// object branches here.
  /// </summary>
  public static bool IsBaseType(string type)
  {
    if (type == "int" || type == "uint" || type == "short" || type == "ushort"
        || type == "bool" || type == "bigint" || type == "float" || type == "String"
        || type == "text" || type == "datetime" || type == "Int16" || type == "UInt16"
        || type == "Int32" || type == "UInt32" || type == "Int64" || type == "UInt64"
        || type == "Boolean" || type == "Single" || type == "Byte" || type == "Byte[]"
        || type == "Char[]" || type == "Enum" || type == "Int32[]" || type == "Float[]"
        || type == "Single[]" )
      return true;
    return false;
  }
}
