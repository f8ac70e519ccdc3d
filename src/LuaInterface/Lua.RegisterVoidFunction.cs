

/*
 * Exposes C# delegates to Lua as functions stored in fields of existing global Lua tables. Every
 * overload runs the same sequence on m_luaState. It fetches the global table, wraps the delegate
 * in a bind object together with this.LuaRawBindFunction, and records it through AddFuncToLuaTbl
 * under the dotted path "table.function". It then stores a C closure into the table, carrying the
 * returned nword as its single upvalue. RegisterFunction overloads take a delegate with a result
 * type R and write into a caller-named table. RegisterVoidFunction overloads take result-less
 * delegates and write either into the table named by m_luaGlueName or into a caller-named one. The
 * target table must already exist as a global, and every exit pops whatever the method itself
 * pushed.
 */
namespace LuaInterface {
	public partial class Lua {
		
		#region 绑定函数
		//绑定函数，table.function形式
		public bool RegisterFunction<R,P1,P2,P3>(string strTableName, string strFuncName, Call<R,P1,P2,P3> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			// Only a value that is already a table passes this check; nil or any other type ends
			// the registration. The value fetched above is popped first, so the caller's stack
			// keeps its height.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				// Without this pop, each failed call would leave one stray value on the stack.
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3> cbind=new CBind<R,P1,P2,P3>(this,type, this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The helper gets the full path built by concatenation, so strTableName "ui" and
			// strFuncName "show" give "ui.show". It fills nword through ref, and C# requires a ref
			// argument to be assigned first, which is why nword starts at 0.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				// The table fetched above is still on the stack, so it is popped before reporting
				// failure, and no Lua field has been written yet.
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			// The stack is now [t, name]. The name becomes the key inside t, so with the example
			// above Lua code calls the function as ui.show(...).
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			// nword goes to Lua as a number (a double) and is consumed by the next call as the
			// closure's only upvalue.
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// With an upvalue count of 1, pushcclosure pops nword and pushes a closure over
			// cbind.m_luaCs, leaving [t, name, closure]. Each registration gets its own closure,
			// whose first upvalue holds the nword returned for it.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Index -3 is t because the key and the closure sit above it. rawset pops both and
			// assigns t[name] = closure without running any __newindex metamethod of t, and it
			// replaces an existing field of the same name.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			// Reached only after the field has been written and the table popped.
			return true;
		}
		
		/// <summary>
		/// Four-parameter version of the routine above. Only the bind type
		/// CBind&lt;R,P1,P2,P3,P4&gt; differs, so any change to the stack sequence has to be
		/// repeated in every overload by hand.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4>(string strTableName, string strFuncName, Call<R,P1,P2,P3,P4> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			// When the global is not a table, no bind object is created and AddFuncToLuaTbl is
			// never reached.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4> cbind=new CBind<R,P1,P2,P3,P4>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The path is plain concatenation. A strFuncName that itself contains a dot, such as
			// "a.b" in table "ui", yields the path "ui.a.b", while the Lua key set below stays the
			// single string "a.b".
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// The bind object supplies the native entry through its m_luaCs field. nword is the
			// only extra value captured here.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// After rawset the key and the closure are gone and only t remains, which the
			// following pop removes.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Five-parameter version; the steps and stack layout match the three-parameter routine.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4,P5>(string strTableName, string strFuncName,
				Call<R,P1,P2,P3,P4,P5> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4,P5> cbind=new CBind<R,P1,P2,P3,P4,P5>(this,type, this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// A false result from AddFuncToLuaTbl stops before anything is pushed beyond the
			// table.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// The count 1 must match the single value pushed just before. A larger count would
			// also swallow the key string, and rawset would then index the wrong slot.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Six-parameter version; a delegate with result type R is wrapped in
		/// CBind&lt;R,P1,...,P6&gt;.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4,P5,P6>(string strTableName, string
			strFuncName, Call<R,P1,P2,P3,P4,P5,P6> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			// Both failure exits of this method return false after a single pop, because the table
			// is the only value it has pushed by then.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4,P5,P6> cbind = new CBind<R,P1,P2,P3,P4,P5,P6>
							(this,type, this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// The stack is [t, name, closure] here, which is the layout the -3 index below relies
			// on.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Seven-parameter version of the same registration.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4,P5,P6,P7>(string strTableName, string strFuncName,
			Call<R,P1,P2,P3,P4,P5,P6,P7> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4,P5,P6,P7> cbind=new CBind<R,P1,P2,P3,P4,P5,P6,P7>(this,type, this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// nword is read only after a true return. On a false return it is never pushed,
			// whatever value it holds.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// A raw write; a metatable on t cannot redirect or block this assignment.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Eight-parameter version of the same registration.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4,P5,P6,P7,P8>(string strTableName, string
			strFuncName, Call<R,P1,P2,P3,P4,P5,P6,P7,P8> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4,P5,P6,P7,P8> cbind = new CBind<R,P1,P2,P3,P4,P5,P6,P7,P8>
						(this,type, this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			
			// As in every overload, the helper receives cbind itself, the same object whose
			// m_luaCs becomes the closure body below.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Sets t[strFuncName] on the table from the global lookup and leaves just that table
			// above the caller's values.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Nine-parameter version of the same registration.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4,P5,P6,P7,P8,P9>(string strTableName, string
			strFuncName, Call<R,P1,P2,P3,P4,P5,P6,P7,P8,P9> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4,P5,P6,P7,P8,P9> cbind=new CBind<R,P1,P2,P3,P4,P5,P6,P7,P8,P9>
				(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// Registering the same name twice reaches this call twice; whatever AddFuncToLuaTbl
			// returns decides whether the later rawset replaces the earlier field.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Ten-parameter version, the widest RegisterFunction form in this group.
		/// </summary>
		public bool RegisterFunction<R,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10>(string strTableName,
			string strFuncName, Call<R,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CBind<R,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10> cbind=new CBind<R,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			
			if(!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Here the rawset and the final pop are adjacent; the order matters because the pop
			// removes t only after rawset has used it at -3.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			// Removes t, the last value this method pushed.
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}

		//无返回值的钩子函数
		//方法名，以lua_Path = lua_Path + strFuncName
		public bool RegisterVoidFunction(string strFuncName, VoidCall type)	{	
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			// The table is located through m_luaGlueName rather than a parameter, so the caller
			// passes only the function name. If that global is not a table when this runs, every
			// glue overload fails here and returns false.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			CVoidBind cbind=new CVoidBind(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The path is m_luaGlueName + "." + strFuncName. With m_luaGlueName "glue" and
			// strFuncName "tick", for example, it is "glue.tick" and Lua code calls glue.tick().
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// The wrapped delegate takes no parameters and returns nothing. The closure is still
			// built the same way, with nword as its one upvalue.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Stores the closure as a field of the glue table, replacing any earlier field with
			// that name.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// One-parameter result-less delegate, registered into the table named by m_luaGlueName.
		/// </summary>
		public bool RegisterVoidFunction<P>(string strFuncName, VoidCall<P> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			// The lookup happens at call time, so changing m_luaGlueName between calls sends later
			// registrations to a different table.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P> cbind=new CVoidBind<P>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// Failure here pops only the glue table and leaves no Lua field written.
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
	
		/// <summary>
		/// Two-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2>(string strFuncName, VoidCall<P1,P2> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2> cbind=new CVoidBind<P1,P2>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The same function name registered again under the glue table gives the same path
			// string as before.
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Three-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3>(string strFuncName, VoidCall<P1,P2,P3> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3> cbind=new CVoidBind<P1,P2,P3>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// Stack before this call: [glue table, name, nword]; after it: [glue table, name,
			// closure].
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Four-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4>(string strFuncName, VoidCall<P1,P2,P3,P4> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4> cbind=new CVoidBind<P1,P2,P3,P4>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// nword comes back only through this call and is then passed on to Lua as the upvalue.
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Five-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5>(string strFuncName, VoidCall<P1,P2,P3,P4,P5> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5> cbind=new CVoidBind<P1,P2,P3,P4,P5>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The glue table is popped here because the method returns before the key and closure
			// are pushed.
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Six-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6>(string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// The closure is the value stored in the table; Lua calls made through it run
			// cbind.m_luaCs with this nword available as its upvalue.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Seven-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6,P7>(string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6,P7> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6,P7> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6,P7>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The path passed here and the key set below differ: the path carries the glue table's
			// name in front, while the key is strFuncName alone.
			if(!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Eight-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6,P7,P8>(string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6,P7,P8> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6,P7,P8> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6,P7,P8>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Pops the key and the closure, so only the glue table remains for the pop below.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Nine-parameter result-less delegate registered in the glue table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6,P7,P8,P9>(string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6,P7,P8,P9> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			// A nil glue global is the usual way to reach this branch, for example when
			// registration runs before the table is created.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6,P7,P8,P9> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6,P7,P8,P9>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Ten-parameter result-less delegate, the widest glue form.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6,P7,P8,P9,P10>(string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6,P7,P8,P9,P10> type) {
			//local t=this.m_luaGlueName if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, m_luaGlueName);
			
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6,P7,P8,P9,P10> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6,P7,P8,P9,P10>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, m_luaGlueName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// The rawset must come before the final pop, since -3 has to address the glue table
			// while it is still on the stack.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		//表名，方法名，以 “string_Table_Path” = “Lua_Path” .. strFuncName
		public bool RegisterVoidFunction(string strTableName, string strFuncName, VoidCall type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			// Same steps as the glue overloads, but the caller names the table. Passing
			// m_luaGlueName as strTableName therefore gives the same outcome as the glue form of
			// the same arity.
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			CVoidBind cbind=new CVoidBind(this,type, this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The path starts with strTableName here instead of m_luaGlueName, for example
			// "hud.refresh" for table "hud" and function "refresh".
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Writes hud.refresh (in the example above) as a raw field of that table.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// One-parameter result-less delegate registered in a caller-named table.
		/// </summary>
		public bool RegisterVoidFunction<P>(string strTableName, string strFuncName, VoidCall<P> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P> cbind=new CVoidBind<P>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// Failure leaves the named table unmodified and pops it before returning.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
	
		/// <summary>
		/// Two-parameter result-less delegate registered in a caller-named table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2>(string strTableName, string strFuncName, VoidCall<P1,P2> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2> cbind=new CVoidBind<P1,P2>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			// The three pushes above leave t at -3, which this call depends on.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Three-parameter result-less delegate registered in a caller-named table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3>(string strTableName, string strFuncName, VoidCall<P1,P2,P3> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3> cbind=new CVoidBind<P1,P2,P3>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// nword is assigned only by this call before it is pushed as the upvalue.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Four-parameter result-less delegate registered in a caller-named table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4>(string strTableName, string strFuncName, VoidCall<P1,P2,P3,P4> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4> cbind=new CVoidBind<P1,P2,P3,P4>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			// Binds the single upvalue nword to the native entry taken from cbind.
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Five-parameter result-less delegate registered in a caller-named table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5>(string strTableName, string strFuncName, VoidCall<P1,P2,P3,P4,P5> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5> cbind=new CVoidBind<P1,P2,P3,P4,P5>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// The table lookup above must succeed before this call runs, so a failed lookup never
			// reaches AddFuncToLuaTbl.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Six-parameter result-less delegate registered in a caller-named table.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6>(string strTableName, string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			// Replaces any existing field of the same name in the named table.
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		
		/// <summary>
		/// Seven-parameter result-less delegate, the widest caller-named form here; wider
		/// result-less delegates exist only in the glue-table group above.
		/// </summary>
		public bool RegisterVoidFunction<P1,P2,P3,P4,P5,P6,P7>(string strTableName, string strFuncName, VoidCall<P1,P2,P3,P4,P5,P6,P7> type) {
			//local t=table if t==nil then return end
			LuaDLL.lua_getglobal(this.m_luaState, strTableName);
			if (!LuaDLL.lua_istable(this.m_luaState, -1)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			//实例化绑定类，并增加LUA函数入口
			Lua.CVoidBind<P1,P2,P3,P4,P5,P6,P7> cbind=new CVoidBind<P1,P2,P3,P4,P5,P6,P7>(this,type,this.LuaRawBindFunction);
			
			//增加函数映射词典，键值为：string="Lua Path"，值为方法
			int nword=0;
			// A false return pops the table; a true return goes on to write the field and then pop
			// the table.
			if (!AddFuncToLuaTbl(this.m_luaState, strTableName+"."+strFuncName, cbind, ref nword)) {
				LuaDLL.lua_pop(m_luaState, 1);
				return false;
			}
			
			LuaDLL.lua_pushstring(this.m_luaState, strFuncName);
			LuaDLL.lua_pushnumber(this.m_luaState, nword);
			LuaDLL.lua_pushcclosure(this.m_luaState, cbind.m_luaCs, 1);
			
			LuaDLL.lua_rawset(this.m_luaState, -3);
			
			//pop t
			LuaDLL.lua_pop(m_luaState, 1);
			
			return true;
		}
		#endregion
	}
}
