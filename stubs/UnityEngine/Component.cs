// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the script lifecycle, coroutines and
// Invoke, run by the engine loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public void SendMessage(string method) { gameObject.SendMessage(method); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this, value);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy && !destroyed; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waitingOn;
        internal int resumeFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<(string method, float at, float repeat)> invokes = new List<(string, float, float)>();

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string method) { return StartCoroutine((IEnumerator)Engine.Call(this, method)); }
        public Coroutine StartCoroutine(string method, object value) { return StartCoroutine((IEnumerator)Engine.Call(this, method, value)); }
        public void StopCoroutine(Coroutine c) { if (c != null) { c.done = true; coroutines.Remove(c); } }
        public void StopCoroutine(IEnumerator routine)
        {
            coroutines.RemoveAll(c => { bool hit = c.stack.Contains(routine); if (hit) c.done = true; return hit; });
        }
        public void StopCoroutine(string method) { StopAllCoroutines(); }
        public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; coroutines.Clear(); }

        public void Invoke(string method, float time) { invokes.Add((method, Time.time + time, -1f)); }
        public void InvokeRepeating(string method, float time, float repeatRate) { invokes.Add((method, Time.time + time, repeatRate)); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string method) { invokes.RemoveAll(i => i.method == method); }
        public bool IsInvoking(string method) { return invokes.Exists(i => i.method == method); }

        public static void print(object message) { Debug.Log(message); }
    }
}
