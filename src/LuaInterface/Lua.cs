/*
 * Bridges a native Lua state and C# objects. Each Lua instance creates its own state, records it
 * in static maps keyed by the state pointer, and installs a global table named after the instance.
 * C# values enter Lua through PutValueFromLuaStack, which pushes primitives directly and registers
 * other objects in a reference-counted temporary table under a sequence key. Values come back
 * through GetValueFromLuaStack, which reads that key out of userdata memory. The static __Index,
 * __NewIndex, __CALL and __GC handlers receive only a state pointer, find the owning instance
 * through m_luaInstance, and use reflection to read members, assign them, call a matching
 * overload, or release an entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
	public partial class Lua
	{
		const string m_strTemporaryVarTblSurfix = ".meta.table";
		LuaCSFunction m_luaTemporaryVarIndex;
		LuaCSFunction m_luaTemporaryVarNewIndex;
		LuaCSFunction m_luaTemporaryVarGC;
		readonly IntPtr m_luaState;
		readonly string m_luaGlueName;
		readonly LuaCSFunction m_luaError;
		readonly LuaErrorReport m_luaErrorReport;
		/// <summary>
		/// Next key handed to a newly registered temporary object; it starts at 1 and is only ever
		/// incremented, so a key is not reused while this instance lives.
		/// </summary>
		int m_luaTemporaryObjectSeq = 1;
		/// <summary>
		/// Maps a registered object, or for a null value its declared Type, to its entry. Lookup
		/// uses the key's Equals and GetHashCode, so objects that compare equal share one entry and
		/// one reference count.
		/// </summary>
		Dictionary<object, TemporaryObjectTable> m_luaTemporaryObjectTbl = new Dictionary<object, TemporaryObjectTable>();
		/// <summary>
		/// Reverse map from sequence key to the dictionary key used above, so a key read back from
		/// Lua userdata can find its entry; DelTemporaryVar and GetTemporaryVar both go through it.
		/// </summary>
		Dictionary<long, object> m_luaReverseTemporaryObjectTbl = new Dictionary<long, object>();





		/// <summary>
		/// The native state is created and registered first. If luaL_newstate fails, the
		/// constructor returns at once, leaving m_luaGlueName null and no metatable registered; the
		/// finalizer then finds neither a name to remove nor a state to close.
		/// </summary>
		public Lua(string luaName, LuaErrorReport luaErrorReport = null)
		{
			m_luaState = AddLuaTbl(luaName, this);
			if (m_luaState == IntPtr.Zero)
			{
				return;
			}

			m_luaGlueName = luaName;

			// The glue name has to be stored before this call, because RegisterMetaTable receives
			// it as its argument.
			RegisterMetaTable(m_luaGlueName);
			m_luaError = LuaErrorFunction;
			m_luaErrorReport = luaErrorReport;
		}

		/// <summary>
		/// Static registries shared by every instance. All are keyed by the raw state pointer
		/// except m_luaGlTbl, which maps a glue name to its state; static handlers called from Lua
		/// get only the pointer and use these maps to get back to their data.
		/// </summary>
		static Dictionary<IntPtr, Lua> m_luaInstance = new Dictionary<IntPtr, Lua>();
		static Dictionary<string, IntPtr> m_luaGlTbl = new Dictionary<string, IntPtr>();
		/// <summary>
		/// Per state: a bound name to its sequence number, and that sequence number to its
		/// IBindBase. The AccessMeta helpers look a name up in the first map and dispatch through
		/// the second.
		/// </summary>
		static Dictionary<IntPtr, Dictionary<string, int>> m_luaLocalTbl = new Dictionary<IntPtr, Dictionary<string, int>>();
		static Dictionary<IntPtr, Dictionary<int, IBindBase>> m_luaLocalObjTbl = new Dictionary<IntPtr, Dictionary<int, IBindBase>>();

		/// <summary>
		/// Shared by all states, so a sequence number identifies at most one binding across every
		/// state.
		/// </summary>
		static int m_luaFuncSeq = 1;





		/// <summary>
		/// Converts the Lua value at index to R by testing R itself, without first checking the
		/// value's Lua type. Returns null when no branch produces a value. Every type in the long
		/// numeric list is read through lua_tonumber as a double and then converted.
		/// </summary>
		static object GetValueFromLuaStack<R>(IntPtr luaState, int index, Lua lua)
		{
			Type type = typeof(R);
			if (type == typeof(Char) || type == typeof(SByte) || type == typeof(Byte) ||
			type == typeof(Int16) || type == typeof(UInt16) || type == typeof(Int32) ||
			type == typeof(UInt32) || type == typeof(Int64) || type == typeof(Single) ||
			type == typeof(UInt64) || type == typeof(Int16) || type == typeof(Int32) ||
			type == typeof(UInt16) || type == typeof(UInt32) || type == typeof(Decimal) ||
			type == typeof(Double))
			{
				// Char goes through an int cast because Convert.ChangeType cannot turn a double
				// into a char, so 65.0 becomes 'A'. Other types use ChangeType, which rounds to
				// even: 2.5 read as Int32 gives 2.
				return type == typeof(Char) ? (char)(int)LuaDLL.lua_tonumber(luaState, index) : Convert.ChangeType(LuaDLL.lua_tonumber(luaState, index), type);
			}
			else if (type == typeof(Int64))
			{
				return Convert.ToInt64(LuaDLL.lua_tostring(luaState, index));
			}
			else if (type == typeof(UInt64))
			{
				return Convert.ToUInt64(LuaDLL.lua_tostring(luaState, index));
			}
			else if (type == typeof(String))
			{
				return LuaDLL.lua_tostring(luaState, index);
			}
			else if (type == typeof(Boolean))
			{
				return Convert.ChangeType(LuaDLL.lua_toboolean(luaState, index), type);
			}			
			else if (type == typeof(IntPtr))
			{
				return Convert.ChangeType(LuaDLL.lua_touserdata(luaState, index), type);
			}
			else if (type == typeof(Byte[]))
			{
				int len = 0;
				// lua_tolstring returns both a pointer and a length, so the copy keeps embedded
				// zero bytes. A null pointer, meaning the value is neither a string nor a number,
				// falls through to return null.
				IntPtr bytePtr = LuaDLL.lua_tolstring(luaState, index, out len);
				if (bytePtr != IntPtr.Zero)
				{
					byte[] result = new byte[len];
					Marshal.Copy(bytePtr, result, 0, len);
					return result;
				}
			}
			else if (type.IsEnum)
			{
				// Enums are read by truncating the number to int, so 3.9 yields the member whose
				// value is 3.
				return Enum.ToObject(typeof(R), (int)LuaDLL.lua_tonumber(luaState, index));
			}
			else if (type == typeof(LuaCallback))
			{
				// A value that is not a function yields null rather than a callback.
				if (LuaDLL.lua_type(luaState, index) != LuaTypes.LUA_TFUNCTION)
				{
					return null;
				}
				// A copy of the function is left on top of the stack before the LuaCallback is
				// built from the state; the original stays at index.
				LuaDLL.lua_pushvalue(luaState, index);
				return new LuaCallback(luaState);
			}
			else if (type is object)
			{
				if (LuaDLL.lua_type(luaState, index) == LuaTypes.LUA_TUSERDATA)
				{
					// The userdata block is read as a TemporaryIntPtrTable, whose m_varkey is the
					// key issued by AddTemporaryVar.
					TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
						Marshal.PtrToStructure(LuaDLL.lua_touserdata(luaState, index), typeof(TemporaryIntPtrTable));

					object r = null;
					lua.GetTemporaryVar(temporaryIntPtrTbl.m_varkey, ref r);

					return (R)r;
				}
				else if (LuaDLL.lua_type(luaState, index) == LuaTypes.LUA_TNUMBER)
				{
					// A number is treated as a binding sequence number in this state's
					// m_luaLocalObjTbl, and that binding's GetVar result is returned. An unknown
					// number is logged and yields null.
					int func_seq = Convert.ToInt32(LuaDLL.lua_tonumber(luaState, index));
                    try {
                        return m_luaLocalObjTbl[luaState][func_seq].GetVar();
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.ToString());
                    }

				}
			}

			return null;
		}
        /// <summary>
        /// Variant used by the reflection paths. It dispatches on the Lua type actually on the
        /// stack, then on the requested type, and returns null for any pairing it does not handle,
        /// such as a Lua string requested as Int32.
        /// </summary>
        static object GetValueFromLuaStack(IntPtr luaState, int index, Lua lua ,Type type)
        {
            LuaTypes st = LuaDLL.lua_type(luaState, index);
            if (st== LuaTypes.LUA_TNUMBER)
            {
                // Enums truncate through an int cast, while other numbers go through
                // Convert.ChangeType, which rounds: 3.7 becomes enum value 3 but Int32 4.
                if (type.IsEnum)
                {
                    return Enum.ToObject(type, (int)LuaDLL.lua_tonumber(luaState, index));
                }
                else if (type == typeof(Char))
                {
                    return (char)(int)LuaDLL.lua_tonumber(luaState, index);
                }
                else
                {
                    return Convert.ChangeType(LuaDLL.lua_tonumber(luaState, index), type);
                }
            }
            else if (st == LuaTypes.LUA_TSTRING)
            {
                if (type == typeof(Byte[]))
                {
                    int len = 0;
                    IntPtr bytePtr = LuaDLL.lua_tolstring(luaState, index, out len);
                    if (bytePtr != IntPtr.Zero)
                    {
                        byte[] result = new byte[len];
                        Marshal.Copy(bytePtr, result, 0, len);
                        return result;
                    }
                }
                else if (type == typeof(String))
                {
                    return LuaDLL.lua_tostring(luaState, index);
                }
            }
            
            else if (st == LuaTypes.LUA_TFUNCTION)
            {
                if (type == typeof(LuaCallback))
                {
                    LuaDLL.lua_pushvalue(luaState, index);
                    return new LuaCallback(luaState);
                }
            }
            else if (st == LuaTypes.LUA_TBOOLEAN)
            {
                // Booleans are converted to whatever type was requested; Boolean itself passes
                // through unchanged.
                return Convert.ChangeType(LuaDLL.lua_toboolean(luaState, index), type);
            }

            else if (st == LuaTypes.LUA_TUSERDATA)
            {
                // Full userdata is taken to be a temporary-object handle. The stored object is
                // returned as is, without being checked against type.
                TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
                    Marshal.PtrToStructure(LuaDLL.lua_touserdata(luaState, index), typeof(TemporaryIntPtrTable));

                object r = null;
                lua.GetTemporaryVar(temporaryIntPtrTbl.m_varkey, ref r);

                return r;
            }
            else if (st == LuaTypes.LUA_TLIGHTUSERDATA)
            {
                // Light userdata is returned as the raw pointer, converted to type.
                return Convert.ChangeType(LuaDLL.lua_touserdata(luaState, index), type);
            }
      
            return null;
        }


		/// <summary>
		/// Pushes r according to R and returns how many values were pushed: 1 on success, 0 when
		/// nothing could be pushed. Callers hand this count back to Lua.
		/// </summary>
		static int PutValueFromLuaStack<R>(IntPtr luaState, R r, Lua lua, bool nullProcess = true)
		{
			Type type = typeof(R);
			if (type == typeof(Char) || type == typeof(SByte) || type == typeof(Byte) ||
			type == typeof(Int16) || type == typeof(UInt16) || type == typeof(Int32) ||
			type == typeof(UInt32) || type == typeof(Int64) || type == typeof(UInt64) ||
			type == typeof(Single) || type == typeof(Int16) || type == typeof(Int32) ||
			type == typeof(UInt16) || type == typeof(UInt32) || type == typeof(Double) ||
			type == typeof(Decimal))
			{
				// Every numeric type becomes a Lua double; Char is first widened to its code, so
				// 'A' is pushed as 65.
				LuaDLL.lua_pushnumber(luaState, type == typeof(Char) ? (double)Convert.ToInt32(r) : Convert.ToDouble(r));
				return 1;
			}
			else if (type == typeof(UInt64) || type == typeof(Int64))
			{
				LuaDLL.lua_pushstring(luaState, Convert.ToString(r));
				return 1;
			}
			else if (type == typeof(String))
			{
				// A null string is pushed as nil instead of being converted.
				if (r == null)
				{
					LuaDLL.lua_pushnil(luaState);
					return 1;
				}

				LuaDLL.lua_pushstring(luaState, Convert.ToString(r));
				return 1;
			}
			else if (type == typeof(Boolean))
			{
				LuaDLL.lua_pushboolean(luaState, Convert.ToBoolean(r));
				return 1;
			}
			else if (type == typeof(IntPtr))
			{
				// Pointers go in as light userdata. The cast through object is needed because C#
				// does not allow a type parameter to be cast straight to IntPtr.
				LuaDLL.lua_pushlightuserdata(
					luaState, (IntPtr)(object)r);
				return 1;
			}
			else if (type.IsEnum)
			{
				LuaDLL.lua_pushnumber(luaState, Convert.ToDouble(r));
				return 1;
			}
			else if (type is object)
			{
				// Equals(null) also catches objects whose Equals override reports equality with
				// null. With nullProcess false, a null value is not pushed as nil; it is
				// registered under its type like any other object.
				if (r == null || r.Equals(null))
				{
					if (nullProcess)
					{
						LuaDLL.lua_pushnil(luaState);
						return 1;
					}
				}

				// The object is registered, or its count is raised, and then pushed as a handle.
				// If the push fails, the registration is undone so the reference count stays
				// matched to live handles.
				long seq = 0;
                if (lua.AddTemporaryVar<R>(r, ref seq)){
					if (lua.PushTemporaryVar(seq))
					{
						return 1;
					}
					else
					{
						lua.DelTemporaryVar(seq);
					}
                }              
			}

			// Reached when registration or the push fails; 0 tells the caller that nothing was
			// pushed.
			return 0;
		}
		/// <summary>
		/// Same conversions as the generic form, driven by an explicit type: a declared field,
		/// property, return or element type.
		/// </summary>
		static int PutValueFromLuaStack(IntPtr luaState, object r, Lua lua, Type type , bool nullProcess = true)
		{
			if (type == typeof(Char) || type == typeof(SByte) || type == typeof(Byte) ||
			type == typeof(Int16) || type == typeof(UInt16) || type == typeof(Int32) ||
			type == typeof(UInt32) || type == typeof(Int64) || type == typeof(UInt64) ||
			type == typeof(Single) || type == typeof(Int16) || type == typeof(Int32) ||
			type == typeof(UInt16) || type == typeof(UInt32) || type == typeof(Double) ||
			type == typeof(Decimal))
			{
				LuaDLL.lua_pushnumber(luaState, type == typeof(Char) ? (double)Convert.ToInt32(r) : Convert.ToDouble(r));
				return 1;
			}
			else if ( type == typeof(Int64) || type == typeof(UInt64) )
			{
				LuaDLL.lua_pushstring(luaState, Convert.ToString(r));
				return 1;
			}
			else if (type == typeof(String))
			{
				// Unlike the generic form, a null string is not pushed as nil here; it goes
				// through Convert.ToString.
				LuaDLL.lua_pushstring(luaState, Convert.ToString(r));
				return 1;
			}
			else if (type == typeof(Boolean))
			{
                // A null boxed Boolean is pushed as nil rather than converted.
                if(r==null){
                    LuaDLL.lua_pushnil(luaState);
                    return 1;
                }

				LuaDLL.lua_pushboolean(luaState, Convert.ToBoolean(r));
				return 1;
			}
			else if (type == typeof(IntPtr))
			{
				LuaDLL.lua_pushlightuserdata(
					luaState, (IntPtr)r);
				return 1;
			}
			else if (type.IsEnum)
			{
				LuaDLL.lua_pushnumber(luaState, Convert.ToDouble(r));
				return 1;
			}
			else if (type is object)
			{
				if (r == null || r.Equals(null))
				{
					if (nullProcess)
					{
						LuaDLL.lua_pushnil(luaState);
						return 1;
					}
				}

				long seq = 0;
                // The recorded type comes from the runtime object, or from type when r is null.
                if (lua.AddTemporaryVar(r,type, ref seq)){
					if (lua.PushTemporaryVar(seq))
					{
						return 1;
					}
					else
					{
						lua.DelTemporaryVar(seq);
					}
                }              
			}

			return 0;
		}


		/// <summary>
		/// Decides whether the Lua value at index can bind to a parameter of type; GetMethod uses
		/// it to pick an overload. Numbers match every numeric type and enums, strings match String
		/// and Byte[], and nil matches any type, value types included.
		/// </summary>
		static bool CompareTypeFromLuaStack(IntPtr luaState, Lua lua, int index, Type type)
		{
			LuaTypes ty = LuaDLL.lua_type(luaState, index);
			if (ty == LuaTypes.LUA_TNUMBER)
			{
				if (type == typeof(Char) || type == typeof(SByte) || type == typeof(Byte) ||
				type == typeof(Int16) || type == typeof(UInt16) || type == typeof(Int32) ||
				type == typeof(UInt32) || type == typeof(Int64) || type == typeof(UInt64) ||
				type == typeof(Single) || type == typeof(Int16) || type == typeof(Int32) ||
				type == typeof(UInt16) || type == typeof(UInt32) || type == typeof(Double) ||
				type == typeof(Decimal) || type.IsEnum)
				{
					return true;
				}
			}	// LuaTypes.LUA_TNUMBER	
			
			else if (ty == LuaTypes.LUA_TSTRING)
			{
				if (type == typeof(String) || type == typeof(Byte[]))
				{
					return true;
				}
			}		// LuaTypes.LUA_TSTRING
			
			else if (ty == LuaTypes.LUA_TFUNCTION)
			{
				if (type == typeof(LuaCallback))
				{
					return true;
				}
			}		// LuaTypes.LUA_TFUNCTION

			else if (ty == LuaTypes.LUA_TBOOLEAN)
			{
				if (type == typeof(Boolean))
				{
					return true;
				}
			}		// LuaTypes.LUA_TBOOLEAN

			else if (ty == LuaTypes.LUA_TUSERDATA)
			{
				// For full userdata, the registered object's recorded type is checked with
				// IsAssignableFrom, so a parameter typed as a base class or interface accepts it;
				// a stored List<int> matches IEnumerable. An unknown key makes the match fail.
				TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
					Marshal.PtrToStructure(LuaDLL.lua_touserdata(luaState, index), typeof(TemporaryIntPtrTable));

				object r = null;
				Type t = null;
				if (!lua.GetTemporaryVar(temporaryIntPtrTbl.m_varkey, ref r, ref t))
				{
					return false;
				}

				return type.IsAssignableFrom(t);
			}		// LuaTypes.LUA_TUSERDATA

			else if (ty == LuaTypes.LUA_TLIGHTUSERDATA)
			{
				if (type == typeof(IntPtr))
				{
					return true;
				}
			}		// LuaTypes.LUA_TLIGHTUSERDATA

			else if (ty == LuaTypes.LUA_TNIL)
			{
				if ( type is object )
                {
                    return true;
				}
			}

			return false;
		}




		/// <summary>
		/// Throws KeyNotFoundException if luaState does not belong to a currently registered
		/// instance.
		/// </summary>
		public static Lua GetLuaInstance(IntPtr luaState)
		{
			return m_luaInstance[luaState];
		}
		/// <summary>
		/// Registers r for Lua, or adds a reference to an existing registration, and returns its
		/// key in seq. A null r is keyed by typeof(T), so every null of the same T shares one
		/// entry. TemporaryObjectTable is a struct, so after the count is raised the copy must be
		/// written back to the dictionary.
		/// </summary>
		public bool AddTemporaryVar<T>(T r, ref long seq)
		{
			try
			{
				if ((r != null && m_luaTemporaryObjectTbl.ContainsKey(r)) ||
					(r == null && m_luaTemporaryObjectTbl.ContainsKey(typeof(T))))
				{
					if (r == null)
					{
						TemporaryObjectTable temporaryObjectTbl = m_luaTemporaryObjectTbl[typeof(T)];
						temporaryObjectTbl.m_ref++;
						seq = temporaryObjectTbl.m_varkey;
						m_luaTemporaryObjectTbl[temporaryObjectTbl.m_type] = temporaryObjectTbl;
					}
					else
					{
						TemporaryObjectTable temporaryObjectTbl = m_luaTemporaryObjectTbl[r];
						temporaryObjectTbl.m_ref++;
						seq = temporaryObjectTbl.m_varkey;
						m_luaTemporaryObjectTbl[r] = temporaryObjectTbl;
					}
				}
				else
				{
					TemporaryObjectTable temporaryObjectTbl;
					temporaryObjectTbl.m_ref = 1;
					// New entries start with one reference and take the next key; the first object
					// registered gets key 1, and the next distinct one gets key 2.
					temporaryObjectTbl.m_varkey = m_luaTemporaryObjectSeq++;
					temporaryObjectTbl.m_object = r;

					if (r == null)
					{
						temporaryObjectTbl.m_type = typeof(T);
						m_luaTemporaryObjectTbl[temporaryObjectTbl.m_type] = temporaryObjectTbl;
						// The reverse map stores the same dictionary key, the Type for a null and
						// the object otherwise, so DelTemporaryVar can find the entry again.
						m_luaReverseTemporaryObjectTbl[temporaryObjectTbl.m_varkey] = temporaryObjectTbl.m_type;
					}
					else
					{
						temporaryObjectTbl.m_type = r.GetType();
						m_luaTemporaryObjectTbl[r] = temporaryObjectTbl;
						m_luaReverseTemporaryObjectTbl[temporaryObjectTbl.m_varkey] = r;
					}
					seq = temporaryObjectTbl.m_varkey;
				}
				return true;
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return false;
			}
		}

        /// <summary>
        /// Same as the generic AddTemporaryVar, for callers that hold a runtime Type instead of a
        /// type argument; type matters only when r is null.
        /// </summary>
        public bool AddTemporaryVar(object r,System.Type type, ref long seq)
        {
            try
            {
                if ((r != null && m_luaTemporaryObjectTbl.ContainsKey(r)) ||
                    (r == null && m_luaTemporaryObjectTbl.ContainsKey(type)))
                {
                    if (r == null)
                    {
                        TemporaryObjectTable temporaryObjectTbl = m_luaTemporaryObjectTbl[ type];
                        temporaryObjectTbl.m_ref++;
                        seq = temporaryObjectTbl.m_varkey;
                        m_luaTemporaryObjectTbl[temporaryObjectTbl.m_type] = temporaryObjectTbl;
                    }
                    else
                    {
                        TemporaryObjectTable temporaryObjectTbl = m_luaTemporaryObjectTbl[r];
                        temporaryObjectTbl.m_ref++;
                        seq = temporaryObjectTbl.m_varkey;
                        m_luaTemporaryObjectTbl[r] = temporaryObjectTbl;
                    }
                }
                else
                {
                    TemporaryObjectTable temporaryObjectTbl;
                    temporaryObjectTbl.m_ref = 1;
                    temporaryObjectTbl.m_varkey = m_luaTemporaryObjectSeq++;
                    temporaryObjectTbl.m_object = r;

                    if (r == null)
                    {
                        temporaryObjectTbl.m_type = type;
                        m_luaTemporaryObjectTbl[temporaryObjectTbl.m_type] = temporaryObjectTbl;
                        m_luaReverseTemporaryObjectTbl[temporaryObjectTbl.m_varkey] = temporaryObjectTbl.m_type;
                    }
                    else
                    {
                        temporaryObjectTbl.m_type = r.GetType();
                        m_luaTemporaryObjectTbl[r] = temporaryObjectTbl;
                        m_luaReverseTemporaryObjectTbl[temporaryObjectTbl.m_varkey] = r;
                    }
                    seq = temporaryObjectTbl.m_varkey;
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                return false;
            }
        }
		/// <summary>
		/// Drops one reference for the key; when the count reaches zero, both maps forget the
		/// entry. An unknown key throws inside the try and is only logged. For example, an object
		/// added twice has count 2: the first call leaves 1 and keeps the entry, the second removes
		/// it.
		/// </summary>
		public void DelTemporaryVar(long seq)
		{
			try
			{
				object r = m_luaReverseTemporaryObjectTbl[seq];
				TemporaryObjectTable temTbl = m_luaTemporaryObjectTbl[r];
				if (0 >= (--temTbl.m_ref))
				{
					m_luaTemporaryObjectTbl.Remove(r);
					m_luaReverseTemporaryObjectTbl.Remove(seq);
				}
				else
				{
					m_luaTemporaryObjectTbl[r] = temTbl;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
			}
		}

		/// <summary>
		/// Resolves a key through the reverse map to the stored object. For a null registration, r
		/// comes back null while the method still returns true.
		/// </summary>
		public bool GetTemporaryVar(long seq, ref object r)
		{
			try
			{
				object keyr = m_luaReverseTemporaryObjectTbl[seq];
				TemporaryObjectTable temporaryObjectTbl = m_luaTemporaryObjectTbl[keyr];
				r = temporaryObjectTbl.m_object;

				return true;
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Also returns the recorded type. The reflection handlers look members up on this type,
		/// which for a null registration is the declared type.
		/// </summary>
		public bool GetTemporaryVar(long seq, ref object r, ref Type t)
		{
			try
			{
				object keyr = m_luaReverseTemporaryObjectTbl[seq];
				TemporaryObjectTable temporaryObjectTbl = m_luaTemporaryObjectTbl[keyr];
				r = temporaryObjectTbl.m_object;
				t = temporaryObjectTbl.m_type;

				return true;
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				t = null;
				return false;
			}
		}

		/// <summary>
		/// Reports whether r, or type when r is null, already has an entry, using the same key rule
		/// as AddTemporaryVar.
		/// </summary>
		public bool IsTemporaryVar(object r, Type type)
		{
			try
			{
				if ((r != null && m_luaTemporaryObjectTbl.ContainsKey(r)) ||
					(r == null && m_luaTemporaryObjectTbl.ContainsKey(type)))
				{
					return true;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
			}

			return false;
		}



		/// <summary>
		/// Creates a state and records it in every static map before opening the standard
		/// libraries. It then builds a global table named name whose __name field holds name;
		/// __Index and __NewIndex read that field to form "name.key" lookups. An already registered
		/// name has its map entry replaced by the new state.
		/// </summary>
		static IntPtr AddLuaTbl(string name, Lua lua)
		{
			IntPtr luaState = LuaDLL.luaL_newstate();
			if (luaState == IntPtr.Zero)
			{
				return IntPtr.Zero;
			}

			m_luaGlTbl[name] = luaState;
			m_luaLocalTbl[luaState] = new Dictionary<string, int>();
			m_luaLocalObjTbl[luaState] = new Dictionary<int, IBindBase>();
			m_luaInstance[luaState] = lua;

			LuaDLL.luaL_openlibs(luaState);
			// Stack: table, then key "__name" and value name. rawset at -3 stores the pair and
			// pops both, and setglobal pops the table into the global called name.
			LuaDLL.lua_newtable(luaState);
			LuaDLL.lua_pushstring(luaState, "__name");
			LuaDLL.lua_pushstring(luaState, name);
			LuaDLL.lua_rawset(luaState, -3);
			LuaDLL.lua_setglobal(luaState, name);

			return luaState;
		}

		/// <summary>
		/// Removes the state from all static maps before closing it, so no lookup by pointer can
		/// reach a closed state. Returns false for a null or unknown name.
		/// </summary>
		static bool DelLuaTbl(string name)
		{
			if (name == null || !m_luaGlTbl.ContainsKey(name))
			{
				return false;
			}

			IntPtr luaState = m_luaGlTbl[name];
			m_luaGlTbl.Remove(name);

			m_luaLocalTbl.Remove(luaState);
			m_luaLocalObjTbl.Remove(luaState);
			m_luaInstance.Remove(luaState);

			LuaDLL.lua_close(luaState);

			return true;
		}

		/// <summary>
		/// Gives bindBase the next global sequence number, links name to it and it to bindBase in
		/// this state's maps, and returns the number in seq. Fails, with a log entry, if luaState
		/// has no maps.
		/// </summary>
		static bool AddFuncToLuaTbl(IntPtr luaState, string name, IBindBase bindBase, ref int seq)
		{
			try
			{
				seq = m_luaFuncSeq++;
				m_luaLocalTbl[luaState][name] = seq;
				m_luaLocalObjTbl[luaState][seq] = bindBase;
				return true;
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Unregisters name and its binding; an unknown name is only logged.
		/// </summary>
		static void DelFuncToLuaTbl(IntPtr luaState, string name)
		{
			try
			{
				int seq = m_luaLocalTbl[luaState][name];
				m_luaLocalTbl[luaState].Remove(name);
				m_luaLocalObjTbl[luaState].Remove(seq);
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
			}
		}

		/// <summary>
		/// Calls the binding registered under seq and returns its result count; any exception is
		/// logged and 0 results are returned to Lua.
		/// </summary>
		static int CallFromLuaTbl(IntPtr luaState, int seq)
		{
			try
			{
				return m_luaLocalObjTbl[luaState][seq].GlueCall(luaState);
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return 0;
			}
		}
		/// <summary>
		/// Looks up the binding for a "glueName.key" name and lets it handle the read. On failure
		/// it returns 0, so Lua sees no value.
		/// </summary>
		static int AccessMetaIndexFromLuaTbl(IntPtr luaState, string name)
		{
			try
			{
				int seq = m_luaLocalTbl[luaState][name];
				return m_luaLocalObjTbl[luaState][seq].Index(luaState);
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return 0;
			}
		}
		static int AccessMetaNewIndexFromLuaTbl(IntPtr luaState, string name)
		{
			try
			{
				int seq = m_luaLocalTbl[luaState][name];
				return m_luaLocalObjTbl[luaState][seq].NewIndex(luaState);
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return 0;
			}
		}
		static int AccessMetaToStringFromLuaTbl(IntPtr luaState, string name)
		{
			try
			{
				int seq = m_luaLocalTbl[luaState][name];
				return m_luaLocalObjTbl[luaState][seq].MetaToString(luaState);
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return 0;
			}
		}








		/// <summary>
		/// DelLuaTbl removes the map entries and closes the state; the direct close covers a live
		/// state whose name is not registered.
		/// </summary>
		~Lua()
		{
			if (!DelLuaTbl(m_luaGlueName))
			{
				if (m_luaState != IntPtr.Zero)
				{
					LuaDLL.lua_close(m_luaState);
				}
			}
		}

		public IntPtr luaState
		{
			get
			{
				return m_luaState;
			}
		}



		/// <summary>
		/// __index handler: index 1 is the table or userdata being read, and index 2 is the key.
		/// </summary>
		static int __Index(IntPtr luaState)
		{
			// For the glue global table, __name is read raw, so no metamethod runs, and joined to
			// the key: with name "game" and key "hp", the binding for "game.hp" answers. The
			// __name value stays pushed on the stack.
			if (LuaTypes.LUA_TTABLE == LuaDLL.lua_type(luaState, 1))
			{
				LuaDLL.lua_pushstring(luaState, "__name");
				LuaDLL.lua_rawget(luaState, 1);

				return AccessMetaIndexFromLuaTbl(luaState, LuaDLL.lua_tostring(luaState, -1) +
					"." + LuaDLL.lua_tostring(luaState, 2));
			}

			// Computed before the try; a numeric key on an array selects element access.
			bool number = LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(luaState, 2);
			try
			{
				Lua lua = m_luaInstance[luaState];

				IntPtr p = LuaDLL.lua_touserdata(luaState, 1);
				TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
					Marshal.PtrToStructure(p, typeof(TemporaryIntPtrTable));

                object instance=null;

                Type type = null;
                if (!lua.GetTemporaryVar(temporaryIntPtrTbl.m_varkey, ref instance, ref type))
                {
                    throw new ArgumentException("Object is invalid", LuaDLL.lua_tostring(luaState, 2));
                }
                // Numeric keys index the array directly with no offset, so Lua a[0] reads the
                // first element; the element's runtime type chooses the conversion.
                if ((instance is Array) && number)
                {
                    int index = (int)LuaDLL.lua_tonumber(luaState, 2);
                    Array arr = (Array)instance;

                    object r = arr.GetValue(index);

                    return PutValueFromLuaStack(luaState, r, lua, r.GetType());
                }
                else
                {
                    string name = LuaDLL.lua_tostring(luaState, 2);
                    Type repType = null;
                    object r = null;
                    // Fields are searched first, including static and non-public ones. If there is
                    // none, the property of that name is used, and its declared type drives the
                    // conversion.
                    var fieldInfo = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                    if (fieldInfo == null)
                    {
                        var propertyInfo = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                        repType = propertyInfo.PropertyType;
                        r = propertyInfo.GetValue(instance, null);
                    }
                    else
                    {
                        repType = fieldInfo.FieldType;
                        r = fieldInfo.GetValue(instance);
                    }

                    return PutValueFromLuaStack(luaState, r, lua, repType);
                }
			}
			catch (Exception e)
			{
				// Errors are logged with the key; returning 0 results means Lua reads nil.
				Debug.Log(e.ToString() + "::get field name::" + LuaDLL.lua_tostring(luaState, 2));
			}

			return 0;
		}

		/// <summary>
		/// __newindex handler: index 1 is the target, 2 the key and 3 the new value. It always
		/// returns 0, since an assignment yields no results.
		/// </summary>
		static int __NewIndex(IntPtr luaState)
		{
			if (LuaTypes.LUA_TTABLE == LuaDLL.lua_type(luaState, 1))
			{
				LuaDLL.lua_pushstring(luaState, "__name");
				LuaDLL.lua_rawget(luaState, 1);

				return AccessMetaNewIndexFromLuaTbl(luaState, LuaDLL.lua_tostring(luaState, -1) +
					"." + LuaDLL.lua_tostring(luaState, 2));
			}

			bool number = LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(luaState, 2);
			try
			{
				Lua lua = m_luaInstance[luaState];

				IntPtr p = LuaDLL.lua_touserdata(luaState, 1);
				TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
					Marshal.PtrToStructure(p, typeof(TemporaryIntPtrTable));

				object instance = null;

                Type type = null;
                if (!lua.GetTemporaryVar(temporaryIntPtrTbl.m_varkey, ref instance, ref type))
                {
                    throw new ArgumentException("Object is invalid", LuaDLL.lua_tostring(luaState, 2));
                }

				if ((instance is Array) && number)
				{
					int index = (int)LuaDLL.lua_tonumber(luaState, 2);
					Array arr = (Array)instance;
					// The target slot's current runtime type sets the conversion, and ChangeType
					// coerces the read value to it, so writing 2.0 into an int[] slot stores 2.
					Type eletype = arr.GetValue(index).GetType();
					object r = GetValueFromLuaStack(luaState, 3, lua, eletype);
					arr.SetValue(Convert.ChangeType(r, eletype), index);
					return 0;
				}
				else
				{
					string name = LuaDLL.lua_tostring(luaState, 2);					
					var fieldInfo = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
					if (fieldInfo == null)
					{
						var propertyInfo = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
						// The value at index 3 is converted to the member's declared type before
						// it is set.
						propertyInfo.SetValue(instance, GetValueFromLuaStack(luaState, 3, lua ,
                            propertyInfo.PropertyType), null);
					}
					else
					{
						fieldInfo.SetValue(instance, GetValueFromLuaStack(luaState, 3, lua , 
                            fieldInfo.FieldType));
					} 
				}
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString() + "::set fieldname::" + LuaDLL.lua_tostring(luaState, 2));
			}

			return 0;
		}

		/// <summary>
		/// __gc handler: releases one reference to the temporary entry whose key is stored in the
		/// collected userdata. Arguments that are not userdata are ignored.
		/// </summary>
		static int __GC(IntPtr luaState)
		{
			if (LuaTypes.LUA_TUSERDATA != LuaDLL.lua_type(luaState, 1))
			{
				return 0;
			}

			try
			{
				Lua lua = m_luaInstance[luaState];

				IntPtr p = LuaDLL.lua_touserdata(luaState, 1);
				TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
					Marshal.PtrToStructure(p, typeof(TemporaryIntPtrTable));

				lua.DelTemporaryVar(temporaryIntPtrTbl.m_varkey);
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
			}

			return 0;
		}

		/// <summary>
		/// Returns the first method named methodname whose parameter count equals the number of
		/// stack slots from startIndex to endIndex and whose every parameter passes
		/// CompareTypeFromLuaStack. Slots 3 to 5, for example, select only three-parameter
		/// overloads. Returns null when none fits.
		/// </summary>
		static MethodInfo GetMethod(IntPtr luaState, Lua lua, string methodname, Type type, int startIndex, int endIndex, BindingFlags bFlag)
		{
			MethodInfo[] mas = type.GetMethods(bFlag);
			if (null == mas)
			{
				return null;
			}

			// An empty range, with endIndex equal to startIndex minus 1, gives len 0 and matches
			// parameterless methods.
			int len = endIndex - startIndex + 1;

            for (int i = 0; i < mas.Length; ++i)
			{
				if (methodname != mas[i].Name)
				{
					continue;
				}

				ParameterInfo[] pifs = mas[i].GetParameters();
				if (len != pifs.Length)
				{
					continue;
				}

				int j = 0;
				for (; j < len; ++j)
				{
					if (!CompareTypeFromLuaStack(luaState, lua, startIndex + j, pifs[j].ParameterType))
					{
						break;
					}
				}

				// j reaches len only when no parameter check broke out of the loop.
				if (j == len)
				{
					return mas[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Method-call entry: index 1 is the userdata handle, 2 the method name, and 3 onward the
		/// arguments. The instance and its recorded type come from the temporary tables, GetMethod
		/// chooses the overload, and any return value is pushed by its declared type.
		/// </summary>
		static int __CALL(IntPtr luaState)
		{			
			if (LuaTypes.LUA_TUSERDATA != LuaDLL.lua_type(luaState, 1))
			{
				return 0;
			}

			string methodname = LuaDLL.lua_tostring(luaState, 2);
			Lua lua = null;
			try
			{
				lua = m_luaInstance[luaState];


				IntPtr p = LuaDLL.lua_touserdata(luaState, 1);
				TemporaryIntPtrTable temporaryIntPtrTbl = (TemporaryIntPtrTable)
					Marshal.PtrToStructure(p, typeof(TemporaryIntPtrTable));

				object instance = null;

                Type type = null;
				if (!lua.GetTemporaryVar(temporaryIntPtrTbl.m_varkey, ref instance , ref type))
				{
					throw new ArgumentException("Object is invalid", methodname);
				}

				// Arguments are matched from index 3 up to the top of the stack.
				MethodInfo method = GetMethod(luaState, lua, methodname, type,
					3, LuaDLL.lua_gettop(luaState), BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
				if (null == method)
				{
					throw new ArgumentException("method id not :: " + methodname, methodname);
				}

				ParameterInfo[] pifs = method.GetParameters();
				if (0 < pifs.Length)
				{
					// The first two stack slots, the handle and the method name, are not counted
					// as arguments.
					int argnum = lua.lua_gettop() - 2;
					object[] args = new object[argnum];
					for (int i = 0; i < argnum; ++i)
					{
						// Each argument is converted to its parameter's declared type by the
						// type-driven GetValueFromLuaStack.
						args[i] = GetValueFromLuaStack(luaState, i + 3, lua , pifs[i].ParameterType);
					}

					if (method.ReturnType != typeof(void))
					{
						return PutValueFromLuaStack(luaState, method.Invoke(instance, args), lua , method.ReturnType);
					}
					else
					{
						method.Invoke(instance, args);
					}
				}
				else
				{
					if (method.ReturnType != typeof(void))
					{
						return PutValueFromLuaStack(luaState, method.Invoke(instance, null), lua , method.ReturnType);
					}
					else
					{
						method.Invoke(instance, null);
					}
				}
			}
			catch (Exception e)
			{
				// Failures go to the error report callback when one was supplied and are also
				// shown through Toast; the call then returns 0 results.
				string errormsg = e.ToString() + "::call function name::" + methodname;

				if (lua != null && lua.m_luaErrorReport != null)
				{
					lua.m_luaErrorReport(errormsg);
				}

				Toast.ToastMsg(errormsg, 3);
			}

			return 0;
		}
	}
}
