/*
 * Declares a method-only attribute that takes a Type and stores nothing.
 */
using System;

namespace MonoTouch {
    [AttributeUsage (AttributeTargets.Method, AllowMultiple=false)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute {

        public MonoPInvokeCallbackAttribute (Type t)
        {
        }
    }
}
