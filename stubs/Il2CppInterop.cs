// Stand-in for Il2CppInterop, which lets managed types live in an IL2CPP game: a MonoBehaviour type of a plug-in must be
// registered before GameObject.AddComponent accepts it.
using System;
using System.Collections.Generic;

namespace Il2CppInterop.Runtime.Injection
{
    public static class ClassInjector
    {
        internal static readonly HashSet<Type> Registered = new();

        public static void RegisterTypeInIl2Cpp<T>() where T : class => Registered.Add(typeof(T));
    }
}
