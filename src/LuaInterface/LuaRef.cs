/*
 * Lua reference sentinels: -2 for no reference, -1 for nil.
 */
namespace LuaInterface
{
	internal sealed class LuaRef
	{
		public static int LUA_NOREF = -2;

		public static int LUA_REFNIL = -1;
	}
}
