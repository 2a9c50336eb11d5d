// Test helpers: the host's part of building a scene (objects, their components, the references
// the inspector would set) and a fresh engine for every test.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class Scene : IDisposable
    {
        protected Scene() { Host.Reset(); }
        public void Dispose() { Host.Reset(); }

        protected static GameObject Obj(string name = "go", bool active = true)
        {
            var go = new GameObject(name);
            go.SetActive(active);
            return go;
        }
        protected static T Add<T>(GameObject go = null) where T : Component { return (go ?? Obj(typeof(T).Name)).AddComponent<T>(); }
        protected static Text Text(string name = "text") { return Add<Text>(Obj(name)); }
        protected static GameObject Sounding(string name = "sound") { var go = Obj(name); go.AddComponent<AudioSource>(); go.AddComponent<PlaySingleSound>(); return go; }
        protected static GameObject Team(int i) { return (GameObject)Resources.Load("Cloth/Item" + i); }
        protected static GlobalGoldScript Gold() { var g = Add<GlobalGoldScript>(); g.GoldText = Text("gold"); return g; }
    }
}
