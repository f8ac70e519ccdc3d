namespace LuaInterface
{
    using System;
    using System.Reflection;

    using LuaInterface;

    public partial class Lua
    {
        public partial class CVarBind<I, M> : IBindBase
        {
            /// <summary>
            /// The field is looked up on every call and may be non-public or static; a static field
            /// ignores m_instance. If the name matches no field, tfield is null and GetValue
            /// throws, which the catch turns into a log line and a result count of 0.
            /// </summary>
            public int Index(IntPtr luaState)
            {
                try
                {
                    Type t = typeof(I);
                    FieldInfo tfield = t.GetField(m_varname, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                    Object val = tfield.GetValue(m_instance);

                    // An array field with a numeric key pushes one element instead of the whole
                    // array. The number is cast to int and used as a zero-based index, so a Lua
                    // value of 2.7 reads element 2. The element's runtime type, not M, guides the
                    // push, and a null element makes elem.GetType() throw into the catch.
                    if (val is Array && LuaDLL.lua_type(luaState, 3) == LuaTypes.LUA_TNUMBER) {
                        int pos = (int)LuaDLL.lua_tonumber(luaState, 3);
                        Array arr = (Array)val;
                        Object elem = arr.GetValue(pos);
                        return Lua.PutValueFromLuaStack(luaState, elem, m_lua, elem.GetType(), true);
                    } else {

                        // Otherwise the whole value is cast to M before pushing; a value that
                        // cannot be cast ends in the catch.
                        return Lua.PutValueFromLuaStack(luaState, (M)val, m_lua, false);
                    }
                }
                catch (Exception e)
                {

                    UnityEngine.Debug.Log(e.ToString() + " :: " + m_varname);

                    return 0;
                }
            }

            public int NewIndex(IntPtr luaState)
            {
                try
                {
                    Type t = typeof(I);
                    FieldInfo tfield = t.GetField(m_varname, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                    Object val = tfield.GetValue(m_instance);

                    // For an array field with a numeric key, the element already stored at that
                    // position sets the target type and Convert.ChangeType coerces the Lua value
                    // to it. An out-of-range position, a null element or a value that cannot be
                    // converted throws into the catch and leaves the array unchanged.
                    if (val is Array && LuaDLL.lua_type(luaState, 3) == LuaTypes.LUA_TNUMBER) {

                        int pos = (int)LuaDLL.lua_tonumber(luaState, 3);
                        Array arr = (Array)val;

                        Type elemType = arr.GetValue(pos).GetType();
                        Object elem = Lua.GetValueFromLuaStack(luaState, 3, m_lua, elemType);
                        arr.SetValue(Convert.ChangeType(elem, elemType), pos);
                    } else {
                        // Writes through reflection, so private fields can be set as well.
                        tfield.SetValue(m_instance, (M)Lua.GetValueFromLuaStack<M>(luaState, 3, m_lua));
                    }
                    // Returns 0 on success and on failure alike, so a failed write shows only in
                    // the log.
                    return 0;
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString() + " :: " + m_varname);
                    return 0;
                }
            }

            public int MetaToString(IntPtr luaState)
            {
                try
                {
                    Type t = typeof(I);
                    FieldInfo tfield = t.GetField(m_varname, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                    Object val = tfield.GetValue(m_instance);

                    // byte[] values go through lua_pushlstring with an explicit length, so zero
                    // bytes reach Lua intact instead of ending the string early.
                    if (val != null && typeof(M) == typeof(byte[]))
                    {
                        byte[] bytes = (byte[])val;
                        LuaDLL.lua_pushlstring(luaState, bytes, bytes.Length);
                        return 1;
                    }
                    else
                    {

                        if (val == null)
                        {
                            // A null value prints as the declared type name plus "::null", e.g.
                            // System.String::null when M is string.
                            LuaDLL.lua_pushstring(luaState, typeof(M).ToString() + "::null");
                        }
                        else
                        {
                            LuaDLL.lua_pushstring(luaState, val.ToString());
                        }
                    }
                }
                catch (Exception e)
                {

                    UnityEngine.Debug.Log(e.ToString() + " :: " + m_varname);

                    return 0;
                }

                // Reached after either string push; the byte[] branch has already returned 1.
                return 1;
            }

            public  object GetVar()
            {
                try
                {
                    Type t = typeof(I);
                    FieldInfo tfield = t.GetField(m_varname, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                    // The cast to M checks the type and the result is then boxed again as object;
                    // a failure logs and returns null.
                    return (M)tfield.GetValue(m_instance);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Binds a value held directly in m_instance instead of a field on another object;
        /// non-array writes from Lua replace m_instance itself.
        /// </summary>
        public class CVarBind<I> : IBindBase
        {
            public Lua m_lua;
            public int m_seq;
            public I m_instance;

            public CVarBind(Lua lua, I instance)
            {
                m_lua = lua;
                m_instance = instance;
            }

            /// <summary>
            /// Does nothing and reports zero results.
            /// </summary>
            public int GlueCall(IntPtr luaState)
            {
                return 0;
            }

            public int Index(IntPtr luaState)
            {
                try
                {
                    // Same numeric-key array access as the field binding, applied to the bound
                    // value when it is itself an array.
                    if (m_instance is Array && LuaDLL.lua_type(luaState, 3) == LuaTypes.LUA_TNUMBER)
                    {
                        int pos = (int)LuaDLL.lua_tonumber(luaState, 3);
                        // The detour through object is needed because C# rejects a direct cast
                        // from an unconstrained type parameter to Array.
                        Array arr = (Array)(object)m_instance;
                        Object elem = arr.GetValue(pos);
                        return Lua.PutValueFromLuaStack(luaState, elem, m_lua, elem.GetType(), true);
                    }
                    else
                    {
                        return Lua.PutValueFromLuaStack<I>(luaState, m_instance, m_lua, false);
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString() + " :: " );
                    return 0;
                }
            }

            public int NewIndex(IntPtr luaState)
            {
                try
                {
                    if (m_instance is Array && LuaDLL.lua_type(luaState, 3) == LuaTypes.LUA_TNUMBER)
                    {
                        int pos = (int)LuaDLL.lua_tonumber(luaState, 3);
                        Array arr = (Array)(object)m_instance;

                        Type elemType = arr.GetValue(pos).GetType();
                        Object elem = Lua.GetValueFromLuaStack(luaState, 3, m_lua, elemType);
                        arr.SetValue(Convert.ChangeType(elem, elemType), pos);
                    }
                    else
                    {
                        m_instance = (I)Lua.GetValueFromLuaStack<I>(luaState, 3, m_lua);
                    }
                    return 0;
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString() + " :: " + typeof(I).ToString());
                    return 0;
                }
            }

            public int MetaToString(IntPtr luaState)
            {
                try
                {
                    if (m_instance != null && typeof(I) == typeof(byte[]))
                    {
                        // Convert.ChangeType returns the value unchanged here because its type
                        // already equals byte[].
                        byte[] bytes = (byte[])Convert.ChangeType(m_instance, typeof(byte[]));
                        LuaDLL.lua_pushlstring(luaState, bytes, bytes.Length);
                        return 1;
                    }
                    else
                    {
                        if (m_instance == null)
                        {
                            LuaDLL.lua_pushstring(luaState, typeof(I).ToString() + "::null");
                        }
                        else
                        {
                            LuaDLL.lua_pushstring(luaState, m_instance.ToString());
                        }
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString() + " :: " + typeof(I).ToString());
                    return 0;
                }

                return 1;
            }

            public object GetVar()
            {
                try
                {
                    return m_instance;
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Contract shared by both bindings. The int results follow the Lua C-function shape of
        /// counting values left on the stack: MetaToString returns 1 after pushing a string and 0
        /// after a failure.
        /// </summary>
        public interface IBindBase
        {
            int GlueCall(IntPtr luaState);
            int Index(IntPtr luaState);
            int NewIndex(IntPtr luaState);
            int MetaToString(IntPtr luaState);
            object GetVar();
        }

        /// <summary>
        /// Delegate shapes for wrapped calls. VoidCall forms return nothing, Call forms take the
        /// return type R as the first type argument, and each comes with zero to ten parameters.
        /// </summary>
        public delegate void VoidCall();
        public delegate R Call<R>();

        public delegate void VoidCall<P>(P p);
        public delegate void VoidCall<P1, P2>(P1 p1, P2 p2);
        public delegate void VoidCall<P1, P2, P3>(P1 p1, P2 p2, P3 p3);
        public delegate void VoidCall<P1, P2, P3, P4>(P1 p1, P2 p2, P3 p3, P4 p4);
        public delegate void VoidCall<P1, P2, P3, P4, P5>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5);
        public delegate void VoidCall<P1, P2, P3, P4, P5, P6>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6);
        public delegate void VoidCall<P1, P2, P3, P4, P5, P6, P7>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7);
        public delegate void VoidCall<P1, P2, P3, P4, P5, P6, P7, P8>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8);
        public delegate void VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9);
        public delegate void VoidCall<P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9, P10 p10);

        public delegate R Call<R, P>(P p);
        public delegate R Call<R, P1, P2>(P1 p1, P2 p2);
        public delegate R Call<R, P1, P2, P3>(P1 p1, P2 p2, P3 p3);
        public delegate R Call<R, P1, P2, P3, P4>(P1 p1, P2 p2, P3 p3, P4 p4);
        public delegate R Call<R, P1, P2, P3, P4, P5>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5);
        public delegate R Call<R, P1, P2, P3, P4, P5, P6>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6);
        public delegate R Call<R, P1, P2, P3, P4, P5, P6, P7>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7);
        public delegate R Call<R, P1, P2, P3, P4, P5, P6, P7, P8>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8);
        public delegate R Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9);
        public delegate R Call<R, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10>(P1 p1, P2 p2, P3 p3, P4 p4, P5 p5, P6 p6, P7 p7, P8 p8, P9 p9, P10 p10);

        struct TemporaryIntPtrTable
        {
            public long m_varkey;
        }

        struct TemporaryObjectTable
        {
            public int m_ref;
            public long m_varkey;
            public Type m_type;
            public object m_object;
        }
    }
}
