/*
 * Exercises the Lua wrapper directly, with no scene. The tests register C# functions and
 * LuaSample's members under the global table named Gl. They call script functions from C# by name,
 * by table and through a LuaCallback, and they route script errors to the error callback.
 * LuaSample provides a static field, an instance field and two methods for scripts to reach. Each
 * test builds its own Lua with m_errors.Add as the error sink.
 */
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using Xunit;

namespace Client.Tests
{
	public class LuaSample
	{
		public static int s_count = 7;
		public string m_name = "bob";

		public static int Twice(int n)
		{
			return n * 2;
		}

		public string Greet(string who)
		{
			return m_name + " greets " + who;
		}
	}

	public class LuaBindingTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test starts with an empty list of
		/// errors.
		/// </summary>
		readonly List<string> m_errors = new List<string>();

		Lua NewLua()
		{
			return new Lua("Gl", m_errors.Add);
		}

		static int Run(Lua lua, string script)
		{
			return lua.lua_dobuffer(Encoding.UTF8.GetBytes(script), "test");
		}

		[Fact]
		public void ScriptCallsRegisteredFunctionsAndVariables()
		{
			Lua lua = NewLua();
			string said = null;
			lua.RegisterFunction<int, int, int>("Add", (a, b) => a + b);
			lua.RegisterVoidFunction<string>("Say", s => said = s);
			lua.RegisterVariable<LuaSample, int>("s_count", null);
			lua.RegisterVariable<LuaSample>("_Sample");

			// Add(2, 3) gives 5 plus s_count 7, so sum is 12; _Sample called with "Twice" and 4
			// returns 8.
			Assert.Equal(0, Run(lua, "sum = Gl.Add(2, 3) + Gl.s_count\nGl.Say('twice ' .. Gl._Sample('Twice', 4))"));

			int sum = 0;
			lua.lua_getvar("sum", ref sum);
			Assert.Equal(12, sum);
			Assert.Equal("twice 8", said);
			Assert.Empty(m_errors);
		}

		[Fact]
		public void TableFunctionIsCalledFromTheScriptsTable()
		{
			Lua lua = NewLua();
			lua.lua_createtable("Calc");
			// The two-name overload puts Square into the Calc table created above; the script then
			// computes 4 * 4 + 1 = 17.
			Assert.True(lua.RegisterFunction<int, int>("Calc", "Square", n => n * n));

			Run(lua, "Intro = {}\nfunction Intro.Awake(n) return Calc.Square(n) + 1 end");

			Assert.Equal(17, lua.CallFunctionFromTbl<int, int>("Intro", "Awake", 4));
			Assert.Empty(m_errors);
		}

		[Fact]
		public void ObjectMethodIsCalledThroughItsHandle()
		{
			Lua lua = NewLua();
			Run(lua, "function Hello(h) return h('Greet', 'amy') .. ' / ' .. h.m_name end");

			// Calling the handle with a method name invokes Greet on the object, and h.m_name
			// reads its field.
			Assert.Equal("bob greets amy / bob", lua.CallFunction<string, LuaSample>("Hello", new LuaSample()));
			Assert.Empty(m_errors);
		}

		[Fact]
		public void LuaFunctionIsCalledBackAsLuaCallback()
		{
			Lua lua = NewLua();
			LuaCallback callback = null;
			lua.RegisterVoidFunction<LuaCallback>("SetCallback", c => callback = c);

			Run(lua, "local base = 10\nGl.SetCallback(function(n) return n * base end)");

			Assert.NotNull(callback);
			// The closure keeps base = 10 after the script has returned, so 5 gives 50 and 7 gives
			// 70.
			Assert.Equal(50, callback.CallFunctionFromStack<int, int>(5));
			Assert.Equal(70, callback.CallFunctionFromStack<int, int>(7));
		}

		[Fact]
		public void ScriptErrorsReachTheErrorReport()
		{
			Lua lua = NewLua();

			Assert.NotEqual(0, Run(lua, "error('boom')"));
			Assert.Contains(m_errors, e => e.Contains("boom"));

			Run(lua, "function Bad() local t = nil return t.x end");
			m_errors.Clear();
			// A runtime error inside a called function makes CallFunction return 0 and adds the
			// Lua message to m_errors.
			Assert.Equal(0, lua.CallFunction<int>("Bad"));
			Assert.Contains(m_errors, e => e.Contains("attempt to index"));
		}
	}
}
