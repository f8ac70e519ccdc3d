/*
 * Lets C# call Lua functions stored in global tables, and lets Lua call C# delegates through
 * closures placed in global tables. The CallFunctionFromTbl overloads record the stack height and
 * push an error handler. They fetch table[name] with a raw get, push the arguments in order, run
 * the function under lua_pcall, and pop back to the recorded height. The RegisterFunction
 * overloads wrap a delegate in a CBind and have AddFuncToLuaTbl fill in an index. They then store
 * a C closure, carrying that index as its one upvalue, under the function name in the table.
 * LuaRawBindFunction reads that upvalue back and hands the index to CallFromLuaTbl.
 */
using System;
namespace LuaInterface
{
    public partial class Lua
    {
        /// <summary>
        /// Calls strTable[strFuncName] with four arguments and returns one result as R. Trace with
        /// a starting top of 3: the handler goes to 4 (nErrorPos), the table to 5, and the function
        /// to 6. The arguments fill 7 to 10, and lua_pcall leaves one result at 7, so the final pop
        /// removes 7 - 3 = 4 slots.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4)
        {
            // Left at default(R) on both lookup-failure branches, since only the success branch
            // assigns it.
            R r = default(R);
            // Height on entry; the cleanup at the end pops everything above it, whichever branch
            // ran, so the caller's stack height is restored.
            int nBase = LuaDLL.lua_gettop(m_luaState);
            // Pushed before the function and arguments so it sits below them and its absolute
            // index stays valid while lua_pcall consumes the slots above it.
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			// lua_pcall takes the handler's position as an absolute index; a relative index like
			// -1 would point elsewhere once more values are pushed.
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            // lua_getglobal pushes a value even for an absent global (nil), so this slot exists on
            // every branch and the final pop accounts for it.
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                // The name is pushed as a key and lua_rawget replaces it with table[name] without
                // consulting metamethods, so an __index fallback on the table is not used.
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                // A nil or non-function value leads to the error branch; the fetched value stays
                // on the stack until the final pop.
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    // A void R asks Lua for no results, any other R for exactly one; Lua drops
                    // extra results and pads a missing one with nil.
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
                    // Pushed in declaration order, so p1 becomes the first Lua parameter; the
                    // count given to lua_pcall has to equal the values pushed here.
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                    PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                    // Pops the function and its four arguments and pushes nRetCnt results; an
                    // error raised in Lua goes through the handler at nErrorPos.
                    LuaDLL.lua_pcall(m_luaState, 4, nRetCnt, nErrorPos);

                    // With nRetCnt of 1 the top slot holds the function's result, which is
                    // converted and cast to R.
                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    // The message carries the function name and, through reflection, the current
                    // method's name, which for these generic overloads is CallFunctionFromTbl.
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                // Reached when the global is nil or any non-table value; only the handler and that
                // value sit above nBase here.
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            // n - nBase is what this call added: 2 after a failed table lookup, 3 after a failed
            // function lookup, and 2 + nRetCnt after a call.
            int n = LuaDLL.lua_gettop(m_luaState);
            // Removes the handler too, so no error handler is left behind on the shared state
            // between calls.
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;

        }
        /// <summary>
        /// Five-argument form of the same sequence; on success with a non-void R the handler, table
        /// and one result remain above nBase, so three slots are popped.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4, P5>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5)
        {
            R r = default(R);
            int nBase = LuaDLL.lua_gettop(m_luaState);
            // The handler must be on the stack before the function is fetched so that it ends up
            // below the function when lua_pcall runs.
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    // With R as void no result is requested, so after lua_pcall the table is at
                    // the top and the final pop removes two slots.
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                    PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                    PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                    // The 5 tells Lua how many values above the function are arguments; it matches
                    // the five pushes above.
                    LuaDLL.lua_pcall(m_luaState, 5, nRetCnt, nErrorPos);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                // Same message as the function-missing case, so the text alone does not say which
                // lookup failed.
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            int n = LuaDLL.lua_gettop(m_luaState);
            // For example, nBase 0 and a successful call with one result leave n at 3, and all
            // three slots are popped.
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;

        }
        /// <summary>
        /// Six-argument form; the table stays under the function during the call, and the final pop
        /// removes it.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4, P5, P6>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6)
        {
            R r = default(R);
            int nBase = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			// With a starting top of 5 this is 6; the table then goes to 7, the function to 8 and
			// the arguments to 9 through 14.
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                    PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                    PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                    PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                    // If this count were lower than the pushes, Lua would take one of the
                    // arguments as the function to call, so it must stay at 6.
                    LuaDLL.lua_pcall(m_luaState, 6, nRetCnt, nErrorPos);

                    // After a call requesting one result, index -1 is that result, not the table
                    // beneath it.
                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            int n = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;

        }
        /// <summary>
        /// Seven-argument form; each argument type is pushed through its own generic
        /// PutValueFromLuaStack call.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4, P5, P6, P7>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7)
        {
            R r = default(R);
            int nBase = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			// With a starting top of 0 the handler is at 1, the table at 2, the function at 3 and
			// the seven arguments at 4 to 10 before the call.
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                    PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                    PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                    PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                    PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                    // The function and seven arguments (eight slots) are replaced by nRetCnt
                    // results, so the table at 2 remains below them.
                    LuaDLL.lua_pcall(m_luaState, 7, nRetCnt, nErrorPos);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            int n = LuaDLL.lua_gettop(m_luaState);
            // Needed on every branch, including the error branches where the table or fetched
            // value would otherwise stay on the stack.
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;

        }
        /// <summary>
        /// Eight-argument form; with nBase 10 the handler is at 11, the table at 12, the function
        /// at 13 and the arguments at 14 to 21.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4, P5, P6, P7, P8>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8)
        {
            R r = default(R);
            int nBase = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                    PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                    PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                    PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                    PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                    PutValueFromLuaStack<P8>(m_luaState, p8, this, true);
                    // After this call with one result the top is 13, so the cleanup pops 13 - 10 =
                    // 3 slots.
                    LuaDLL.lua_pcall(m_luaState, 8, nRetCnt, nErrorPos);

                    // GetValueFromLuaStack is read-only here; removal of the result is left to the
                    // pop below.
                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            int n = LuaDLL.lua_gettop(m_luaState);
            // The pop count is computed from the live top rather than a fixed number, so the same
            // code fits both the void and non-void cases.
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;
        }
        /// <summary>
        /// Nine-argument form; the raw lookup and the handler position follow the same rules as the
        /// smaller overloads.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4, P5, P6, P7, P8, P9>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9)
        {
            R r = default(R);
            int nBase = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_getglobal(m_luaState, strTable);
            // rawget only runs on a table, so this check has to come before pushing the key.
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
                    PutValueFromLuaStack<P1>(m_luaState, p1, this, true);
                    PutValueFromLuaStack<P2>(m_luaState, p2, this, true);
                    PutValueFromLuaStack<P3>(m_luaState, p3, this, true);
                    PutValueFromLuaStack<P4>(m_luaState, p4, this, true);
                    PutValueFromLuaStack<P5>(m_luaState, p5, this, true);
                    PutValueFromLuaStack<P6>(m_luaState, p6, this, true);
                    PutValueFromLuaStack<P7>(m_luaState, p7, this, true);
                    PutValueFromLuaStack<P8>(m_luaState, p8, this, true);
                    PutValueFromLuaStack<P9>(m_luaState, p9, this, true);
                    // Nine arguments plus the function mean ten slots are consumed by the call.
                    LuaDLL.lua_pcall(m_luaState, 9, nRetCnt, nErrorPos);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            int n = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;
        }
        /// <summary>
        /// Ten-argument form; handler, table, function and ten arguments add thirteen slots above
        /// nBase before the call.
        /// </summary>
        public R CallFunctionFromTbl<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(string strTable, string strFuncName,
            P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9, P10 p10)
        {
            R r = default(R);
            int nBase = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_pushcclosure(m_luaState, m_luaError, 0);
			int nErrorPos = LuaDLL.lua_gettop(m_luaState);
            LuaDLL.lua_getglobal(m_luaState, strTable);
            if (LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pushstring(m_luaState, strFuncName);
                LuaDLL.lua_rawget(m_luaState, -2);
                if (LuaDLL.lua_isfunction(m_luaState, -1))
                {
                    int nRetCnt = 0;
                    if (typeof(R) != typeof(void))
                        nRetCnt = 1;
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
                    // The function and ten arguments (eleven slots) are popped; one result or none
                    // is pushed depending on R.
                    LuaDLL.lua_pcall(m_luaState, 10, nRetCnt, nErrorPos);

                    r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
                }
                else
                {
                    LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            else
            {
                LuaErrorFunction("FunctionCall Error :: " + strFuncName + " :: " +
                                      System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            int n = LuaDLL.lua_gettop(m_luaState);
            // A successful call with non-void R leaves handler, table and result above nBase, so
            // three slots come off.
            LuaDLL.lua_pop(m_luaState, n - nBase);
            return r;
        }

        /// <summary>
        /// Reads upvalue 1 of the running closure, where the RegisterFunction overloads store the
        /// index from AddFuncToLuaTbl. It converts that Lua number to int and passes it with the
        /// incoming state to CallFromLuaTbl, returning its result unchanged. For example, an index
        /// of 7 pushed with lua_pushnumber arrives as 7.0 and Convert.ToInt32 gives 7. It uses the
        /// luaState argument, not m_luaState.
        /// </summary>
        public int LuaRawBindFunction(IntPtr luaState)
        {
            return CallFromLuaTbl(luaState, Convert.ToInt32(LuaDLL.lua_tonumber(luaState, LuaDLL.lua_upvalueindex(1))));
        }
        /// <summary>
        /// Exposes a parameterless delegate as strFuncName in the global table named by
        /// m_luaGlueName. Returns false when that global is not a table or when AddFuncToLuaTbl
        /// rejects the entry, and true once the closure is stored.
        /// </summary>
        public bool RegisterFunction<R>(string strFuncName, Call<R> type)
        {
            // The table is fetched first so that the type check and the later rawset both use this
            // same stack slot.
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                // Popping the non-table value keeps a failed registration from changing the stack
                // height.
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            // Binds this Lua instance, the delegate and LuaRawBindFunction together; the resulting
            // c is what AddFuncToLuaTbl receives.
            CBind<R> c = new CBind<R>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            // The dotted key joins the glue name and function name, e.g. T and Foo give T.Foo; on
            // success nFuncIndex holds the number that later becomes the closure's upvalue.
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                // The glue table is still on the stack at this point, so it is popped before
                // returning false.
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            // Key first, then the value, so that after the closure is built the stack reads table,
            // key, closure.
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            // Pushed immediately before lua_pushcclosure so that the closure captures it as its
            // only upvalue, the one LuaRawBindFunction reads.
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            // With an upvalue count of 1 Lua pops the index number into the closure, leaving the
            // closure at -1, the key at -2 and the table at -3.
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            // Sets table[strFuncName] = closure without metamethods and pops key and closure; an
            // existing value under that name is replaced.
            LuaDLL.lua_rawset(m_luaState, -3);
            // Removes the glue table, returning the stack to its height on entry.
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// One-parameter form of the glue-table registration; the stack steps and the false cases
        /// match the parameterless overload.
        /// </summary>
        public bool RegisterFunction<R, P>(string strFuncName, Call<R, P> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P> c = new CBind<R, P>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            // The index written to nFuncIndex is what distinguishes this delegate from the others
            // when LuaRawBindFunction runs.
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Two-parameter form; the CBind type arguments follow the delegate's return and parameter
        /// types.
        /// </summary>
        public bool RegisterFunction<R, P1, P2>(string strFuncName, Call<R, P1, P2> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2> c = new CBind<R, P1, P2>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            // The closure pushed here is c.m_luaCs, so each registration gets its own closure
            // object while the index travels as data.
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Three-parameter form; only the CBind and Call type arguments differ from the overloads
        /// above.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3>(string strFuncName, Call<R, P1, P2, P3> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3> c = new CBind<R, P1, P2, P3>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            // After this pop the net stack change of a successful registration is zero.
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Four-parameter form of the glue-table registration.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4>(string strFuncName, Call<R, P1, P2, P3, P4> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4> c = new CBind<R, P1, P2, P3, P4>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            // On failure nothing has been pushed beyond the table, so one pop is enough.
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Five-parameter form; the table check precedes creating the CBind, so a missing glue
        /// table creates no binding.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4, P5>(string strFuncName,
            Call<R, P1, P2, P3, P4, P5> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4, P5> c = new CBind<R, P1, P2, P3, P4, P5>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            // rawset at -3 relies on exactly two values (key and closure) having been pushed above
            // the table.
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Six-parameter form of the glue-table registration.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4, P5, P6>(string strFuncName,
            Call<R, P1, P2, P3, P4, P5, P6> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4, P5, P6> c = new CBind<R, P1, P2, P3, P4, P5, P6>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            // The upvalue count of 1 must match the single value pushed just before it.
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Seven-parameter form; registration order does not matter to Lua since each closure
        /// carries its own index.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4, P5, P6, P7>(string strFuncName,
            Call<R, P1, P2, P3, P4, P5, P6, P7> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4, P5, P6, P7> c = new CBind<R, P1, P2, P3, P4, P5, P6, P7>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Eight-parameter form of the glue-table registration.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4, P5, P6, P7, P8>(string strFuncName, 
            Call<R, P1, P2, P3, P4, P5, P6, P7, P8> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4, P5, P6, P7, P8> c = new CBind<R, P1, P2, P3, P4, P5, P6, P7, P8>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Nine-parameter form; the same false cases apply: a non-table global or a rejected entry.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4, P5, P6, P7, P8, P9>(string strFuncName,
            Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4, P5, P6, P7, P8, P9> c = new CBind<R, P1, P2, P3, P4, P5, P6, P7, P8, P9>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Ten-parameter form of the glue-table registration.
        /// </summary>
        public bool RegisterFunction<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(string strFuncName, 
            Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> type)
        {
            LuaDLL.lua_getglobal(m_luaState, m_luaGlueName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10> c = new CBind<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, m_luaGlueName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Like the glue-table form, but the target is the global table named strTableName, and
        /// that name also starts the dotted key. So the same function name in two tables gives two
        /// keys, e.g. A.Foo and B.Foo.
        /// </summary>
        public bool RegisterFunction<R>(string strTableName, string strFuncName, Call<R> type)
        {
            // A nil or non-table global makes the method return false without creating a binding.
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R> c = new CBind<R>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// One-parameter form with an explicit table name; the stack steps match the parameterless
        /// overload above.
        /// </summary>
        public bool RegisterFunction<R, P>(string strTableName, string strFuncName, Call<R, P> type)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P> c = new CBind<R, P>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            // The key passed here uses strTableName, not m_luaGlueName, so it differs from a
            // glue-table registration of the same function name.
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            LuaDLL.lua_rawset(m_luaState, -3);
            LuaDLL.lua_pop(m_luaState, 1);

            return true;
        }
        /// <summary>
        /// Two-parameter form with an explicit table name.
        /// </summary>
        public bool RegisterFunction<R, P1, P2>(string strTableName, string strFuncName, Call<R, P1, P2> type)
        {
            LuaDLL.lua_getglobal(m_luaState, strTableName);
            if (!LuaDLL.lua_istable(m_luaState, -1))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            CBind<R, P1, P2> c = new CBind<R, P1, P2>(this, type, LuaRawBindFunction);
            int nFuncIndex = 0;
            if (!AddFuncToLuaTbl(m_luaState, strTableName + "." + strFuncName, c, ref nFuncIndex))
            {
                LuaDLL.lua_pop(m_luaState, 1);
                return false;
            }
            LuaDLL.lua_pushstring(m_luaState, strFuncName);
            LuaDLL.lua_pushnumber(m_luaState, nFuncIndex);
            LuaDLL.lua_pushcclosure(m_luaState, c.m_luaCs, 1);
            // Stores the closure under the bare strFuncName in the table at -3, while
            // AddFuncToLuaTbl received the dotted name.
            LuaDLL.lua_rawset(m_luaState, -3);
            // Pops the table fetched at the start, leaving the stack as it was on entry.
            LuaDLL.lua_pop(m_luaState, 1);
            return true;
        }
    }
}
