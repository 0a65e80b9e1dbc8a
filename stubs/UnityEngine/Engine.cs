// Stand-in for the Unity engine (not Unity's code): the one scene's life cycle and the frame.
// The host sets SceneBuilder, calls LoadScene once, RunFrame after each input, and
// RunPendingLoad after it has shown the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds the scene as the engine would load it; no Awake runs while it builds.</summary>
        public static Action SceneBuilder;
        static readonly List<Component> live = new List<Component>();
        static readonly List<Component> pendingStart = new List<Component>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static bool loaded;
        static bool loadPending;

        internal static void Register(Component component) => live.Add(component);

        /// <summary>Takes a built tree out of the scene: it becomes an asset to instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var component in root.components) live.Remove(component);
            for (int i = 0; i < root.transform.childCount; i++) Prefab(root.transform.GetChild(i).gameObject);
            return root;
        }

        internal static void Woken(Component component)
        {
            if (!loaded) return;
            Call(component, "Awake");
            pendingStart.Add(component);
        }

        internal static void RequestLoad() => loadPending = true;

        /// <summary>Destroys every object, builds the scene again, then runs every Awake and every Start in build order.</summary>
        public static void LoadScene()
        {
            foreach (var component in live) component.destroyed = component.gameObject.destroyed = true;
            live.Clear(); pendingStart.Clear(); pendingDestroy.Clear();
            loadPending = false;
            DOTween.KillAll();
            loaded = false;
            SceneBuilder();
            loaded = true;
            var scene = live.ToArray();
            foreach (var component in scene) Call(component, "Awake");
            pendingStart.AddRange(scene);
            RunStarts();
        }

        public static bool RunPendingLoad()
        {
            if (!loadPending) return false;
            loadPending = false;
            LoadScene();
            return true;
        }

        /// <summary>Starts what is new, plays every tween until none is left, then destroys what was marked.</summary>
        public static void RunFrame()
        {
            do RunStarts(); while (DOTween.PlayPending());
            foreach (var obj in pendingDestroy.ToArray()) DestroyNow(obj);
            pendingDestroy.Clear();
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                var component = pendingStart[0];
                pendingStart.RemoveAt(0);
                if (component) Call(component, "Start");
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj) pendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                var component = (Component)obj;
                component.gameObject.components.Remove(component);
                Gone(component);
                return;
            }
            go.transform.SetParent(null);
            Gone(go);
        }

        static void Gone(GameObject go)
        {
            go.destroyed = true;
            foreach (var component in go.components.ToArray()) Gone(component);
            while (go.transform.childCount > 0)
            {
                var child = go.transform.GetChild(0);
                child.SetParent(null);
                Gone(child.gameObject);
            }
        }

        static void Gone(Component component)
        {
            component.destroyed = true;
            live.Remove(component);
            Call(component, "OnDestroy");
        }

        /// <summary>Calls the engine message by name, as Unity does, public or private, on the type or a base type.</summary>
        static void Call(Component component, string message)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try { method.Invoke(component, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return;
            }
        }

        /// <summary>
        /// Serialized fields (public or marked, not static) of a List, an array, a UnityEvent or a
        /// [Serializable] class start as new empty instances.
        /// </summary>
        internal static void InitSerialized(object target)
        {
            for (Type type = target.GetType(); type != null && type != typeof(Component) && type != typeof(object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField)) || field.IsDefined(typeof(SerializeReference));
                    if (!serialized || field.GetValue(target) != null) continue;
                    Type fieldType = field.FieldType;
                    if (fieldType.IsArray)
                        field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
                    else if (typeof(UnityEventBase).IsAssignableFrom(fieldType) || typeof(IList).IsAssignableFrom(fieldType) && fieldType.IsGenericType)
                        field.SetValue(target, Activator.CreateInstance(fieldType));
                    else if (fieldType.IsClass && fieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(fieldType) && fieldType != typeof(string))
                    {
                        var instance = Activator.CreateInstance(fieldType);
                        InitSerialized(instance);
                        field.SetValue(target, instance);
                    }
                }
        }
    }
}
