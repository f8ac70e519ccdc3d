/*
 * Lets C# code work with the Lua state in m_luaState in three ways. It can read a value nested
 * three keys deep under a global table, create or clear globals, and call Lua functions with typed
 * arguments. The call helpers take either a global function with zero to ten arguments or a
 * function stored in a global table with zero to three, and each returns one result converted to
 * R. The getter and every call helper record the stack height on entry and pop back to it before
 * returning, so callers see a balanced stack. The call helpers push the m_luaError closure below
 * the function so lua_pcall can use it as its error handler. Problems found on the C# side, such
 * as a name that is not a function, go through the instance LuaErrorFunction. Pushing arguments
 * and converting the result are left to PutValueFromLuaStack and GetValueFromLuaStack.
 */
namespace LuaInterface{
    using UnityEngine;
    using System;
    using System.Reflection;

    public partial class Lua                                                                        
    {        
        /// <summary>
        /// get a value from lua's specified table field
        /// </summary>
        public bool lua_getvar<P1, P2, P3, R>(string strTable, P1 p1, P2 p2, P3 p3, ref R r)
        {
            // n is the stack height on entry. Every return below pops top - n slots, so the
            // global, each intermediate table and the final value are all dropped, whichever check
            // fails.
            int n = LuaDLL.lua_gettop(m_luaState);

            // A missing global still pushes nil, which fails the table test, so the method returns
            // false and the caller's r is left untouched.
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {   
                LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
                return false;
            }

            // n1 always holds the absolute index of the table being searched. After each lookup it
            // moves to the newly pushed value, so the next key is looked up inside that value.
            int n1 = LuaDLL.lua_gettop(m_luaState);
            {
                // The key kind is chosen from the generic type argument P1, not from the runtime
                // value, so a string or number passed as object falls to the else branch and
                // returns false. lua_rawget skips metatables, so fields reachable only through
                // __index are not found.
                if (typeof(P1) == typeof(string))
                {
                    LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p1));
                    LuaDLL.lua_rawget(m_luaState, n1);
                    n1 = LuaDLL.lua_gettop(m_luaState);
                }
                else if (typeof(P1) == typeof(char)
                 || typeof(P1) == typeof(sbyte)
                 || typeof(P1) == typeof(byte)
                 || typeof(P1) == typeof(short)
                 || typeof(P1) == typeof(ushort)
                 || typeof(P1) == typeof(int)
                 || typeof(P1) == typeof(uint)
                 || typeof(P1) == typeof(long)
                 || typeof(P1) == typeof(float)
                 || typeof(P1) == typeof(ulong)
                 || typeof(P1) == typeof(Int16)
                 || typeof(P1) == typeof(Int32)
                 || typeof(P1) == typeof(UInt16)
                 || typeof(P1) == typeof(UInt32)
                 || typeof(P1) == typeof(System.Decimal)
                 || typeof(P1) == typeof(System.Double)
                 )
                {
                    // Convert.ToInt32 rounds a float or double to the nearest integer with ties to
                    // even (2.5 gives 2, 3.5 gives 4). A char gives its character code, and values
                    // outside the int range throw OverflowException.
                    int index1 = Convert.ToInt32(p1);
                    // lua_rawgeti pushes t[index1] on top and keeps the table below it, so the
                    // stack grows by one slot per level.
                    LuaDLL.lua_rawgeti(m_luaState, n1, index1);    
                    n1 = LuaDLL.lua_gettop(m_luaState);
                }
                else
                {
                    LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
                    return false;
                }
                // Each intermediate value must be a table to be indexed next. Nil or any other
                // type ends the walk with false.
                if (!LuaDLL.lua_istable(m_luaState, n1))
                {
                    LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
                    return false;
                }
            }
            {
                // The second key uses the same dispatch as the first, applied to the table now at
                // n1. For example, strTable "Config" with keys "items", 2, "count": step one
                // pushed Config.items and this step pushes Config.items[2].
                if (typeof(P2) == typeof(string))
                {
                    LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p2));
                    LuaDLL.lua_rawget(m_luaState, n1); 
                    n1 = LuaDLL.lua_gettop(m_luaState);
                }
                else if (typeof(P2) == typeof(char)
                || typeof(P2) == typeof(sbyte)
                || typeof(P2) == typeof(byte)
                || typeof(P2) == typeof(short)
                || typeof(P2) == typeof(ushort)
                || typeof(P2) == typeof(int)
                || typeof(P2) == typeof(uint)
                || typeof(P2) == typeof(long)
                || typeof(P2) == typeof(float)
                || typeof(P2) == typeof(ulong)
                || typeof(P2) == typeof(Int16)
                || typeof(P2) == typeof(Int32)
                || typeof(P2) == typeof(UInt16)
                || typeof(P2) == typeof(UInt32)
                || typeof(P2) == typeof(System.Decimal)
                 || typeof(P2) == typeof(System.Double)
                )
                {
                    int index2 = Convert.ToInt32(p2);
                    LuaDLL.lua_rawgeti(m_luaState, n1, index2);    
                    n1 = LuaDLL.lua_gettop(m_luaState);
                }
                else
                {
                    LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
                    return false;
                }
                if (!LuaDLL.lua_istable(m_luaState, n1))
                {
                    LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
                    return false;
                }
            }
            {
                // The third key yields the result itself, which need not be a table. It is
                // converted to R while still at -1, before the cleanup pop removes it.
                if (typeof(P3) == typeof(string))
                {
                    LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p3));
                    LuaDLL.lua_rawget(m_luaState, n1);
                    // r is assigned only here and in the numeric branch below, so every false
                    // return leaves the caller's r as it was.
                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else if (typeof(P3) == typeof(char)
                 || typeof(P3) == typeof(sbyte)
                 || typeof(P3) == typeof(byte)
                 || typeof(P3) == typeof(short)
                 || typeof(P3) == typeof(ushort)
                 || typeof(P3) == typeof(int)
                 || typeof(P3) == typeof(uint)
                 || typeof(P3) == typeof(long)
                 || typeof(P3) == typeof(float)
                 || typeof(P3) == typeof(ulong)
                 || typeof(P3) == typeof(Int16)
                 || typeof(P3) == typeof(Int32)
                 || typeof(P3) == typeof(UInt16)
                 || typeof(P3) == typeof(UInt32)
                 || typeof(P3) == typeof(System.Decimal)
                 || typeof(P3) == typeof(System.Double)
                 )
                {
                    int index3 = Convert.ToInt32(p3);
                    LuaDLL.lua_rawgeti(m_luaState, n1, index3);    
                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    // An unsupported P3 type returns false even though both table levels were
                    // found.
                    LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
                    return false;
                }
            }

            // Pops the global table, both intermediate tables and the final value, restoring the
            // stack to height n.
            LuaDLL.lua_pop(m_luaState, LuaDLL.lua_gettop(m_luaState) - n);
            return true;
        }

        /// <summary>
        /// create a table in lua
        /// </summary>
        public void lua_createtable(string strTable)
        {
            // Builds a new table whose __name field holds strTable, stores it as the global
            // strTable, then calls SetMetaTable with the same name.
            LuaDLL.lua_newtable(m_luaState);
            LuaDLL.lua_pushstring(m_luaState, "__name");                    // metatable表名
            LuaDLL.lua_pushstring(m_luaState, strTable);                    // metatable表名
            // Index -3 is the new table, below the key and value just pushed. lua_rawset stores
            // them without metamethods and pops both, leaving only the table.
            LuaDLL.lua_rawset(m_luaState, -3);  
            // lua_setglobal pops the table, so the stack is back to its entry height. An existing
            // global with the same name is replaced.
            LuaDLL.lua_setglobal(m_luaState, strTable);
            // Runs after setglobal, so any lookup of strTable by name at this point finds the new
            // table.
            SetMetaTable(strTable);
        }

        /// <summary>
        /// to clear a value which should be process in lua
        /// </summary>
        public void lua_clearvar(string strName)
        {
            // Assigning nil removes the global. lua_setglobal pops the pushed nil, so the stack
            // height is unchanged.
            LuaDLL.lua_pushnil(m_luaState);
            LuaDLL.lua_setglobal(m_luaState, strName);
        }
        public void lua_cleartable(string strName) {
            // A table global is cleared exactly like any other global: its name is set to nil.
            lua_clearvar(strName);
        }

        /// 
        /// Error CallBack Function
        /// 
        public static int LuaErrorFunction(IntPtr luaState)
        {   
            // Its IntPtr-in, int-out shape matches a Lua C function. Any exception thrown while
            // logging, looking up the instance or calling the report callback is caught and
            // discarded.
            try{
                // The error message is read from the top of the stack, -1, and is not popped.
                string str = "Lua Error :: " + LuaDLL.lua_tostring(luaState, -1);
                Debug.Log(str);
                // m_luaInstance maps the native state pointer back to its Lua object, which gives
                // this static method access to that object's m_luaErrorReport.
                Lua lua = m_luaInstance[luaState];
                if (lua.m_luaErrorReport != null) {
                    lua.m_luaErrorReport(str);
                }
            }
            catch(Exception){}
            // Returning 0 tells Lua that this C function pushed no results.
            return 0;
        }

        /// <summary>
        /// Reports errors found on the C# side with the same prefix, log and report callback as the
        /// static handler. It does not touch the Lua stack.
        /// </summary>
        private void LuaErrorFunction(string errorString)
        {
            string str = "Lua Error :: " + errorString;
            Debug.Log(str);
            if (m_luaErrorReport != null){
                m_luaErrorReport(str);
            }
        }

        /// <summary>
        /// function call, no arg, but has return value
        /// </summary>
        public R CallFunction<R>(string strFuncName)
        {
            // r stays default(R) and is returned unchanged when strFuncName does not name a
            // function.
            R r = default(R);

            // i is the entry height. The final pop subtracts it, removing the handler, the fetched
            // value or result, and anything else pushed here.
            int i = LuaDLL.lua_gettop(m_luaState);
            // The handler sits below the function so its absolute index can be passed to
            // lua_pcall; errorIndex is i + 1.
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            // A missing or non-function global still pushes one value, and the cleanup pop removes
            // it.
            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                // void cannot be a generic type argument in C#, so R is never void and exactly one
                // result is requested.
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                // With zero arguments and one result, lua_pcall replaces the function at i + 2
                // with one value. Example: entry height 3 puts the handler at 4 and the function
                // at 5; the result then lands at 5 and cleanup pops 5 - 3 = 2 slots.
                LuaDLL.lua_pcall(m_luaState, 0, resultCount, errorIndex);

                // The converted slot stays on the stack until the cleanup pop below.
                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                // GetCurrentMethod().Name has no generic arguments, so every overload reports
                // itself as CallFunction.
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            // Restores the caller's stack height on both branches.
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// function call, one arg and return value
        /// </summary>
        public R CallFunction<R, P>(string strFuncName, P p)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                // The argument is pushed after the function so it sits directly above it, where
                // lua_pcall expects arguments.
                PutValueFromLuaStack<P>(m_luaState, p, this, true);

                // nargs must equal the number of values pushed after the function, here 1;
                // otherwise lua_pcall would treat the wrong slot as the function.
                LuaDLL.lua_pcall(m_luaState, 1, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            // Example: entry height 3 puts the handler at 4, the function at 5 and the argument at
            // 6. After the call the result is at 5, and end - i = 2 slots are popped.
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// 
        /// with two arguments and return value
        /// 
        public R CallFunction<R, P1, P2>(string strFuncName, P1 p1, P2 p2)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                // Arguments are pushed left to right, so p1 becomes the Lua function's first
                // parameter and p2 its second.
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);

                // Before the call, the handler is at i+1, the function at i+2, p1 at i+3 and p2 at
                // i+4. lua_pcall consumes the function and both arguments and leaves one result at
                // i+2.
                LuaDLL.lua_pcall(m_luaState, 2, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// 
        /// with three arguments and return value
        /// 
        public R CallFunction<R, P1, P2, P3>(string strFuncName, P1 p1, P2 p2, P3 p3)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                // p1 through p3 are pushed in order, with the first argument deepest.
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);

                // nargs 3 matches the three pushes above. Changing one without the other shifts
                // which slot lua_pcall treats as the function.
                LuaDLL.lua_pcall(m_luaState, 3, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// 
        /// with four arguments and return value
        /// 

        public R CallFunction<R, P1, P2, P3, P4>(string strFuncName, P1 p1, P2 p2, P3 p3, P4 p4)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                // The four arguments follow the function at i+2 and occupy i+3 to i+6.
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);

                // After the call only the handler at i+1 and the result at i+2 remain above the
                // entry height, so end - i is 2.
                LuaDLL.lua_pcall(m_luaState, 4, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// 
        /// with five arguments and return value
        /// 

        public R CallFunction<R, P1, P2, P3, P4, P5>(string strFuncName, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                // Five arguments are pushed in parameter order, filling i+3 to i+7.
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);

                // With nargs 5 the function sits five slots below the top, at i+2, when lua_pcall
                // runs.
                LuaDLL.lua_pcall(m_luaState, 5, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// Six-argument form of the same sequence: handler, fetch, push, pcall, convert, pop.
        /// </summary>
        public R CallFunction<R, P1, P2, P3, P4, P5, P6>(string strFuncName, P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);

                // Example with entry height 0: errorIndex is 1, the function is at 2 and p1 to p6
                // fill 3 to 8; the result lands at 2.
                LuaDLL.lua_pcall(m_luaState, 6, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// Seven-argument variant; only the push list and nargs differ from the shorter overloads.
        /// </summary>
        public R CallFunction<R, P1, P2, P3, P4, P5, P6, P7>(string strFuncName, 
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);

                // nargs 7 covers p1 to p7, which lie at i+3 to i+9 above the function.
                LuaDLL.lua_pcall(m_luaState, 7, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// Eight-argument variant of the same call sequence.
        /// </summary>
        public R CallFunction<R, P1, P2, P3, P4, P5, P6, P7, P8>(string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                PutValueFromLuaStack<P8>(m_luaState, p8, this, true);

                // With eight arguments the stack peaks at i + 10 before the call and drops to i +
                // 2 afterwards.
                LuaDLL.lua_pcall(m_luaState, 8, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// Nine-argument variant of the same call sequence.
        /// </summary>
        public R CallFunction<R, P1, P2, P3, P4, P5, P6, P7, P8, P9>(string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
                PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                PutValueFromLuaStack<P8>(m_luaState, p8, this, true);
                PutValueFromLuaStack<P9>(m_luaState, p9, this, true);

                // nargs 9 must match the nine PutValueFromLuaStack calls above.
                LuaDLL.lua_pcall(m_luaState, 9, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// Ten-argument variant, the widest global-function overload here.
        /// </summary>
        public R CallFunction<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9, P10 p10)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strFuncName);
            if (LuaDLL.lua_isfunction(m_luaState, LuaDLL.lua_gettop(m_luaState)))
            {
                int resultCount = 0;
                if (typeof(R) != typeof(void)) { resultCount = 1; }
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

                // Before the call the stack holds the handler, the function and ten arguments, i +
                // 12 in all; one result is left at i + 2.
                LuaDLL.lua_pcall(m_luaState, 10, resultCount, errorIndex);

                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + 
                    " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            // As in every overload, pops back to i whether or not the function was found.
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        #region CallFunctionFromTbl

        /// <summary>
        /// Calls field strFuncName of the global table strTable with no arguments. The table is not
        /// passed in, so a Lua function written with colon syntax would receive nil as self.
        /// </summary>
        public R CallFunctionFromTbl<R>(string strTable, string strFuncName)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            // The global lands at i + 2. If it is not a table, the error names only strFuncName,
            // so a missing table and a missing field produce the same message.
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                // lua_rawget at -2 replaces the pushed name with table[strFuncName] without
                // consulting metatables, so functions inherited through __index are not found. The
                // table stays at i + 2 and the field value is at i + 3.
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int resultCount = 0;
                    if (typeof(R) != typeof(void)) { resultCount = 1; }

                    // The result replaces the function at i + 3, so cleanup removes the handler,
                    // table and result: end - i = 3.
                    LuaDLL.lua_pcall(m_luaState, 0, resultCount, errorIndex);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " + 
                        System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " + 
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            // Pop count per branch: 3 after a call, 3 when the field is not a function (handler,
            // table, field value), and 2 when the global is not a table.
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// One-argument table call. p is the Lua function's first parameter, so a colon-style
        /// method would receive p as self.
        /// </summary>
        public R CallFunctionFromTbl<R, P>(string strTable, string strFuncName, P p)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int resultCount = 0;
                    if (typeof(R) != typeof(void)) { resultCount = 1; }

                    // p is pushed directly above the function at i + 3, so it lands at i + 4.
                    PutValueFromLuaStack<P>(m_luaState, p, this, true);

                    // Consumes the function and p, leaving one result at i + 3 above the table.
                    LuaDLL.lua_pcall(m_luaState, 1, resultCount, errorIndex);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName +
                        " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            // Restores the entry height, dropping the table along with the handler and the result.
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }
            
        /// <summary>
        /// Two-argument table call with the same raw lookup and error reporting as above.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2>(string strTable, string strFuncName, P1 p1, P2 p2)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int resultCount = 0;
                    if (typeof(R) != typeof(void)) { resultCount = 1; }

                    // p1 is pushed before p2, so p1 is the first Lua parameter.
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);

                    // Before the call, the handler is at i+1, the table at i+2, the function at
                    // i+3, p1 at i+4 and p2 at i+5.
                    LuaDLL.lua_pcall(m_luaState, 2, resultCount, errorIndex);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName +
                        " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        /// <summary>
        /// Three-argument table call, the widest table overload here.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3>(string strTable, string strFuncName, P1 p1, P2 p2, P3 p3)
        {
            R r = default(R);

            int i = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, this.m_luaError, 0);
            int errorIndex = LuaDLL.lua_gettop(m_luaState);

            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int resultCount = 0;
                    if (typeof(R) != typeof(void)) { resultCount = 1; }
                    
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);

                    // nargs 3 counts only p1 to p3. The table below the function is not an
                    // argument and is removed by the cleanup pop.
                    LuaDLL.lua_pcall(m_luaState, 3, resultCount, errorIndex);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName +
                        " :: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            int end = LuaDLL.lua_gettop(m_luaState);
            // On success end - i is 3, for the handler, the table and the result.
            LuaDLL.lua_pop(m_luaState, end - i);

            return r;
        }

        #endregion
    }
}
