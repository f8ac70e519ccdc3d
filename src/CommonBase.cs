/*
 * Fills an object's public fields from a BitStream by reflection, so a subclass's field list
 * itself defines the wire layout. Read walks the fields in the order GetFields returns them and
 * hands each one to the private Read. That method sends scalar and fixed-length array types to
 * ReadBaseType and recurses into lists, 2D arrays, object arrays and nested objects. Arrays and
 * nested objects must already be allocated before reading, since their present sizes decide how
 * many elements are consumed. IsBaseType holds the type names that count as scalars, and the byte
 * helpers split and join 16-bit words.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Linq;

[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public class CommonBase
{
  /// <summary>
  /// Write-once backing store: -1 marks it unset, and the setter stores a value only while it is
  /// still -1, so the first assignment of any other value sticks and every later one is dropped.
  /// </summary>
  private static int m_Hour = -1;
  public static int TimeOffset
  {
    get { return m_Hour; }
    set
    {
      if (m_Hour == -1)
        m_Hour = value;
    }
  }

  public virtual void Read(BitStream val)
  {
    System.Type t = this.GetType();
    FieldInfo[] fi = t.GetFields();
    foreach(FieldInfo f in fi)
    {
      if(f.IsLiteral == true)continue;
      Read(this, val, f);
    }
  }

  private void Read(System.Object obj, BitStream val, FieldInfo f) {
    // Constants carry no data, at any depth.
    if (f.IsLiteral) return;
    string str = f.FieldType.Name;
    // The declared type name and its base type name are both tried; for an enum field the base
    // type is System.Enum, whose name is "Enum", so enum fields are read as an int.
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
      // The list must already exist; its item count comes from a ushort prefix, so at most 65535
      // items, and new items are appended after any the list already holds.
      if (str == "List`1")
      {
        ushort itemCount = 0;
        itemCount = val.ReadUShort();
        for (ushort i = 0; i < itemCount; i++)
        {
          // Each item is created from the type of the list type's property at index 2, has its
          // public fields read recursively, and is then passed to Add through reflection.
          PropertyInfo[] propertyInfo = child.GetType().GetProperties();
          System.Object temp = Activator.CreateInstance(propertyInfo[2].PropertyType);
          var fields = propertyInfo[2].PropertyType.GetFields();

          foreach (FieldInfo fff in fields)
          {
            Read(temp, val, fff);
          }

          MethodInfo method = child.GetType().GetMethod("Add");
          method.Invoke(child, new object[] { temp });
        }
      }
      else if (str == "Byte[,]" || str == "byte[,]")
      {
        // The stream carries no dimensions: rows are read one at a time, GetLength(1) bytes each,
        // into the existing array in place, so a 3 by 4 array takes three reads of 4 bytes and
        // needs no SetValue.
        Byte[,] byteArray = child as Byte[,];
        Byte[] byteTempArray = new Byte[byteArray.GetLength(1)];
        for (int i = 0; i < byteArray.GetLength(0); i++)
        {
          byteTempArray = val.ReadBytes(byteArray.GetLength(1));
          for (int j = 0; j < byteArray.GetLength(1); j++)
            byteArray[i, j] = byteTempArray[j];
        }
        byteTempArray = null;
      }
      else if (str == "Int32[,]" || str == "int[,]")
      {
        // Same row-by-row in-place fill as the byte case, using one ReadInts call per row.
        int[,] intArray = child as int[,];
        int[] intTempArray = new int[intArray.GetLength(1)];
        for (int i = 0; i < intArray.GetLength(0); i++)
        {
          intTempArray = val.ReadInts(intArray.GetLength(1));
          for (int j = 0; j < intArray.GetLength(1); j++)
            intArray[i, j] = intTempArray[j];
        }
        intTempArray = null;
      }
      else if (fi.Count() == 0)
      {
        // Reached for types with no public fields; an array of reference types casts to object[]
        // and has null slots filled with new instances of its element type, while anything else
        // has the fields of its runtime object read.
        object[] childs = f.GetValue(obj) as object[];
        System.Object subChild = null;
        System.Object tobj = null;

        if (childs == null)
        {
          tobj = f.GetValue(obj);
          subChild = tobj;

          System.Type tem = subChild.GetType();
          FieldInfo[] fit = tem.GetFields();
          foreach (FieldInfo fff in fit)
            Read(subChild, val, fff);
        }
        else
        {
          for (int i = 0; i < childs.Length; i++)
          {
            if (childs.GetValue(i) == null)
            {
              childs.SetValue( Activator.CreateInstance(childs.GetType().GetElementType()), i);
            }

            tobj = childs.GetValue(i);
            subChild = tobj;

            System.Type ttem = subChild.GetType();
            FieldInfo[] fis = ttem.GetFields();
            foreach (FieldInfo fff in fis)
              Read(subChild, val, fff);
          }
        }
      }
      else
      {
        foreach (FieldInfo fff in fi) {
          Read(child, val, fff);
        }
        // For a struct field GetValue returns a boxed copy, so without this write-back the values
        // just read would be lost.
        f.SetValue(obj, child);
      }
    }
  }

  /// <summary>
  /// Maps one type name to one stream read; arrays take their length from the array the field
  /// already holds and are replaced by the newly read one, and a name with no branch leaves both
  /// field and stream untouched.
  /// </summary>
  private void ReadBaseType(System.Object obj, BitStream val, FieldInfo f, string type)
  {
    if (type == "int")
		f.SetValue(obj, val.ReadInt());
    else if (type == "uint")
		f.SetValue(obj, val.ReadUInt());
    else if (type == "short")
		f.SetValue(obj, val.ReadShort());
    else if (type == "ushort" || type == "UInt16")
		f.SetValue(obj, val.ReadUShort());
    else if( type == "bool" || type == "Boolean" )
		f.SetValue(obj, (val.ReadInt() == 0)?false:true);
    else if (type == "float")
		f.SetValue(obj, val.ReadSingle());
    else if (type == "String")
    {
      ushort len = 0;
      // Strings carry a ushort length prefix, so a 5-character string is read as the count 5
      // followed by its characters.
      len = val.ReadUShort();
      f.SetValue(obj, (val.ReadString(len)));
    }
    else if (type == "text")
		f.SetValue(obj, (val.ReadString(100)));
    else if (type == "Int16")
		f.SetValue(obj, val.ReadShort());
    else if (type == "Int32")
		f.SetValue(obj, val.ReadInt());
    else if (type == "Int32[]")
    {
      Array temp = f.GetValue(obj) as Array;
      f.SetValue(obj,val.ReadInts(temp.Length) );
    }
    else if (type == "UInt32[]")
    {
      Array temp = f.GetValue(obj) as Array;
      f.SetValue(obj,val.ReadUInts(temp.Length) );
    }
    else if (type == "UInt32")
		f.SetValue(obj, val.ReadUInt());
    else if (type == "Int64")
		f.SetValue(obj, val.ReadInt64());
    else if (type == "UInt64")
      f.SetValue(obj, unchecked((ulong)val.ReadInt64()));
    else if (type == "Single")
		f.SetValue(obj, val.ReadSingle());
    else if (type == "Byte")
		f.SetValue(obj, val.ReadByte());
    else if (type == "Byte[]")
    {
      System.Array tem = f.GetValue(obj) as Array;
      f.SetValue(obj, val.ReadBytes(tem.Length));
    }
    else if (type == "Char[]")
    {
      System.Array tem = f.GetValue(obj) as Array;
      f.SetValue(obj, val.ReadChars(tem.Length));
    }
    else if (type == "Char[,]")
    {
      // Filled in place row by row like the 2D byte and int arrays, GetLength(1) chars per row.
      char[,] charArray = f.GetValue(obj) as char[,];
      for (int i = 0; i < charArray.GetLength(0); i++)
      {
        char[] charTempArray = val.ReadChars(charArray.GetLength(1));
        for (int j = 0; j < charArray.GetLength(1); j++)
          charArray[i, j] = charTempArray[j];
      }
    }
    else if (type == "Enum")
		f.SetValue(obj, val.ReadInt());
    else if (type == "Float[]" || type == "Single[]")
    {
      System.Array tem = f.GetValue(obj) as Array;
      f.SetValue(obj, (val.ReadSingles(tem.Length)));
    }
  }

  /// <summary>
  /// Names are compared exactly and case-sensitively against Type.Name, so an int field arrives
  /// here as "Int32".
  /// </summary>
  public static bool IsBaseType(string type)
  {
    if (type == "int" || type == "uint" || type == "short" || type == "ushort"
        || type == "bool" || type == "bigint" || type == "float" || type == "String"
        || type == "text" || type == "datetime" || type == "Int16" || type == "UInt16"
        || type == "Int32" || type == "UInt32" || type == "Int64" || type == "UInt64"
        || type == "Boolean" || type == "Single" || type == "Byte" || type == "Byte[]"
        || type == "Char[]" || type == "Enum" || type == "Int32[]" || type == "Float[]"
        || type == "Single[]" || type == "Char[,]" || type == "UInt32[]")
      return true;
    return false;
  }

	/// <summary>
	/// For 0x1234, LoByte gives 0x34 and HiByte gives 0x12; bits above the low 16 are ignored.
	/// </summary>
	public static byte LoByte( uint x )	{		return (byte)(x&0xff);	}
	public static byte HiByte( uint x )	{		return (byte)((x>>8)&0xff);	}

	/// <summary>
	/// Puts a in the low byte and b in the high byte: MAKEWORD(0x34, 0x12) is 0x1234, and a b of
	/// 0x80 or more gives a negative short, e.g. MAKEWORD(0, 0x80) is -32768.
	/// </summary>
	public static short MAKEWORD(byte a, byte b)
	{
		return (short)(   ((byte)(a & 0xff)) | ((short)((byte)(b & 0xff))) << 8 );
	}
}
