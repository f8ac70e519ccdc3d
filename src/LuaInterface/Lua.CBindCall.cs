/*
 * Turns C# delegates into functions a Lua script can call. Lua enters a binder through GlueCall,
 * which runs the subclass's Invoke. Invoke reads argument k from stack position k, converts it to
 * the delegate's parameter type with Arg and calls the delegate. A CBind then pushes the
 * delegate's return value through PutValueFromLuaStack, while a CVoidBind pushes nothing and
 * returns 0. CBind comes in forms for three to ten parameters and CVoidBind for none to ten.
 * CVarBind holds the state of a field binding, and RegisterVariable binds a name to a typed
 * default value.
 */
using System;

namespace LuaInterface
{
	public partial class Lua
	{
		/// <summary>
		/// What every delegate binder shares: the raw handler pushed as the closure, and the
		/// IBindBase members that a function has no use for. GlueCall logs a thrown exception and
		/// returns 0, so the script sees no result rather than an error.
		/// </summary>
		public abstract class CBindCall : IBindBase
		{
			/// <summary>
			/// The interpreter that Arg and every Invoke hand to the stack conversions.
			/// </summary>
			public Lua m_lua;
			public LuaCSFunction m_luaCs;
			/// <summary>
			/// The bound delegate kept as a plain Delegate so that MetaToString can name it without
			/// knowing its signature; each subclass keeps a typed copy in m_fCall to call.
			/// </summary>
			Delegate m_delegate;

			/// <summary>
			/// Each subclass passes the same delegate here and to its own typed m_fCall field.
			/// </summary>
			protected CBindCall(Lua lua, Delegate call, LuaCSFunction cs)
			{
				m_lua = lua;
				m_delegate = call;
				m_luaCs = cs;
			}

			/// <summary>
			/// Reads the arguments, calls the delegate and returns the number GlueCall gives back
			/// to Lua as the count of results.
			/// </summary>
			protected abstract int Invoke(IntPtr luaState);

			/// <summary>
			/// Converts the Lua value at the given stack position to P; position 1 holds the
			/// script's first argument.
			/// </summary>
			protected P Arg<P>(IntPtr luaState, int index)
			{
				return (P)Lua.GetValueFromLuaStack<P>(luaState, index, m_lua);
			}

			/// <summary>
			/// Any exception from converting an argument, from the delegate itself or from pushing
			/// the result is caught here and does not leave the callback.
			/// </summary>
			public int GlueCall(IntPtr luaState)
			{
				try
				{
					return Invoke(luaState);
				}
				catch (Exception e)
				{
					UnityEngine.Debug.Log(e.ToString());
					return 0;
				}
			}

			/// <summary>
			/// Returns 0 and pushes nothing, because a bound function has no fields to read.
			/// </summary>
			public int Index(IntPtr luaState)
			{
				return 0;
			}

			/// <summary>
			/// Field writes are not supported either: nothing is stored and 0 is returned.
			/// </summary>
			public int NewIndex(IntPtr luaState)
			{
				return 0;
			}

			/// <summary>
			/// Pushes one string, the bound delegate's ToString, and returns 1 to count that single
			/// result.
			/// </summary>
			public int MetaToString(IntPtr luaState)
			{
				LuaDLL.lua_pushstring(luaState, m_delegate.ToString());
				return 1;
			}

			/// <summary>
			/// A function binder holds no variable, so it has no value to give.
			/// </summary>
			public object GetVar()
			{
				return null;
			}
		}

		/// <summary>
		/// Binder for a three-parameter delegate with a result of type R. The larger CBind classes
		/// below follow the same pattern and differ only in how many parameters they take.
		/// </summary>
		public class CBind<R, P1, P2, P3> : CBindCall
		{
			public Call<R, P1, P2, P3> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			/// <summary>
			/// C# evaluates the arguments from left to right, so positions 1, 2 and 3 are read and
			/// converted in that order before the call. If any conversion throws, the delegate is
			/// not called. The value returned by PutValueFromLuaStack becomes the result count.
			/// </summary>
			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3)), m_lua, true);
			}
		}

		/// <summary>
		/// Four parameters: delegate argument k is read from stack position k.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4> : CBindCall
		{
			public Call<R, P1, P2, P3, P4> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4)), m_lua, true);
			}
		}

		/// <summary>
		/// Five parameters; the result is pushed the same way as in the three-parameter form.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4, P5> : CBindCall
		{
			public Call<R, P1, P2, P3, P4, P5> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4, P5> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5)), m_lua, true);
			}
		}

		/// <summary>
		/// Six parameters, read from positions 1 to 6.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4, P5, P6> : CBindCall
		{
			public Call<R, P1, P2, P3, P4, P5, P6> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4, P5, P6> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6)), m_lua, true);
			}
		}

		/// <summary>
		/// Seven parameters, read from positions 1 to 7.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4, P5, P6, P7> : CBindCall
		{
			public Call<R, P1, P2, P3, P4, P5, P6, P7> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4, P5, P6, P7> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7)), m_lua, true);
			}
		}

		/// <summary>
		/// Eight parameters, read from positions 1 to 8.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4, P5, P6, P7, P8> : CBindCall
		{
			public Call<R, P1, P2, P3, P4, P5, P6, P7, P8> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4, P5, P6, P7, P8> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7), Arg<P8>(luaState, 8)), m_lua, true);
			}
		}

		/// <summary>
		/// Nine parameters, read from positions 1 to 9.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4, P5, P6, P7, P8, P9> : CBindCall
		{
			public Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7), Arg<P8>(luaState, 8), Arg<P9>(luaState, 9)), m_lua, true);
			}
		}

		/// <summary>
		/// Ten parameters, the most that any CBind form here takes; a delegate with more has no
		/// binder.
		/// </summary>
		public class CBind<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> : CBindCall
		{
			public Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> m_fCall;

			public CBind(Lua lua, Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				return Lua.PutValueFromLuaStack<R>(luaState, m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7), Arg<P8>(luaState, 8), Arg<P9>(luaState, 9),
					Arg<P10>(luaState, 10)), m_lua, true);
			}
		}

		/// <summary>
		/// Binder for a delegate with no parameters and no result. Arguments the script passes are
		/// never read.
		/// </summary>
		public class CVoidBind : CBindCall
		{
			public VoidCall m_fCall;

			public CVoidBind(Lua lua, VoidCall call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall();
				// No value is pushed, so the script's call evaluates to nothing.
				return 0;
			}
		}

		/// <summary>
		/// Reads one argument from position 1 and, like every CVoidBind form, returns no results.
		/// </summary>
		public class CVoidBind<P> : CBindCall
		{
			public VoidCall<P> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(Arg<P>(luaState, 1));
				return 0;
			}
		}

		/// <summary>
		/// Two parameters, taken from positions 1 and 2.
		/// </summary>
		public class CVoidBind<P1, P2> : CBindCall
		{
			public VoidCall<P1, P2> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(Arg<P1>(luaState, 1), Arg<P2>(luaState, 2));
				return 0;
			}
		}

		/// <summary>
		/// Three parameters, taken from positions 1 to 3.
		/// </summary>
		public class CVoidBind<P1, P2, P3> : CBindCall
		{
			public VoidCall<P1, P2, P3> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3));
				return 0;
			}
		}

		/// <summary>
		/// Four parameters, taken from positions 1 to 4.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4));
				return 0;
			}
		}

		/// <summary>
		/// Five parameters, taken from positions 1 to 5.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4, P5> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4, P5> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4, P5> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5));
				return 0;
			}
		}

		/// <summary>
		/// Six parameters, taken from positions 1 to 6.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4, P5, P6> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4, P5, P6> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4, P5, P6> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6));
				return 0;
			}
		}

		/// <summary>
		/// Seven parameters, taken from positions 1 to 7.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4, P5, P6, P7> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4, P5, P6, P7> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4, P5, P6, P7> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7));
				return 0;
			}
		}

		/// <summary>
		/// Eight parameters, taken from positions 1 to 8.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4, P5, P6, P7, P8> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4, P5, P6, P7, P8> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7), Arg<P8>(luaState, 8));
				return 0;
			}
		}

		/// <summary>
		/// Nine parameters, taken from positions 1 to 9.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8, P9> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7), Arg<P8>(luaState, 8), Arg<P9>(luaState, 9));
				return 0;
			}
		}

		/// <summary>
		/// Ten parameters, the widest CVoidBind form defined here.
		/// </summary>
		public class CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> : CBindCall
		{
			public VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> m_fCall;

			public CVoidBind(Lua lua, VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> call, LuaCSFunction cs) : base(lua, call, cs)
			{
				m_fCall = call;
			}

			protected override int Invoke(IntPtr luaState)
			{
				m_fCall(
					Arg<P1>(luaState, 1), Arg<P2>(luaState, 2), Arg<P3>(luaState, 3),
					Arg<P4>(luaState, 4), Arg<P5>(luaState, 5), Arg<P6>(luaState, 6),
					Arg<P7>(luaState, 7), Arg<P8>(luaState, 8), Arg<P9>(luaState, 9),
					Arg<P10>(luaState, 10));
				return 0;
			}
		}

		/// <summary>
		/// The fields and constructor of the binder for a field named m_varname of type I, read
		/// from m_instance (null for a static field).
		/// </summary>
		public partial class CVarBind<I, M>
		{
			public Lua m_lua;
			/// <summary>
			/// The constructor leaves this at 0.
			/// </summary>
			public int m_seq;
			public I m_instance;
			public string m_varname;

			/// <summary>
			/// Only the interpreter, the instance and the name are set here.
			/// </summary>
			public CVarBind(Lua lua, I instance, string varname)
			{
				m_lua = lua;
				m_instance = instance;
				m_varname = varname;
			}

			/// <summary>
			/// Returns 0 and touches nothing on the stack, so a call that reaches this gives the
			/// script no values.
			/// </summary>
			public int GlueCall(IntPtr luaState)
			{
				return 0;
			}
		}

		/// <summary>
		/// Registers a typed null under the glue table, so scripts reach the static members of I
		/// through it.
		/// </summary>
		public bool RegisterVariable<I>(string strVariable)
		{
			// Forwards to the two-argument overload with default(I), which is null for a reference
			// type and zero-filled for a value type.
			return RegisterVariable<I>(strVariable, default(I));
		}
	}
}
