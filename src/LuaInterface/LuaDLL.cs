/*
 * Binds the native Lua 5.2 library through P/Invoke and rebuilds in C# the helpers that are only
 * macros in C, such as lua_pop, lua_upvalueindex, lua_newtable, lua_tonumber, the is-type tests
 * and the do-buffer, do-string and do-file pairs of a load followed by a protected call. Private
 * externs ending in an underscore take the exact native signature with UIntPtr sizes, and public
 * wrappers of the same name cast to and from int so callers work only in ints. Every delegate
 * handed to C as a callback passes through Keep first, so the shared static set holds it. Strings
 * pushed with lua_pushstring and read with lua_tostring or luaL_gsub go through UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
	/// <summary>
	/// The Lua 5.2 C API (Debian's liblua5.2.so.0). The API's macros and the older names the code
	/// uses are written here in C#. size_t is 64-bit, so it is declared as UIntPtr.
	/// </summary>
	public class LuaDLL
	{
		/// <summary>
		/// Library name the runtime loader resolves for every DllImport in this class.
		/// </summary>
		const string LUADLL = "liblua5.2.so.0";
		/// <summary>
		/// Passed as nResults so that every value the called chunk returns stays on the stack.
		/// </summary>
		public const int LUA_MULTRET = -1;

		// Every delegate handed to C stays here, so the GC never frees a callback Lua still holds.
		static readonly HashSet<object> s_keep = new HashSet<object>(ReferenceEqualityComparer.Instance);

		/// <summary>
		/// Returns its argument unchanged, so it can wrap a delegate inline in a native call; a
		/// null delegate is passed through without being stored.
		/// </summary>
		static T Keep<T>(T fn) where T : class
		{
			if (fn != null)
			{
				// The set is static and shared by all Lua states, and HashSet is not thread-safe,
				// so each add takes the lock.
				lock (s_keep)
				{
					// Entries are never removed, so a kept delegate lives as long as the process.
					// Reference equality stores the same instance only once, but two distinct
					// delegates for the same method are both kept.
					s_keep.Add(fn);
				}
			}
			return fn;
		}

		// state
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr luaL_newstate();
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void luaL_openlibs(IntPtr luaState);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_close(IntPtr luaState);
		/// <summary>
		/// The meaning of data and of the returned int depends on the option chosen.
		/// </summary>
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_gc(IntPtr luaState, LuaGCOptions what, int data);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_atpanic")]
		static extern IntPtr lua_atpanic_(IntPtr luaState, LuaFunctionCallback panicf);

		/// <summary>
		/// Creates a bare state with no standard libraries; callers still need luaL_openlibs.
		/// </summary>
		public static IntPtr lua_open()
		{
			return luaL_newstate();
		}

		public static void lua_atpanic(IntPtr luaState, LuaFunctionCallback panicf)
		{
			// The panic handler is rooted before C stores its pointer.
			lua_atpanic_(luaState, Keep(panicf));
		}

		// stack
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_gettop(IntPtr luaState);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_settop(IntPtr luaState, int newTop);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_pushvalue(IntPtr luaState, int index);
		/// <summary>
		/// Moves the top value down to the given index and shifts the values above it up by one.
		/// </summary>
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_insert(IntPtr luaState, int newTop);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_remove(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_replace(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool lua_checkstack(IntPtr luaState, int extra);

		/// <summary>
		/// A negative top counts from the current top. With five values and amount 2, the new top
		/// is -3, which is index 3, so two values are dropped; an amount of 0 gives -1 and changes
		/// nothing.
		/// </summary>
		public static void lua_pop(IntPtr luaState, int amount)
		{
			lua_settop(luaState, -amount - 1);
		}

		/// <summary>
		/// Upvalue pseudo-indices lie just below the registry index: upvalue 1 is LUA_REGISTRYINDEX
		/// - 1, upvalue 2 is LUA_REGISTRYINDEX - 2.
		/// </summary>
		public static int lua_upvalueindex(int i)
		{
			return LuaIndexes.LUA_REGISTRYINDEX - i;
		}

		// push
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_pushnil(IntPtr luaState);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_pushnumber(IntPtr luaState, double number);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_pushboolean(IntPtr luaState, [MarshalAs(UnmanagedType.Bool)] bool value);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_pushlightuserdata(IntPtr luaState, IntPtr udata);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushlstring")]
		static extern IntPtr lua_pushlstring_(IntPtr luaState, byte[] str, UIntPtr size);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushcclosure")]
		static extern void lua_pushcclosure_(IntPtr luaState, LuaCSFunction fn, int n);

		/// <summary>
		/// Lua copies exactly size bytes from the array, so size must lie between 0 and the array's
		/// length.
		/// </summary>
		public static void lua_pushlstring(IntPtr luaState, byte[] str, int size)
		{
			lua_pushlstring_(luaState, str, (UIntPtr)size);
		}

		/// <summary>
		/// A null string pushes nil rather than an empty string.
		/// </summary>
		public static void lua_pushstring(IntPtr luaState, string str)
		{
			if (str == null)
			{
				lua_pushnil(luaState);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(str);
			// The byte length is passed explicitly, so embedded NUL characters survive and
			// multibyte text counts in bytes: "é" pushes a string of length 2.
			lua_pushlstring_(luaState, bytes, (UIntPtr)bytes.Length);
		}

		/// <summary>
		/// Pops n values from the stack as the closure's upvalues; the delegate is rooted before C
		/// keeps its pointer.
		/// </summary>
		public static void lua_pushcclosure(IntPtr luaState, LuaCSFunction fn, int n)
		{
			lua_pushcclosure_(luaState, Keep(fn), n);
		}

		// read
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern LuaTypes lua_type(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_typename")]
		static extern IntPtr lua_typename_(IntPtr luaState, LuaTypes type);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool lua_isnumber(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool lua_isstring(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool lua_iscfunction(IntPtr luaState, int index);
		/// <summary>
		/// Returns an int rather than a bool: nonzero for both full and light userdata.
		/// </summary>
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_isuserdata(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_tonumberx")]
		static extern double lua_tonumberx(IntPtr luaState, int index, IntPtr isnum);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool lua_toboolean(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_tolstring")]
		static extern IntPtr lua_tolstring_(IntPtr luaState, int index, out UIntPtr len);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr lua_touserdata(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr lua_tocfunction(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawlen")]
		static extern UIntPtr lua_rawlen_(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_rawequal(IntPtr luaState, int index1, int index2);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_compare(IntPtr luaState, int index1, int index2, int op);

		public static string lua_typename(IntPtr luaState, LuaTypes type)
		{
			// The pointer refers to a static name inside Lua, so nothing needs freeing.
			return Marshal.PtrToStringAnsi(lua_typename_(luaState, type));
		}

		/// <summary>
		/// These tests are macros in C; each compares the result of lua_type, so an index past the
		/// top yields LUA_TNONE and every test is false.
		/// </summary>
		public static bool lua_isnil(IntPtr luaState, int index)
		{
			return lua_type(luaState, index) == LuaTypes.LUA_TNIL;
		}

		public static bool lua_isboolean(IntPtr luaState, int index)
		{
			return lua_type(luaState, index) == LuaTypes.LUA_TBOOLEAN;
		}

		public static bool lua_istable(IntPtr luaState, int index)
		{
			return lua_type(luaState, index) == LuaTypes.LUA_TTABLE;
		}

		public static bool lua_isfunction(IntPtr luaState, int index)
		{
			return lua_type(luaState, index) == LuaTypes.LUA_TFUNCTION;
		}

		public static bool lua_islightuserdata(IntPtr luaState, int index)
		{
			return lua_type(luaState, index) == LuaTypes.LUA_TLIGHTUSERDATA;
		}

		public static double lua_tonumber(IntPtr luaState, int index)
		{
			// No isnum flag is requested, so a value that cannot be converted returns 0 and cannot
			// be told apart from a real 0.
			return lua_tonumberx(luaState, index, IntPtr.Zero);
		}

		public static IntPtr lua_tolstring(IntPtr luaState, int index, out int strLen)
		{
			UIntPtr len;
			// As in C, a number at that index is converted in place into a string, which changes
			// its type in the stack slot.
			IntPtr str = lua_tolstring_(luaState, index, out len);
			// The native size_t length is narrowed to int.
			strLen = (int)len;
			return str;
		}

		/// <summary>
		/// The string's bytes read as UTF-8; null when the value is neither a string nor a number.
		/// </summary>
		public static string lua_tostring(IntPtr luaState, int index)
		{
			int len;
			IntPtr str = lua_tolstring(luaState, index, out len);
			if (str == IntPtr.Zero)
			{
				return null;
			}
			// Decodes exactly len bytes, so zero bytes inside the string are kept.
			return Marshal.PtrToStringUTF8(str, len);
		}

		public static int lua_rawlen(IntPtr luaState, int index)
		{
			// Raw length: bytes for a string, the border for a table and the block size for full
			// userdata, without metamethods; narrowed to int.
			return (int)lua_rawlen_(luaState, index);
		}

		public static int lua_strlen(IntPtr luaState, int index)
		{
			return lua_rawlen(luaState, index);
		}

		// tables and globals
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_createtable(IntPtr luaState, int narr, int nrec);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_getglobal(IntPtr luaState, string name);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_setglobal(IntPtr luaState, string name);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_gettable(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_settable(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_rawget(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_rawset(IntPtr luaState, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_rawgeti(IntPtr luaState, int tableIndex, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_rawseti(IntPtr luaState, int tableIndex, int index);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_getfield(IntPtr luaState, int stackPos, string meta);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_setfield(IntPtr luaState, int stackPos, string name);
		/// <summary>
		/// Pops a key and pushes the next key and value; at the end of the table it returns 0 and
		/// pushes nothing.
		/// </summary>
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_next(IntPtr luaState, int index);
		/// <summary>
		/// When the value has no metatable it returns 0 and pushes nothing.
		/// </summary>
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_getmetatable(IntPtr luaState, int objIndex);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void lua_setmetatable(IntPtr luaState, int objIndex);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_newuserdata")]
		static extern IntPtr lua_newuserdata_(IntPtr luaState, UIntPtr size);

		public static void lua_newtable(IntPtr luaState)
		{
			lua_createtable(luaState, 0, 0);
		}

		public static IntPtr lua_newuserdata(IntPtr luaState, int size)
		{
			return lua_newuserdata_(luaState, (UIntPtr)size);
		}

		/// <summary>
		/// The closure has no upvalues; lua_setglobal pops it and stores it under name.
		/// </summary>
		public static void lua_register(IntPtr luaState, string name, LuaCSFunction fn)
		{
			lua_pushcclosure(luaState, fn, 0);
			lua_setglobal(luaState, name);
		}

		// calls and chunks
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_callk")]
		static extern void lua_callk_(IntPtr luaState, int nArgs, int nResults, int ctx, IntPtr k);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		static extern int lua_pcallk(IntPtr luaState, int nArgs, int nResults, int errfunc, int ctx, IntPtr k);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_load")]
		static extern int lua_load_(IntPtr luaState, LuaChunkReader chunkReader, ref ReaderInfo data, string chunkName, string mode);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "luaL_loadbufferx")]
		static extern int luaL_loadbufferx_(IntPtr luaState, byte[] buff, UIntPtr size, string name, string mode);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int luaL_loadfilex(IntPtr luaState, string filename, string mode);

		/// <summary>
		/// Returns 0 in every case, so the return value carries no status.
		/// </summary>
		public static int lua_callk(IntPtr luaState, int nArgs, int nResults, int ctx, IntPtr k)
		{
			lua_callk_(luaState, nArgs, nResults, ctx, k);
			return 0;
		}

		/// <summary>
		/// No continuation is used; with errfunc 0 no handler runs, and on failure the nonzero code
		/// is returned with the error value on the stack.
		/// </summary>
		public static int lua_pcall(IntPtr luaState, int nArgs, int nResults, int errfunc)
		{
			return lua_pcallk(luaState, nArgs, nResults, errfunc, 0, IntPtr.Zero);
		}

		public static int lua_load(IntPtr luaState, LuaChunkReader chunkReader, ref ReaderInfo data, string chunkName)
		{
			// A null mode lets lua_load accept both text and binary chunks.
			return lua_load_(luaState, chunkReader, ref data, chunkName, null);
		}

		public static int luaL_loadbufferx(IntPtr luaState, byte[] buff, int size, string name, string mode)
		{
			return luaL_loadbufferx_(luaState, buff, (UIntPtr)size, name, mode);
		}

		public static int lua_dobuffer(IntPtr luaState, byte[] buff, string name)
		{
			int result = luaL_loadbufferx(luaState, buff, buff.Length, name, null);
			// The call runs only when loading returned 0; otherwise the load error code is
			// returned and the message is left on the stack.
			return result != 0 ? result : lua_pcall(luaState, 0, LUA_MULTRET, 0);
		}

		public static int luaL_dostring(IntPtr luaState, string chunk)
		{
			byte[] buff = Encoding.UTF8.GetBytes(chunk);
			// The chunk's own text is also passed as its chunk name, so Lua's error messages refer
			// to the source text.
			int result = luaL_loadbufferx(luaState, buff, buff.Length, chunk, null);
			return result != 0 ? result : lua_pcall(luaState, 0, LUA_MULTRET, 0);
		}

		public static int lua_dostring(IntPtr luaState, string chunk)
		{
			return luaL_dostring(luaState, chunk);
		}

		public static int luaL_dofile(IntPtr luaState, string fileName)
		{
			int result = luaL_loadfilex(luaState, fileName, null);
			// The same load-then-call order as for buffers, with the file name as chunk name.
			return result != 0 ? result : lua_pcall(luaState, 0, LUA_MULTRET, 0);
		}

		// Raising a Lua error longjmps through the caller's frames: never call these from C#.
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int lua_error(IntPtr luaState);

		/// <summary>
		/// Raises the message as a Lua error; the message is pushed with lua_pushstring, so a null
		/// message raises nil.
		/// </summary>
		public static void luaL_error(IntPtr luaState, string message)
		{
			lua_pushstring(luaState, message);
			lua_error(luaState);
		}

		// auxiliary library
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int luaL_ref(IntPtr luaState, int registryIndex);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern void luaL_unref(IntPtr luaState, int registryIndex, int reference);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int luaL_newmetatable(IntPtr luaState, string meta);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr luaL_checkudata(IntPtr luaState, int stackPos, string meta);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool luaL_getmetafield(IntPtr luaState, int stackPos, string field);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
		public static extern int luaL_callmeta(IntPtr luaState, int stackPos, string name);
		[DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "luaL_gsub")]
		static extern IntPtr luaL_gsub_(IntPtr luaState, string str, string pattern, string replacement);

		public static string luaL_gsub(IntPtr luaState, string str, string pattern, string replacement)
		{
			// luaL_gsub also pushes the result onto the stack, and the returned pointer refers to
			// that string, so the caller must pop it.
			return Marshal.PtrToStringUTF8(luaL_gsub_(luaState, str, pattern, replacement));
		}
	}
}
