using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LuaInterface
{
    ///<summary>
    ///Library to let you map C#/CLI class libraries to Lua.
    ///</summary>
    public partial class Lua
    {
        /// <summary>
        /// Lua system call input
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private static int __TOSTRING(IntPtr luaState)
        {
            // Lua's __tostring metamethod handler. A value that is not full userdata gets zero
            // results, so Lua sees no string from this handler.
            if (LuaDLL.lua_type(luaState, 1) != LuaTypes.LUA_TUSERDATA)
            {
                return 0;
            }
            try
            {
                Lua vm = m_luaInstance[luaState];
                IntPtr udata = LuaDLL.lua_touserdata(luaState, 1);
                // The userdata block is read as a TemporaryIntPtrTable. Its m_varkey is the key
                // into this VM's temporary variable store, so the block layout must match that
                // struct exactly.
                TemporaryIntPtrTable item = (TemporaryIntPtrTable)Marshal.PtrToStructure(udata, typeof(TemporaryIntPtrTable));
                object obj = null;
                Type type = null;
                // If the key no longer resolves, the throw below is caught by the handler at the
                // end, logged, and zero results are returned.
                bool result = vm.GetTemporaryVar(item.m_varkey, ref obj, ref type);
                if (!result)
                {
                    throw new ArgumentException("Object is invalid");
                }
                // A byte[] is pushed as a raw Lua string with an explicit length. Embedded zero
                // bytes are kept, and Lua gets the bytes instead of "System.Byte[]".
                if (obj != null && type == typeof(byte[]))
                {
                    byte[] strBuffer = (byte[])obj;
                    LuaDLL.lua_pushlstring(luaState, strBuffer, strBuffer.Length);
                    return 1;
                }
                // When the stored object is null, the result comes from its recorded type, e.g.
                // "System.String::null". A null type here throws and ends up in the catch below.
                if (obj == null)
                {
                    LuaDLL.lua_pushstring(luaState, type.ToString() + "::null");
                }
                else
                {
                    LuaDLL.lua_pushstring(luaState, obj.ToString());
                }
                return 1;
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so none passes back into the native Lua
                // call. The caller then receives zero results.
                UnityEngine.Debug.Log(e.ToString() + "::tostring");
            }
            return 0;
        }

        /// <summary>
        /// Lua system call input
        /// </summary>
        /// <param name="luaState"></param>
        /// <returns></returns>
        private static int __EQ(IntPtr luaState)
        {
            // Lua's __eq metamethod handler. If either operand is not full userdata the result is
            // false, without a lookup.
            if (LuaDLL.lua_type(luaState, 1) != LuaTypes.LUA_TUSERDATA || LuaDLL.lua_type(luaState, 2) != LuaTypes.LUA_TUSERDATA)
            {
                LuaDLL.lua_pushboolean(luaState, false);
                return 1;
            }
            try
            {
                Lua vm = m_luaInstance[luaState];
                IntPtr udata = LuaDLL.lua_touserdata(luaState, 1);
                TemporaryIntPtrTable obj1 = (TemporaryIntPtrTable)Marshal.PtrToStructure(udata, typeof(TemporaryIntPtrTable));
                IntPtr udata2 = LuaDLL.lua_touserdata(luaState, 2);
                TemporaryIntPtrTable obj2 = (TemporaryIntPtrTable)Marshal.PtrToStructure(udata2, typeof(TemporaryIntPtrTable));
                object o1 = null;
                Type t1 = null;
                // Both keys must resolve. A stale key on either side throws, which is logged and
                // reported as "not equal".
                bool result = vm.GetTemporaryVar(obj1.m_varkey, ref o1, ref t1);
                if (!result)
                {
                    throw new ArgumentException("Object is invalid");
                }
                object o2 = null;
                Type t2 = null;
                result = vm.GetTemporaryVar(obj2.m_varkey, ref o2, ref t2);
                if (!result)
                {
                    throw new ArgumentException("Object is invalid");
                }
                // Both values are typed as object, so this is reference equality. Two separately
                // boxed value types with the same value, such as 5 and 5, compare false.
                // Overridden Equals is never used here.
                LuaDLL.lua_pushboolean(luaState, o1 == o2);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log(e.ToString() + "::eq");
                // Exactly one boolean is always pushed, even on failure, because __eq must return
                // a result to Lua.
                LuaDLL.lua_pushboolean(luaState, false);
            }
            return 1;
        }
        ///<summary>
        ///Controls the Lua garbage-collection process
        ///</summary>
        public int lua_gc(LuaGCOptions what, int data)
        {
            return LuaDLL.lua_gc(m_luaState, what, data);
        }

        ///<summary>
        ///Gets the name of the object (for debug information)
        ///</summary>
        public string lua_typename(LuaTypes type)
        {
            return LuaDLL.lua_typename(m_luaState, type);
        }

        ///<summary>
        ///Gets the Lua typename (for specific use with auxlib functions)
        ///</summary>
        public string luaL_typename(int stackPos)
        {
            return LuaDLL.lua_typename(m_luaState, LuaDLL.lua_type(m_luaState, stackPos));
        }

        ///<summary>
        ///Generate a Lua error. Call within Lua context or custom function only.
        ///</summary>
        public void luaL_error(string message)
        {
            LuaDLL.luaL_error(m_luaState, message);
        }

        ///<summary>
        ///Replace all instances of pattern in str with replacement
        ///</summary>
        public string luaL_gsub(string str, string pattern, string replacement)
        {
            return LuaDLL.luaL_gsub(m_luaState, str, pattern, replacement);
        }

        ///<summary>
        ///Is the object/variable on the stack a function?
        ///</summary>
        public bool lua_isfunction(int stackPos)
        {
            return LuaDLL.lua_isfunction(m_luaState, stackPos);
        }

        ///<summary>
        ///Checks if the value at stack index is a Light User Data
        ///</summary>
        public bool lua_islightuserdata(int stackPos)
        {
            return LuaDLL.lua_islightuserdata(m_luaState, stackPos);
        }

        ///<summary>
        ///Is the object/variable on the stack a table?
        ///</summary>
        public bool lua_istable(int stackPos)
        {
            return LuaDLL.lua_istable(m_luaState, stackPos);
        }

        ///<summary>
        ///Is the object on the stack a userdata?
        ///</summary>
        public int lua_isuserdata(int stackPos)
        {
            return LuaDLL.lua_isuserdata(m_luaState, stackPos);
        }

        ///<summary>
        ///Does a less-than comparison between two stack values (<)
        ///</summary>
        public int lua_lessthan(int stackPos1, int stackPos2)
        {
            // Operator 1 is LUA_OPLT in the lua_compare API. Metamethods may run and may raise a
            // Lua error.
            return LuaDLL.lua_compare(m_luaState, stackPos1, stackPos2, 1);
        }

        ///<summary>
        ///Does a raw equal comparison between two stack values
        ///</summary>
        public int lua_rawequal(int stackPos1, int stackPos2)
        {
            return LuaDLL.lua_rawequal(m_luaState, stackPos1, stackPos2);
        }

        ///<summary>
        ///Sets a field
        ///</summary>
        public void lua_setfield(int stackPos, string name)
        {
            LuaDLL.lua_setfield(m_luaState, stackPos, name);
        }

        ///<summary>
        ///Calls a metafunction (if it exists)
        ///</summary>
        public int luaL_callmeta(int stackPos, string name)
        {
            return LuaDLL.luaL_callmeta(m_luaState, stackPos, name);
        }

        ///<summary>
        ///Creates a new Lua state
        ///</summary>
        public IntPtr luaL_newstate()
        {
            return LuaDLL.luaL_newstate();
        }

        /// <summary>
        /// Creates a state with LuaDLL.lua_open, separate from this instance's own state.
        /// </summary>
        public IntPtr lua_open()
        {
            return LuaDLL.lua_open();
        }

        ///<summary>
        ///Closes the lua state and release resources
        ///</summary>
        public void lua_close()
        {
            // After this the stored state pointer is closed, and no further call through this
            // instance may use it.
            LuaDLL.lua_close(m_luaState);
        }

        ///<summary>
        ///Load all auxilary libraries
        ///</summary>
        public void luaL_openlibs()
        {
            LuaDLL.luaL_openlibs(m_luaState);
        }

        ///<summary>
        ///Gets the length of an array/table/string
        ///</summary>
        public int lua_objlen(int stackPos)
        {
            // lua_rawlen ignores any __len metamethod. It returns the raw length for strings,
            // userdata and tables, and 0 for other types.
            return LuaDLL.lua_rawlen(m_luaState, stackPos);
        }

        ///<summary>
        ///Gets the length of a string in the stack
        ///</summary>
        public int lua_strlen(int stackPos)
        {
            return LuaDLL.lua_strlen(m_luaState, stackPos);
        }

        ///<summary>
        ///Loads a string of chunk and compiles
        ///</summary>
        public int luaL_dostring(string chunk)
        {
            return LuaDLL.luaL_dostring(m_luaState, chunk);
        }

        ///<summary>
        ///Loads a string of chunk and compiles
        ///</summary>
        public int lua_dostring(string chunk)
        {
            // The stack height is saved so that a failed chunk can be trimmed back to it. On
            // success, whatever the chunk returned is left on the stack for the caller.
            int top = LuaDLL.lua_gettop(m_luaState);
            int result = LuaDLL.lua_dostring(m_luaState, chunk);
            if (result != 0)
            {
                // The error message is read before the trim, while it is still on top. The trim
                // then removes it together with anything else the chunk left behind.
                LuaErrorFunction("Lua Error :: " + LuaDLL.lua_tostring(m_luaState, -1));
                int count = LuaDLL.lua_gettop(m_luaState);
                LuaDLL.lua_pop(m_luaState, count - top);
            }
            return result;
        }

        public int lua_dobuffer(byte[] chunk, string name)
        {
            // Same contract as lua_dostring, but it runs a byte buffer under the given chunk name.
            // The chunk name appears in Lua error messages.
            int top = LuaDLL.lua_gettop(m_luaState);
            int result = LuaDLL.lua_dobuffer(m_luaState, chunk, name);
            if (result != 0)
            {
                LuaErrorFunction("Lua Error :: " + LuaDLL.lua_tostring(m_luaState, -1));
                int count = LuaDLL.lua_gettop(m_luaState);
                LuaDLL.lua_pop(m_luaState, count - top);
            }
            return result;
        }

        ///<summary>
        ///Create a new table and push it onto the stack
        ///</summary>
        public void lua_createtable(int narr, int nrec)
        {
            LuaDLL.lua_createtable(m_luaState, narr, nrec);
        }

        ///<summary>
        ///Pushes a new Lua table onto the stack
        ///</summary>
        public void lua_newtable()
        {
            LuaDLL.lua_newtable(m_luaState);
        }

        ///<summary>
        ///Loads and executes a Lua file
        ///</summary>
        public int luaL_dofile(string fileName)
        {
            return LuaDLL.luaL_dofile(m_luaState, fileName);
        }

        ///<summary>
        ///Push onto the stack the value of a global variable
        ///</summary>
        public void lua_getglobal(string name)
        {
            LuaDLL.lua_getglobal(m_luaState, name);
        }

        ///<summary>
        ///Sets the value of a global variable
        ///</summary>
        public void lua_setglobal(string name)
        {
            LuaDLL.lua_setglobal(m_luaState, name);
        }

        ///<summary>
        ///Sets the stack size
        ///</summary>
        public void lua_settop(int newTop)
        {
            LuaDLL.lua_settop(m_luaState, newTop);
        }

        ///<summary>
        ///Pops a value from the stack
        ///</summary>
        public void lua_pop(int amount)
        {
            // The amount must not exceed the current stack height.
            LuaDLL.lua_pop(m_luaState, amount);
        }

        ///<summary>
        ///Moves the stack element into the given valid index
        ///</summary>
        public void lua_insert(int newTop)
        {
            LuaDLL.lua_insert(m_luaState, newTop);
        }

        ///<summary>
        ///Removes the element at the given valid index
        ///</summary>
        public void lua_remove(int index)
        {
            LuaDLL.lua_remove(m_luaState, index);
        }

        ///<summary>
        ///Gets the field (method or property) associated with the key and pushes it onto the stack
        ///</summary>
        public void lua_gettable(int index)
        {
            LuaDLL.lua_gettable(m_luaState, index);
        }

        ///<summary>
        ///Pushes the value stored in the index onto the stack
        ///</summary>
        public void lua_rawget(int index)
        {
            LuaDLL.lua_rawget(m_luaState, index);
        }

        ///<summary>
        ///Pops a key and a value from the stack and assigns that key on the given index to that value - as a field
        ///</summary>
        public void lua_settable(int index)
        {
            LuaDLL.lua_settable(m_luaState, index);
        }

        ///<summary>
        ///Like lua_settable() but without metamethods
        ///</summary>
        public void lua_rawset(int index)
        {
            LuaDLL.lua_rawset(m_luaState, index);
        }

        ///<summary>
        ///Sets the metatable of the object on the given index to the value on the top of the stack
        ///</summary>
        public void lua_setmetatable(int objIndex)
        {
            LuaDLL.lua_setmetatable(m_luaState, objIndex);
        }

        ///<summary>
        ///Gets the metatable from the object on the given valid index;
        ///</summary>
        public int lua_getmetatable(int objIndex)
        {
            return LuaDLL.lua_getmetatable(m_luaState, objIndex);
        }

        ///<summary>
        ///Checks if the two variables in the given valid indexes are equal
        ///</summary>
        public int lua_equal(int index1, int index2)
        {
            // Operator 0 is LUA_OPEQ. Unlike lua_rawequal this honours __eq metamethods.
            return LuaDLL.lua_compare(m_luaState, index1, index2, 0);
        }

        ///<summary>
        ///Pushes a copy of the value on the given index
        ///</summary>
        public void lua_pushvalue(int index)
        {
            LuaDLL.lua_pushvalue(m_luaState, index);
        }

        ///<summary>
        ///Moves the item on the top of the stack to the given valid index
        ///</summary>
        public void lua_replace(int index)
        {
            LuaDLL.lua_replace(m_luaState, index);
        }

        ///<summary>
        ///Returns the index of the top element in the stack
        ///</summary>
        public int lua_gettop()
        {
            return LuaDLL.lua_gettop(m_luaState);
        }

        ///<summary>
        ///Returns the Lua.LuaType of the (index)th element from the top of the Lua stack
        ///</summary>
        public LuaTypes lua_type(int index)
        {
            return LuaDLL.lua_type(m_luaState, index);
        }

        ///<summary>
        ///Is the value at stack index nil? (or nonexistant)
        ///</summary>
        public bool lua_isnil(int index)
        {
            return LuaDLL.lua_isnil(m_luaState, index);
        }

        ///<summary>
        ///Checks if the value at stack index is a number
        ///</summary>
        public bool lua_isnumber(int index)
        {
            return LuaDLL.lua_isnumber(m_luaState, index);
        }

        ///<summary>
        ///Checks if the value at stack index is a boolean
        ///</summary>
        public bool lua_isboolean(int index)
        {
            return LuaDLL.lua_isboolean(m_luaState, index);
        }


        ///<summary>
        ///Gets a int value that references an object of the type specified in the given registry index
        ///</summary>
        public int luaL_ref(int registryIndex)
        {
            return LuaDLL.luaL_ref(m_luaState, registryIndex);
        }

        ///<summary>
        ///Pushes onto the stack element of the table of the given index
        ///</summary>
        public void lua_rawgeti(int tableIndex, int index)
        {
            LuaDLL.lua_rawgeti(m_luaState, tableIndex, index);
        }

        ///<summary>
        ///Does the equivalent of "t[n] = v", where t is the table at the given
        ///valid index, v is the value at the top of the stack, and n is index
        ///</summary>
        public void lua_rawseti(int tableIndex, int index)
        {
            // Pops the value from the top. The table index is resolved before the pop.
            LuaDLL.lua_rawseti(m_luaState, tableIndex, index);
        }

        ///<summary>
        ///Returns the address of the memory block of a given size -- allocated by Lua
        ///</summary>
        public IntPtr lua_newuserdata(int size)
        {
            return LuaDLL.lua_newuserdata(m_luaState, size);
        }

        ///<summary>
        ///Returns the address of the userdata for the object on the given valid index
        ///</summary>
        public IntPtr lua_touserdata(int index)
        {
            return LuaDLL.lua_touserdata(m_luaState, index);
        }

        ///<summary>
        ///Removes the specified reference from the lua style table st the index posistion
        ///</summary>
        public void luaL_unref(int registryIndex, int reference)
        {
            LuaDLL.luaL_unref(m_luaState, registryIndex, reference);
        }

        ///<summary>
        ///Checks if the value on the given valid index is a string
        ///</summary>
        public bool lua_isstring(int index)
        {
            return LuaDLL.lua_isstring(m_luaState, index);
        }

        ///<summary>
        ///Checks if the value on the given valid index is a CSharp or CLI function
        ///</summary>
        public bool lua_iscfunction(int index)
        {
            return LuaDLL.lua_iscfunction(m_luaState, index);
        }

        ///<summary>
        ///Puts a nil value on the stack
        ///</summary>
        public void lua_pushnil()
        {
            LuaDLL.lua_pushnil(m_luaState);
        }

        ///<summary>
        ///Calls a function with number of arguments and results. ONLY FOR INTERNAL USE!
        ///</summary>
        public int lua_call(int nArgs, int nResults)
        {
            // Unprotected call with no continuation (context 0, null function). A Lua error raised
            // here is not caught at this level. Use lua_pcall where errors must be survivable.
            int result = LuaDLL.lua_callk(m_luaState, nArgs, nResults, 0, IntPtr.Zero);
            return result;
        }

        ///<summary>
        ///Calls the protected function
        ///</summary>
        public int lua_pcall(int nArgs, int nResults, int errfunc)
        {
            // Non-zero means failure. The error object is then left on the stack, and errfunc is a
            // stack index of a message handler or 0 for none.
            int error = LuaDLL.lua_pcall(m_luaState, nArgs, nResults, errfunc);
            return error;
        }

        ///<summary>
        ///Gets the value on the given index and returns it as a function pointer
        ///</summary>
        public IntPtr lua_tocfunction(int index)
        {
            return LuaDLL.lua_tocfunction(m_luaState, index);
        }

        ///<summary>
        ///Gets the value on the given valid index and returns it as a number
        ///</summary>
        public double lua_tonumber(int index)
        {
            return LuaDLL.lua_tonumber(m_luaState, index);
        }

        ///<summary>
        ///Gets the value on the given valid index and returns it as a boolean
        ///</summary>
        public bool lua_toboolean(int index)
        {
            return LuaDLL.lua_toboolean(m_luaState, index);
        }

        ///<summary>
        ///Gets the value on the given valid index and returns it as a string plus its lenght
        ///</summary>
        public IntPtr lua_tolstring(int index, out int strLen)
        {
            return LuaDLL.lua_tolstring(m_luaState, index, out strLen);
        }

        ///<summary>
        ///Gets the value on the given valid index and returns it as a string
        ///</summary>
        public string lua_tostring(int index)
        {
            return LuaDLL.lua_tostring(m_luaState, index);
        }

        /// <summary>
        /// panicf is handed to native code. It must stay referenced on the C# side while the state
        /// lives, or the garbage collector may free the delegate.
        /// </summary>
        public void lua_atpanic(LuaFunctionCallback panicf)
        {
            LuaDLL.lua_atpanic(m_luaState, panicf);
        }

        ///<summary>
        ///Pushes a number with value n onto the stack
        ///</summary>
        public void lua_pushnumber(double number)
        {
            LuaDLL.lua_pushnumber(m_luaState, number);
        }

        ///<summary>
        ///Pushes a bool with value b onto the stack
        ///</summary>
        public void lua_pushboolean(bool value)
        {
            LuaDLL.lua_pushboolean(m_luaState, value);
        }

        ///<summary>
        ///Pushes a string with value str onto the stack
        ///</summary>
        public void lua_pushlstring(byte[] str, int size)
        {
            LuaDLL.lua_pushlstring(m_luaState, str, size);
        }

        ///<summary>
        ///Pushes a string with value str onto the stack
        ///</summary>
        public void lua_pushstring(string str)
        {
            LuaDLL.lua_pushstring(m_luaState, str);
        }

        ///<summary>
        ///Creates a new metatable
        ///</summary>
        public int luaL_newmetatable(string meta)
        {
            return LuaDLL.luaL_newmetatable(m_luaState, meta);
        }

        ///<summary>
        ///Pushes the field of an object given a name onto the stack
        ///</summary>
        public void lua_getfield(int stackPos, string meta)
        {
            LuaDLL.lua_getfield(m_luaState, stackPos, meta);
        }

        ///<summary>
        ///Returns a pointer to the memory block of the given size
        ///</summary>
        public IntPtr luaL_checkudata(int stackPos, string meta)
        {
            return LuaDLL.luaL_checkudata(m_luaState, stackPos, meta);
        }

        ///<summary>
        ///Pushes the field of an object given a name onto the stack using raw get, optimized for
        ///non-inherited values
        ///</summary>
        public bool luaL_getmetafield(int stackPos, string field)
        {
            return LuaDLL.luaL_getmetafield(m_luaState, stackPos, field);
        }

        ///<summary>
        ///Loads a Lua chunk through the given reader function
        ///</summary>
        public int lua_load(LuaChunkReader chunkReader, ref ReaderInfo data, string chunkName)
        {
            return LuaDLL.lua_load(m_luaState, chunkReader, ref data, chunkName);
        }

        ///<summary>
        ///Loads the given buffer as a Lua chunk
        ///</summary>
        public int luaL_loadbuffer(byte[] buff, int size, string name)
        {
            // A null mode lets Lua accept both text and precompiled binary chunks.
            return LuaDLL.luaL_loadbufferx(m_luaState, buff, size, name, null);
        }


        ///<summary>
        ///Loads a file as a Lua chunk
        ///</summary>
        public int luaL_loadfile(string filename)
        {
            // A null mode accepts both text and binary files, as with luaL_loadbuffer.
            return LuaDLL.luaL_loadfilex(m_luaState, filename, null);
        }

        ///<summary>
        ///Interprets the return value as an error and does a long jump
        ///</summary>
        public void lua_error()
        {
            LuaDLL.lua_error(m_luaState);
        }

        ///<summary>
        ///Ensures that the stack has space for at least extra elements
        ///</summary>
        public bool lua_checkstack(int extra)
        {
            return LuaDLL.lua_checkstack(m_luaState, extra);
        }

        ///<summary>
        ///Traverses a table by getting the next element in a traversal - and returns
        ///the index position
        ///</summary>
        public int lua_next(int index)
        {
            return LuaDLL.lua_next(m_luaState, index);
        }

        ///<summary>
        ///Pushes a light user data onto the stack
        ///</summary>
        public void lua_pushlightuserdata(IntPtr udata)
        {
            LuaDLL.lua_pushlightuserdata(m_luaState, udata);
        }

        /// <summary>
        /// The same delegate lifetime rule applies to fn, which Lua keeps calling after this
        /// returns.
        /// </summary>
        public void lua_register(string strName, LuaCSFunction fn)
        {
            LuaDLL.lua_register(m_luaState, strName, fn);
        }

        /// <summary>
        /// Sets a global variable from a C# value.
        /// </summary>
        public void lua_setvar<R>(string strName, R r)
        {
            // The value is pushed first and only then stored under the global name. A state of 0
            // is treated as "nothing to store", and the global is left unchanged.
            int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);
            if (state == 0)
                return;
            LuaDLL.lua_setglobal(m_luaState, strName);
        }

        /// <summary>
        /// Reads a global variable into r; r is always assigned.
        /// </summary>
        public void lua_getvar<R>(string strName, ref R r)
        {
            LuaDLL.lua_getglobal(m_luaState, strName);
            // The global is read from the top of the stack and then popped, so the stack height is
            // the same before and after. A missing global reaches the converter as nil.
            r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            LuaDLL.lua_pop(m_luaState, 1);
        }

        /// <summary>
        /// Writes strTable[p] = r. Every exit pops back to the height saved at entry, so the
        /// caller's stack is never changed. The method returns false if the global is not a table,
        /// if the key type is unsupported, or if the value cannot be pushed. No table is ever
        /// created.
        /// </summary>
        public bool lua_setvar<P, R>(string strTable
                                    , P p
                                    , R r)
        {
            // Stack height at entry. Every return path pops the difference back to this height.
            int top = LuaDLL.lua_gettop(m_luaState);
            int count;
            LuaDLL.lua_getglobal(m_luaState, strTable);
            bool istable = LuaDLL.lua_istable(m_luaState, -1);
            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }
            // Absolute index of the table. Later pushes of a key and value do not shift it, unlike
            // the relative index -1.
            int position = LuaDLL.lua_gettop(m_luaState);
            if (typeof(P) == typeof(string))
            {
                // String keys are stored with rawset, which pops key and value and bypasses any
                // __newindex on the table.
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p));
                int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);

                if (state == 0)
                {
                    count = LuaDLL.lua_gettop(m_luaState) - top;

                    LuaDLL.lua_pop(m_luaState, count);

                    return false;
                }
                LuaDLL.lua_rawset(m_luaState, position);
            }
            else if (typeof(P) == typeof(char) || typeof(P) == typeof(sbyte) || typeof(P) == typeof(byte) ||
                     typeof(P) == typeof(short) || typeof(P) == typeof(ushort) || typeof(P) == typeof(int) ||
                     typeof(P) == typeof(uint) || typeof(P) == typeof(long) || typeof(P) == typeof(float) ||
                     typeof(P) == typeof(ulong) || typeof(P) == typeof(short) || typeof(P) == typeof(int) ||
                     typeof(P) == typeof(ushort) || typeof(P) == typeof(uint) || typeof(P) == typeof(decimal) ||
                     typeof(P) == typeof(double))
            {
                // Numeric keys are narrowed with Convert.ToInt32. Fractions round to even (2.5
                // gives 2, 3.5 gives 4). A value outside the int range, such as 3000000000L,
                // throws OverflowException and is not caught here. A char key uses its code unit,
                // so 'A' gives 65.
                int number = Convert.ToInt32(p);

                int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);

                if (state == 0)
                {
                    count = LuaDLL.lua_gettop(m_luaState) - top;

                    LuaDLL.lua_pop(m_luaState, count);

                    return false;
                }

                // rawseti pops only the value, leaving the table for the final trim. It bypasses
                // __newindex as well.
                LuaDLL.lua_rawseti(m_luaState, position, number);
            }
            else
            {
                // Key types other than string and the listed numeric types are rejected without
                // touching the table.
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            // Pops the table itself, restoring the entry height.
            count = LuaDLL.lua_gettop(m_luaState) - top;
            LuaDLL.lua_pop(m_luaState, count);
            return true;
        }

        /// <summary>
        /// Writes strTable[p1][p2] = r. The intermediate value must already be a table; nothing is
        /// created on the way. The keys follow the same rules as the one-level form.
        /// </summary>
        public bool lua_setvar<P1, P2, R>(string strTable, P1 p1, P2 p2, R r)
        {
            int top = LuaDLL.lua_gettop(m_luaState);
            int count;

            LuaDLL.lua_getglobal(m_luaState, strTable);

            bool istable = LuaDLL.lua_istable(m_luaState, -1);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            // Absolute index of the outer table. It is reassigned after each lookup so that it
            // always refers to the most recently fetched level.
            int position = LuaDLL.lua_gettop(m_luaState);

            if (typeof(P1) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p1));

                // rawget replaces the pushed key with the value found, which may be nil, without
                // calling __index. The new top is therefore the next level.
                LuaDLL.lua_rawget(m_luaState, position);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else if (typeof(P1) == typeof(char) || typeof(P1) == typeof(sbyte)
                     || typeof(P1) == typeof(byte) || typeof(P1) == typeof(short)
                     || typeof(P1) == typeof(ushort) || typeof(P1) == typeof(int)
                     || typeof(P1) == typeof(uint) || typeof(P1) == typeof(long) || typeof(P1) == typeof(float)
                     || typeof(P1) == typeof(ulong) || typeof(P1) == typeof(short)
                     || typeof(P1) == typeof(int) || typeof(P1) == typeof(ushort) ||
                     typeof(P1) == typeof(uint)
                     || typeof(P1) == typeof(decimal) || typeof(P1) == typeof(double))
            {
                // Same Convert.ToInt32 rounding and overflow rules as for the final key.
                int number = Convert.ToInt32(p1);

                LuaDLL.lua_rawgeti(m_luaState, position, number);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            // Checks the fetched level and not the outer table. A missing or non-table
            // intermediate such as nil or a number makes the call fail with nothing written.
            istable = LuaDLL.lua_istable(m_luaState, position);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            if (typeof(P2) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p2));
                int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);

                if (state == 0)
                {
                    count = LuaDLL.lua_gettop(m_luaState) - top;

                    LuaDLL.lua_pop(m_luaState, count);

                    return false;
                }
                LuaDLL.lua_rawset(m_luaState, position);
            }
            else if (typeof(P2) == typeof(char) || typeof(P2) == typeof(sbyte) || typeof(P2) == typeof(byte) ||
                     typeof(P2) == typeof(short) || typeof(P2) == typeof(ushort) || typeof(P2) == typeof(int) ||
                     typeof(P2) == typeof(uint) || typeof(P2) == typeof(long) || typeof(P2) == typeof(float) ||
                     typeof(P2) == typeof(ulong) || typeof(P2) == typeof(short) || typeof(P2) == typeof(int) ||
                     typeof(P2) == typeof(ushort) || typeof(P2) == typeof(uint) || typeof(P2) == typeof(decimal) ||
                     typeof(P2) == typeof(double))
            {
                int number = Convert.ToInt32(p2);

                int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);

                if (state == 0)
                {
                    count = LuaDLL.lua_gettop(m_luaState) - top;

                    LuaDLL.lua_pop(m_luaState, count);

                    return false;
                }

                LuaDLL.lua_rawseti(m_luaState, position, number);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            // One pop removes both the outer and the inner table.
            count = LuaDLL.lua_gettop(m_luaState) - top;
            LuaDLL.lua_pop(m_luaState, count);
            return true;
        }

        /// <summary>
        /// Writes strTable[p1][p2][p3] = r. Both intermediate levels must already be tables, and
        /// every exit restores the entry stack height.
        /// </summary>
        public bool lua_setvar<P1, P2, P3, R>(string strTable, P1 p1, P2 p2, P3 p3, R r)
        {
            int top = LuaDLL.lua_gettop(m_luaState);
            int count;

            LuaDLL.lua_getglobal(m_luaState, strTable);

            bool istable = LuaDLL.lua_istable(m_luaState, -1);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            int position = LuaDLL.lua_gettop(m_luaState);

            if (typeof(P1) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p1));

                LuaDLL.lua_rawget(m_luaState, position);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else if (typeof(P1) == typeof(char) || typeof(P1) == typeof(sbyte)
                     || typeof(P1) == typeof(byte) || typeof(P1) == typeof(short)
                     || typeof(P1) == typeof(ushort) || typeof(P1) == typeof(int)
                     || typeof(P1) == typeof(uint) || typeof(P1) == typeof(long) || typeof(P1) == typeof(float)
                     || typeof(P1) == typeof(ulong) || typeof(P1) == typeof(short)
                     || typeof(P1) == typeof(int) || typeof(P1) == typeof(ushort) ||
                     typeof(P1) == typeof(uint)
                     || typeof(P1) == typeof(decimal) || typeof(P1) == typeof(double))
            {
                int number = Convert.ToInt32(p1);

                LuaDLL.lua_rawgeti(m_luaState, position, number);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            istable = LuaDLL.lua_istable(m_luaState, position);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            // The second level is fetched from the first with the same raw-lookup rules.
            if (typeof(P2) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p2));

                LuaDLL.lua_rawget(m_luaState, position);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else if (typeof(P2) == typeof(char) || typeof(P2) == typeof(sbyte) || typeof(P2) == typeof(byte) ||
                     typeof(P2) == typeof(short) || typeof(P2) == typeof(ushort) || typeof(P2) == typeof(int) ||
                     typeof(P2) == typeof(uint) || typeof(P2) == typeof(long) || typeof(P2) == typeof(float) ||
                     typeof(P2) == typeof(ulong) || typeof(P2) == typeof(short) || typeof(P2) == typeof(int) ||
                     typeof(P2) == typeof(ushort) || typeof(P2) == typeof(uint) || typeof(P2) == typeof(decimal) ||
                     typeof(P2) == typeof(double))
            {
                int number = Convert.ToInt32(p2);

                LuaDLL.lua_rawgeti(m_luaState, position, number);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }

            // Both intermediate levels must be tables before anything is written.
            istable = LuaDLL.lua_istable(m_luaState, position);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }

            if (typeof(P3) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p3));
                int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);

                if (state == 0)
                {
                    count = LuaDLL.lua_gettop(m_luaState) - top;
                    LuaDLL.lua_pop(m_luaState, count);
                    return false;
                }
                LuaDLL.lua_rawset(m_luaState, position);
            }
            else if (typeof(P3) == typeof(char) || typeof(P3) == typeof(sbyte) || typeof(P3) == typeof(byte) ||
                     typeof(P3) == typeof(short) || typeof(P3) == typeof(ushort) || typeof(P3) == typeof(int) ||
                     typeof(P3) == typeof(uint) || typeof(P3) == typeof(long) || typeof(P3) == typeof(float) ||
                     typeof(P3) == typeof(ulong) || typeof(P3) == typeof(short) || typeof(P3) == typeof(int) ||
                     typeof(P3) == typeof(ushort) || typeof(P3) == typeof(uint) || typeof(P3) == typeof(decimal) ||
                     typeof(P3) == typeof(double))
            {
                int number = Convert.ToInt32(p3);
                int state = PutValueFromLuaStack<R>(m_luaState, r, this, true);
                if (state == 0)
                {
                    count = LuaDLL.lua_gettop(m_luaState) - top;
                    LuaDLL.lua_pop(m_luaState, count);
                    return false;
                }
                LuaDLL.lua_rawseti(m_luaState, position, number);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }

            // Removes all three tables that were pushed.
            count = LuaDLL.lua_gettop(m_luaState) - top;

            LuaDLL.lua_pop(m_luaState, count);

            return true;
        }

        /// <summary>
        /// Reads strTable[p] into r. It returns false only when the global is not a table or the
        /// key type is unsupported, and r is then left unchanged. A missing key still returns true,
        /// with r taken from a nil value.
        /// </summary>
        public bool lua_getvar<P, R>(string strTable, P p, ref R r)
        {
            int top = LuaDLL.lua_gettop(m_luaState);
            int count;
            LuaDLL.lua_getglobal(m_luaState, strTable);
            bool istable = LuaDLL.lua_istable(m_luaState, -1);
            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }
            int position = LuaDLL.lua_gettop(m_luaState);
            if (typeof(P) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p));
                // Raw read, so __index metamethods on the table are not consulted.
                LuaDLL.lua_rawget(m_luaState, position);
                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else if (typeof(P) == typeof(char) || typeof(P) == typeof(sbyte) || typeof(P) == typeof(byte) ||
                     typeof(P) == typeof(short) || typeof(P) == typeof(ushort) || typeof(P) == typeof(int) ||
                     typeof(P) == typeof(uint) || typeof(P) == typeof(long) || typeof(P) == typeof(float) ||
                     typeof(P) == typeof(ulong) || typeof(P) == typeof(short) || typeof(P) == typeof(int) ||
                     typeof(P) == typeof(ushort) || typeof(P) == typeof(uint) || typeof(P) == typeof(decimal) ||
                     typeof(P) == typeof(double))
            {
                // Numeric keys follow the same Convert.ToInt32 rounding and overflow rules as the
                // setters.
                int number = Convert.ToInt32(p);
                LuaDLL.lua_rawgeti(m_luaState, position, number);
                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }
            // Pops both the fetched value and the table. The value was already converted, so r
            // does not depend on the stack afterwards.
            count = LuaDLL.lua_gettop(m_luaState) - top;

            LuaDLL.lua_pop(m_luaState, count);
            return true;
        }


        /// <summary>
        /// Reads strTable[p1][p2] into r. A non-table at either level returns false and leaves r
        /// untouched.
        /// </summary>
        public bool lua_getvar<P1, P2, R>(string strTable
                                        , P1 p1
                                        , P2 p2
                                        , ref R r)
        {
            int top = LuaDLL.lua_gettop(m_luaState);
            int count;

            LuaDLL.lua_getglobal(m_luaState, strTable);

            bool istable = LuaDLL.lua_istable(m_luaState, -1);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;

                LuaDLL.lua_pop(m_luaState, count);

                return false;
            }

            int position = LuaDLL.lua_gettop(m_luaState);

            if (typeof(P1) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p1));

                LuaDLL.lua_rawget(m_luaState, position);

                position = LuaDLL.lua_gettop(m_luaState);
            }
            else if (typeof(P1) == typeof(char) || typeof(P1) == typeof(sbyte) || typeof(P1) == typeof(byte) ||
                     typeof(P1) == typeof(short) || typeof(P1) == typeof(ushort) || typeof(P1) == typeof(int) ||
                     typeof(P1) == typeof(uint) || typeof(P1) == typeof(long) || typeof(P1) == typeof(float) ||
                     typeof(P1) == typeof(ulong) || typeof(P1) == typeof(short) || typeof(P1) == typeof(int) ||
                     typeof(P1) == typeof(ushort) || typeof(P1) == typeof(uint) || typeof(P1) == typeof(decimal) ||
                     typeof(P1) == typeof(double))
            {
                int number = Convert.ToInt32(p1);
                LuaDLL.lua_rawgeti(m_luaState, position, number);
                position = LuaDLL.lua_gettop(m_luaState);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }

            // A missing intermediate level yields false here instead of a nil result for r.
            istable = LuaDLL.lua_istable(m_luaState, position);

            if (!istable)
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }

            if (typeof(P2) == typeof(string))
            {
                LuaDLL.lua_pushstring(m_luaState, Convert.ToString(p2));
                LuaDLL.lua_rawget(m_luaState, position);
                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else if (typeof(P2) == typeof(char) || typeof(P2) == typeof(sbyte) || typeof(P2) == typeof(byte) ||
                     typeof(P2) == typeof(short) || typeof(P2) == typeof(ushort) || typeof(P2) == typeof(int) ||
                     typeof(P2) == typeof(uint) || typeof(P2) == typeof(long) || typeof(P2) == typeof(float) ||
                     typeof(P2) == typeof(ulong) || typeof(P2) == typeof(short) || typeof(P2) == typeof(int) ||
                     typeof(P2) == typeof(ushort) || typeof(P2) == typeof(uint) || typeof(P2) == typeof(decimal) ||
                     typeof(P2) == typeof(double))
            {
                int number = Convert.ToInt32(p2);
                LuaDLL.lua_rawgeti(m_luaState, position, number);
                r = (R)GetValueFromLuaStack<R>(m_luaState, -1, this);
            }
            else
            {
                count = LuaDLL.lua_gettop(m_luaState) - top;
                LuaDLL.lua_pop(m_luaState, count);
                return false;
            }

            // Removes the value and both tables, restoring the entry height.
            count = LuaDLL.lua_gettop(m_luaState) - top;

            LuaDLL.lua_pop(m_luaState, count);

            return true;
        }
    }
}
