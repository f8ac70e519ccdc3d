/*
 * Holds Lua stack limits; the registry pseudo-index works out to -1001000.
 */
namespace LuaInterface
{
	internal sealed class LuaIndexes
	{
		public static int LUAI_MAXSTACK = 1000000;
		
		public static int LUAI_FIRSTPSEUDOIDX = (-LUAI_MAXSTACK - 1000);
		
		public static int LUA_REGISTRYINDEX = LUAI_FIRSTPSEUDOIDX;
	}
}
