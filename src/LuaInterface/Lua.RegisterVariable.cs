/*
 * Connects C# code to a Lua state through the LuaDLL stack API, in both directions. The
 * registration methods fetch a global Lua table and wrap a C# delegate or instance in a binder
 * object. They record the binder under a dotted "table.name" key through AddFuncToLuaTbl. For
 * functions, they also store a C closure in the table whose single upvalue is the sequence number
 * that AddFuncToLuaTbl returns. RegisterMetaTable, SetMetaTable and PushTemporaryVar build or
 * reuse one metatable of handlers, while the CallFunctionFromStack overloads call a registry-held
 * Lua function under a protected call and convert its one result to R.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LuaInterface
{
    public partial class Lua
    {
        /// <summary>
        /// Binder that only carries an owning Lua and a raw LuaCSFunction; its IBindBase members do
        /// no work and report zero results or null. RegisterMetaTable creates one per metamethod,
        /// so each handler is recorded through AddFuncToLuaTbl, while the entry Lua actually sees
        /// is a closure built from m_luaCs.
        /// </summary>
        public class CBind : IBindBase
        {
            public Lua m_lua;
            /// <summary>
            /// Raw callback that RegisterMetaTable turns into a closure with no upvalues; this
            /// class never invokes it itself.
            /// </summary>
            public LuaCSFunction m_luaCs;

            public CBind(Lua lua, LuaCSFunction cs)
            {
                m_lua = lua;
                m_luaCs = cs;
            }

            public int GlueCall(System.IntPtr luaState)
            {
                return 0;
            }

            public int Index(System.IntPtr luaState)
            {
                return 0;
            }

            public int NewIndex(System.IntPtr luaState)
            {
                return 0;
            }

            public int MetaToString(System.IntPtr luaState)
            {
                return 0;
            }

            public object GetVar()
            {
                return null;
            }
        }

        /// <summary>
        /// Binder for a parameterless C# function returning R: GlueCall ignores any Lua arguments,
        /// invokes the delegate and pushes the converted result back onto the Lua stack.
        /// </summary>
        public class CBind<R> : IBindBase
        {
            /// <summary>
            /// Owning Lua wrapper, handed to PutValueFromLuaStack so the result is converted in the
            /// context of this Lua instance.
            /// </summary>
            public Lua m_lua;
            public LuaCSFunction m_luaCs;
            /// <summary>
            /// Delegate invoked on each GlueCall; it is also the source of the text MetaToString
            /// pushes.
            /// </summary>
            public Call<R> m_fCall;

            public CBind(Lua lua, Call<R> call, LuaCSFunction cs)
            {
                m_lua = lua;
                m_fCall = call;
                m_luaCs = cs;
            }

            /// <summary>
            /// Returns the count PutValueFromLuaStack reports, which the Lua side receives as the
            /// number of results. If the delegate or the conversion throws, the exception is logged
            /// through UnityEngine.Debug.Log and 0 is returned, so the Lua caller sees no results
            /// rather than a Lua error.
            /// </summary>
            public int GlueCall(System.IntPtr luaState)
            {
                int retCount = 0;
                try
                {
                    retCount = Lua.PutValueFromLuaStack<R>(luaState, m_fCall(), m_lua, true);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                }
                return retCount;
            }

            public int Index(System.IntPtr luaState)
            {
                return 0;
            }

            public int NewIndex(System.IntPtr luaState)
            {
                return 0;
            }

            public int MetaToString(System.IntPtr luaState)
            {
                // System.Delegate does not override ToString, so this pushes the delegate's type
                // name, not the name of the target method; returning 1 matches the single string
                // pushed.
                LuaDLL.lua_pushstring(luaState, m_fCall.ToString());
                return 1;
            }

            public object GetVar()
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as CBind&lt;R&gt; for a one-parameter delegate: the first Lua argument is
        /// converted to P before the call.
        /// </summary>
        public class CBind<R, P> : IBindBase
        {
            public Lua m_lua;
            public LuaCSFunction m_luaCs;
            public Call<R, P> m_fCall;

            public CBind(Lua lua, Call<R, P> call, LuaCSFunction cs)
            {
                m_lua = lua;
                m_fCall = call;
                m_luaCs = cs;
            }

            public int GlueCall(System.IntPtr luaState)
            {
                int retCount = 0;
                try
                {
                    // Index 1 is the first argument of the Lua call. A missing or unconvertible
                    // argument surfaces in GetValueFromLuaStack or in the cast to P, and any
                    // exception is caught below, yielding 0 results.
                    P p1 = (P)Lua.GetValueFromLuaStack<P>(luaState, 1, m_lua);
                    retCount = Lua.PutValueFromLuaStack<R>(luaState, m_fCall(p1), m_lua, true);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                }
                return retCount;
            }

            public int Index(System.IntPtr luaState)
            {
                return 0;
            }

            public int NewIndex(System.IntPtr luaState)
            {
                return 0;
            }

            public int MetaToString(System.IntPtr luaState)
            {
                LuaDLL.lua_pushstring(luaState, m_fCall.ToString());
                return 1;
            }

            public object GetVar()
            {
                return null;
            }
        }

        /// <summary>
        /// Two-argument form: Lua arguments 1 and 2 map to P1 and P2 in that order, so f(a, b) in
        /// Lua runs m_fCall(a, b).
        /// </summary>
        public class CBind<R,P1,P2> :IBindBase
        {
            public Lua m_lua;
            public LuaCSFunction m_luaCs;
            public Call<R, P1,P2> m_fCall;

            public CBind(Lua lua, Call<R, P1,P2> call, LuaCSFunction cs)
            {
                m_lua = lua;
                m_fCall = call;
                m_luaCs = cs;
            }

            public int GlueCall(System.IntPtr luaState)
            {
                int retCount = 0;
                try
                {
                    P1 p1 = (P1)Lua.GetValueFromLuaStack<P1>(luaState, 1, m_lua);
                    // Both arguments are converted before the delegate runs, so a failure
                    // converting the second means m_fCall is never invoked.
                    P2 p2 = (P2)Lua.GetValueFromLuaStack<P2>(luaState, 2, m_lua);
                    retCount = Lua.PutValueFromLuaStack<R>(luaState, m_fCall(p1,p2), m_lua, true);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                }
                return retCount;
            }

            public int Index(System.IntPtr luaState)
            {
                return 0;
            }

            public int NewIndex(System.IntPtr luaState)
            {
                return 0;
            }

            public int MetaToString(System.IntPtr luaState)
            {
                LuaDLL.lua_pushstring(luaState, m_fCall.ToString());
                return 1;
            }

            public object GetVar()
            {
                return null;
            }
        }

        /// <summary>
        /// Registers an eight-parameter void delegate as strTableName.strFuncName. The named global
        /// must already be a table; otherwise nothing is registered and false is returned. False is
        /// also returned when AddFuncToLuaTbl rejects the dotted name, and in both cases the
        /// fetched value is popped first.
        /// </summary>
        public bool RegisterVoidFunction<P1, P2, P3, P4, P5, P6, P7, P8>(string strTableName, string strFuncName, VoidCall<P1, P2, P3, P4, P5, P6, P7, P8> type)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            // The binder gets LuaRawBindFunction as its raw callback; that callback, not the
            // delegate, is what ends up in the Lua table.
            CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8> voidcls = new CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8>(this, type, LuaRawBindFunction);
            int seq = 0;
            // seq is filled in by AddFuncToLuaTbl and becomes the closure's only upvalue, so the
            // shared raw callback receives a per-registration number as upvalue 1.
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strFuncName, voidcls, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            // Stack after the next two pushes: table, key, seq. pushcclosure pops seq into the
            // closure, leaving the table at -3 for rawset. Example: if the table is at index 1,
            // the key is at 2 and the closure at 3, so -3 is the table.
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, seq);
            LuaDLL.lua_pushcclosure(m_luaState, voidcls.m_luaCs, 1);
            // rawset bypasses any __newindex on the table. This matters if the table carries the
            // metatable RegisterMetaTable installs, which has a __newindex handler.
            LuaDLL.lua_rawset(m_luaState, -3);

            // Pops the table fetched by lua_getglobal, returning the stack to its height at entry.
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }

        /// <summary>
        /// Nine-parameter form; the steps are identical to the eight-parameter overload, and only
        /// the binder type differs.
        /// </summary>
        public bool RegisterVoidFunction<P1, P2, P3, P4, P5, P6, P7, P8, P9>(string strTableName, string strFuncName, VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9> type)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8, P9> voidcls = new CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8, P9>(this, type, LuaRawBindFunction);
            int seq = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strFuncName, voidcls, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            // The sequence number is pushed as a lua_Number, so the closure stores it as a Lua
            // number rather than an integer key.
            LuaDLL.lua_pushnumber(m_luaState, seq);
            LuaDLL.lua_pushcclosure(m_luaState, voidcls.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);

            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }
        /// <summary>
        /// Ten-parameter form of the same registration. On success the table gains one C closure
        /// under strFuncName; on either failure path the table is left unchanged.
        /// </summary>
        public bool RegisterVoidFunction<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(string strTableName, string strFuncName, VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> type)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> voidcls = new CVoidBind<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(this, type, LuaRawBindFunction);
            int seq = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strFuncName, voidcls, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, seq);
            LuaDLL.lua_pushcclosure(m_luaState, voidcls.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);

            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }
        #region Variable
        /// <summary>
        /// Records a CVarBind&lt;I, M&gt; built from instance and strVariable under the dotted name
        /// m_luaGlueName.strVariable. Unlike the function registrations, nothing is written into
        /// the Lua table itself. Only the binder is recorded, and it is told its sequence number.
        /// </summary>
        public bool RegisterVariable<I, M>(string strVariable, I instance)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CVarBind<I, M> pBinder = new CVarBind<I, M>(this, instance, strVariable);
            int seq = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strVariable, pBinder, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            // The number is assigned only after a successful add, so the binder and the
            // AddFuncToLuaTbl entry share the same sequence number.
            pBinder.m_seq = seq;
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }

        /// <summary>
        /// Same as the two-argument overload but under an explicit global table; for example
        /// ("Game", "score", obj) records the binder as "Game.score".
        /// </summary>
        public bool RegisterVariable<I, M>(string strTableName, string strVariable, I instance)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CVarBind<I, M> pBinder = new CVarBind<I, M>(this, instance, strVariable);
            int seq = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strVariable, pBinder, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            pBinder.m_seq = seq;
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }

        /// <summary>
        /// Overload whose binder is built from the instance alone: CVarBind&lt;I&gt; receives no
        /// variable name, so strVariable only forms the dotted registration key.
        /// </summary>
        public bool RegisterVariable<I>(string strVariable, I instance)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CVarBind<I> pBinder = new CVarBind<I>(this, instance);
            int seq = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strVariable, pBinder, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            pBinder.m_seq = seq;
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }

        /// <summary>
        /// Explicit-table form of RegisterVariable&lt;I&gt;. It returns false, with the stack
        /// restored, when strTableName is not a global table or the dotted key is rejected.
        /// </summary>
        public bool RegisterVariable<I>(string strTableName, string strVariable, I instance)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CVarBind<I> pBinder = new CVarBind<I>(this, instance);
            int seq = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strVariable, pBinder, ref seq))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            pBinder.m_seq = seq;
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }
        #endregion
        /// <summary>
        /// Creates a fresh metatable with six metamethods and sets it on the global table
        /// strTableName. Each metamethod is a C closure over this class's __Index, __NewIndex,
        /// __GC, __CALL, __TOSTRING or __EQ handler. Each handler is recorded as
        /// strTableName.__name through AddFuncToLuaTbl before it is stored.
        /// </summary>
        private bool RegisterMetaTable(string strTableName)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            // From here, the new metatable is on top and the target table is at -2; every failure
            // path below pops both.
            LuaDLL.lua_newtable(m_luaState);

            //index
            CBind index = new CBind(this, __Index);
            int iSeq = 0;
            // If recording fails here or at any later metamethod, false is returned and the target
            // table receives no metatable, because lua_setmetatable runs only at the end.
            if (!AddFuncToLuaTbl(m_luaState, strTableName + ".__index", index, ref iSeq))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, "__index");
            // These closures carry no upvalue; the sequence number from AddFuncToLuaTbl goes no
            // further.
            LuaDLL.lua_pushcclosure(m_luaState, index.m_luaCs, 0);
            // The key and closure sit above the metatable, so -3 addresses the metatable, not the
            // target table at -4.
            LuaDLL.lua_rawset(m_luaState, -3);

            //newindex
            CBind newindex = new CBind(this, __NewIndex);
            int iSeqNew = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + ".__newindex", newindex, ref iSeqNew))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, "__newindex");
            LuaDLL.lua_pushcclosure(m_luaState, newindex.m_luaCs, 0);
            LuaDLL.lua_rawset(m_luaState, -3);

            //Destroy Func
            CBind gc = new CBind(this, __GC);
            int iSeqGC = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + ".__gc", gc, ref iSeqGC))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, "__gc");
            LuaDLL.lua_pushcclosure(m_luaState, gc.m_luaCs, 0);
            LuaDLL.lua_rawset(m_luaState, -3);

            //Call Func
            CBind call = new CBind(this, __CALL);
            int iSeqCALL = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + ".__call", call, ref iSeqCALL))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, "__call");
            LuaDLL.lua_pushcclosure(m_luaState, call.m_luaCs, 0);
            LuaDLL.lua_rawset(m_luaState, -3);

            CBind tos = new CBind(this, __TOSTRING);
            int iSeqTOS = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + ".__tostring", tos, ref iSeqTOS))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, "__tostring");
            LuaDLL.lua_pushcclosure(m_luaState, tos.m_luaCs, 0);
            LuaDLL.lua_rawset(m_luaState, -3);

            CBind eq = new CBind(this, __EQ);
            int iSeqEQ = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + ".__eq", eq, ref iSeqEQ))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, "__eq");
            LuaDLL.lua_pushcclosure(m_luaState, eq.m_luaCs, 0);
            LuaDLL.lua_rawset(m_luaState, -3);

            // lua_setmetatable pops the metatable and attaches it to the table at -2; the
            // following pop removes the table itself.
            LuaDLL.lua_setmetatable(m_luaState, -2);
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }

        /// <summary>
        /// Gives the global table strTableName the same metatable object that the m_luaGlueName
        /// table carries, so both dispatch through one set of handlers. It returns false, popping
        /// what it fetched, when either global is not a table.
        /// </summary>
        private bool SetMetaTable(string strTableName)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }

            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            // Stack becomes target, glue table, glue metatable. setmetatable(-3) pops the
            // metatable onto the target, and the pop of 2 then removes the glue table and the
            // target.
            LuaDLL.lua_getmetatable(m_luaState, -1);
            LuaDLL.lua_setmetatable(m_luaState, -3);

            LuaDLL.lua_pop(m_luaState, 2);
            return true;
        }

        /// <summary>
        /// Pushes a new full userdata holding a TemporaryIntPtrTable whose m_varkey is seq, and
        /// gives it the glue table's metatable so Lua operations on it reach the registered
        /// metamethods. On success the userdata is left on top for the caller. On failure the
        /// userdata and the fetched global are both popped.
        /// </summary>
        private bool PushTemporaryVar(long seq)
        {
            TemporaryIntPtrTable pItemPtr = new TemporaryIntPtrTable();
            pItemPtr.m_varkey = seq;
            // Marshal.SizeOf gives the unmanaged size of the struct, and StructureToPtr copies its
            // fields into the block; that block is allocated and collected by Lua, not by the
            // managed heap.
            System.IntPtr ptr = LuaDLL.lua_newuserdata(m_luaState, Marshal.SizeOf((object)pItemPtr));
            Marshal.StructureToPtr((object)pItemPtr, ptr, true);

            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 2);
                return false;
            }
            LuaDLL.lua_getmetatable(m_luaState, -1);
            // The glue metatable is on top, the glue table is at -2 and the userdata is at -3;
            // setmetatable pops the metatable and attaches it to the userdata.
            LuaDLL.lua_setmetatable(m_luaState, -3);

            // Pops only the glue table, so the userdata is this method's one net push.
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }


        /// <summary>
        /// Removes the entry recorded under strTableName.strFuncName. The key must be built the
        /// same way as at registration; for example ("Game", "spawn") removes "Game.spawn".
        /// </summary>
        public void UnregisterFunction(string strTableName, string strFuncName)
        {
            string strfullFunc = strTableName + "." + strFuncName;
            DelFuncToLuaTbl(m_luaState, strfullFunc);
        }

        /// <summary>
        /// Glue-table form, matching registrations that used m_luaGlueName as the table.
        /// </summary>
        public void UnregisterFunction(string strFuncName)
        {
            string strfullFunc = m_luaGlueName + "." + strFuncName;
            DelFuncToLuaTbl(m_luaState, strfullFunc);
        }

        /// <summary>
        /// Variables were recorded with AddFuncToLuaTbl just like functions, so removal goes
        /// through the same DelFuncToLuaTbl call.
        /// </summary>
        public void UnregisterVariable(string strTableName, string strVariable)
        {
            string strfullVariable = strTableName + "." + strVariable;
            DelFuncToLuaTbl(m_luaState, strfullVariable);
        }

        /// <summary>
        /// Counterpart of the RegisterVariable overloads that default to m_luaGlueName.
        /// </summary>
        public void UnregisterVariable(string strVariable)
        {
            string strfullVariable = m_luaGlueName + "." + strVariable;
            DelFuncToLuaTbl(m_luaState, strfullVariable);
        }

        /// <summary>
        /// Calls the Lua function stored in the registry under refvalue with no arguments, and
        /// returns its single result converted to R. Before returning, the stack is cut back to its
        /// height at entry.
        /// </summary>
        public R CallFunctionFromStack<R>(int refvalue)
        {
            // Remembering the entry height lets the final pop remove everything this call added,
            // whichever branch ran.
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            // The handler's absolute index is taken before the function and arguments are pushed,
            // because lua_pcall needs its position and a relative index such as -1 would no longer
            // point at it.
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            // rawgeti on LUA_REGISTRYINDEX fetches registry[refvalue] without invoking
            // metamethods; a reference to a non-function value leads to the else branch.
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                // Exactly one result is requested, and Lua pads with nil or drops extras, so -1
                // then holds the result. If the function raises an error, lua_pcall instead leaves
                // one error value there after running the handler at errorfunc, and that value is
                // converted to R the same way.
                LuaDLL.lua_pcall(m_luaState, 0, 1, errorfunc);
            }
            else
            {
                // GetCurrentMethod().Name gives only the bare method name, identical for every
                // overload, so the message does not show which arity was called.
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            // R is read from -1 before the pop, since the pop discards that slot.
            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            // Worked example: entry height 3, handler at 4, function at 5; after the call the
            // result sits at 5, so 5 - 3 = 2 values are popped, leaving height 3.
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }
        /// <summary>
        /// One-argument form: p1 is pushed after the function, so it becomes the Lua function's
        /// first parameter.
        /// </summary>
        public R CallFunctionFromStack<R,P1>(int refvalue,P1 p1)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                // Arguments must sit directly above the function on the stack, which is why they
                // are pushed after rawgeti and before pcall.
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                // The argument count 1 must equal the number of pushes above; a different count
                // would make pcall treat the wrong slot as the function.
                LuaDLL.lua_pcall(m_luaState, 1, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Two-argument form; p1 and p2 become Lua parameters 1 and 2, in that order.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2>(int refvalue, P1 p1, P2 p2)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                // Trace: entry height 0, handler at 1, function at 2, arguments at 3 and 4. pcall
                // consumes slots 2 to 4 and leaves the result at 2, so 2 values are popped at the
                // end.
                LuaDLL.lua_pcall(m_luaState, 2, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Three-argument form; the same steps apply with nargs set to 3.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2,P3>(int refvalue, P1 p1, P2 p2, P3 p3)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                // nargs 3 matches the three pushes above, in the order p1, p2, p3.
                LuaDLL.lua_pcall(m_luaState, 3, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Four-argument form; each argument is converted and pushed in parameter order before the
        /// protected call.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3,P4>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                LuaDLL.lua_pcall(m_luaState, 4, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Five-argument form. If refvalue does not name a function, none of p1 to p5 is pushed,
        /// and the final pop removes the handler and the fetched value.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3, P4,P5>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                LuaDLL.lua_pcall(m_luaState, 5, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Six-argument form. The pop count at the end does not depend on arity, because pcall
        /// removes the function and all arguments, leaving the handler and one result.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3, P4, P5, P6>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                LuaDLL.lua_pcall(m_luaState, 6, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }


        /// <summary>
        /// Seven-argument form; just before the call, stack use peaks at the entry height plus 9
        /// (handler, function and seven arguments).
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3, P4, P5, P6,P7>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6,P7 p7)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                LuaDLL.lua_pcall(m_luaState, 7, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Eight-argument form; p8 is pushed last and so becomes the last Lua parameter.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3, P4, P5, P6,P7,P8>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7,P8 p8)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                PutValueFromLuaStack<P8>(m_luaState, p8, this, true);

                LuaDLL.lua_pcall(m_luaState, 8, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }

        /// <summary>
        /// Nine-argument form. Each value passes through PutValueFromLuaStack with this Lua
        /// instance, so arguments are converted by the same routine the binders use for their
        /// return values.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3, P4, P5, P6, P7, P8,P9>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8,P9 p9)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                PutValueFromLuaStack<P8>(m_luaState, p8, this, true);
                PutValueFromLuaStack<P9>(m_luaState, p9, this, true);

                LuaDLL.lua_pcall(m_luaState, 9, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }
        /// <summary>
        /// Ten-argument form. Peak stack use before the call is the entry height plus 12; after a
        /// normal call the final pop still removes 2 values.
        /// </summary>
        public R CallFunctionFromStack<R, P1, P2, P3, P4, P5, P6, P7, P8, P9,P10>(int refvalue, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9,P10 p10)
        {
            int stackTop = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
            int errorfunc = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_rawgeti(m_luaState, LuaIndexes.LUA_REGISTRYINDEX, refvalue);
            if (LuaDLL.lua_isfunction(m_luaState, -1))
            {
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                PutValueFromLuaStack<P8>(m_luaState, p8, this, true);
                PutValueFromLuaStack<P9>(m_luaState, p9, this, true);
                PutValueFromLuaStack<P10>(m_luaState, p10, this, true);

                LuaDLL.lua_pcall(m_luaState, 10, 1, errorfunc);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + MethodBase.GetCurrentMethod().Name);
            }

            // Conversion happens before the pop so the returned value no longer depends on the Lua
            // slot it came from.
            R rvalue = (R)Lua.GetValueFromLuaStack<R>(m_luaState, -1, this);
            int iStackEnd = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, iStackEnd - stackTop);
            return rvalue;
        }
    }
}
