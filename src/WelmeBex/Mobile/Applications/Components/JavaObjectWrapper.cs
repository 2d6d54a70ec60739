/*
 * Wraps any .NET value in a Java.Lang.Object so it can travel where Android expects Java objects,
 * exposing it again through Value.
 */
using System;
using Android.Runtime;
using Java.Lang;

// ReSharper disable CheckNamespace

namespace WelmeBex.Mobile.Applications.Components
// ReSharper restore CheckNamespace
{
    public class JavaObjectWrapper<T> : Java.Lang.Object
    {
        internal readonly T Value;
        public JavaObjectWrapper(T Object)
        {
            this.Value = Object;
        }
    }
}
