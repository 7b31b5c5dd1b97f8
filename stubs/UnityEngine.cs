// Stand-in for the Unity engine: objects, components and the messages (Start, Update, OnApplicationFocus) that the
// engine sends to components. There is no scene, frame loop or renderer; the host sends each message itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Il2CppInterop.Runtime.Injection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// There are no scene loads here, so every object is already kept.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.All.SelectMany(o => o.Components.Prepend<Object>(o)).OfType<T>().ToArray();
    }

    public class Component : Object { }

    public class MonoBehaviour : Component
    {
        public MonoBehaviour() { }

        public MonoBehaviour(IntPtr pointer) { }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new();
        internal readonly List<Component> Components = new();

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        public static GameObject Find(string name) => All.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(T).Assembly != typeof(GameObject).Assembly && !ClassInjector.Registered.Contains(typeof(T)))
            {
                throw new InvalidOperationException($"{typeof(T)} is not registered in Il2Cpp");
            }
            var component = new T();
            Components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each component that has it, as the engine does.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in Components)
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var args = method?.GetParameters().Length == 0 ? null : new[] { value };
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent { }
}
