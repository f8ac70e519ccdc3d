using System;

namespace LuaInterface
{
	/// <summary>
	/// A Lua function handed to C#. The constructor takes the value on top of the stack (and pops
	/// it) into the registry with luaL_ref; CallFunctionFromStack calls it back through the
	/// owning Lua instance and returns its first result as R.
	/// </summary>
	public class LuaCallback
	{
		readonly Lua m_lua;
		readonly int m_ref;

		public LuaCallback(IntPtr luaState)
		{
			m_lua = Lua.GetLuaInstance(luaState);
			m_ref = LuaDLL.luaL_ref(luaState, LuaIndexes.LUA_REGISTRYINDEX);
		}

		public R CallFunctionFromStack<R, P1>(P1 p1)
		{
			return m_lua.CallFunctionFromStack<R, P1>(m_ref, p1);
		}

		public R CallFunctionFromStack<R, P1, P2>(P1 p1, P2 p2)
		{
			return m_lua.CallFunctionFromStack<R, P1, P2>(m_ref, p1, p2);
		}
	}
}
