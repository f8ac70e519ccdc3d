using System;
using System.Runtime.InteropServices;

namespace LuaInterface
{
	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	public enum LuaGCOptions
	{
		LUA_GCSTOP = 0,
		LUA_GCRESTART = 1,
		LUA_GCCOLLECT = 2,
		LUA_GCCOUNT = 3,
		LUA_GCCOUNTB = 4,
		LUA_GCSTEP = 5,
		LUA_GCSETPAUSE = 6,
		LUA_GCSETSTEPMUL = 7,
		LUA_GCSETMAJORINC = 8,
		LUA_GCISRUNNING = 9,
		LUA_GCGEN = 10,
		LUA_GCINC = 11,
	}

	/// <summary>
	/// A C function called by Lua (lua_CFunction): returns how many results it pushed.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int LuaCSFunction(IntPtr luaState);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int LuaFunctionCallback(IntPtr luaState);

	/// <summary>
	/// lua_Reader: returns the next piece of the chunk and its size, or IntPtr.Zero at the end.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate IntPtr LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref UIntPtr size);

	/// <summary>
	/// The reader's data: a chunk in native memory, handed out once.
	/// </summary>
	public struct ReaderInfo
	{
		public IntPtr chunkData;
		public UIntPtr chunkSize;
	}

	public delegate void LuaErrorReport(string errorString);
}
