// Stand-in for the Unity engine: only the members that src/ and example/ call. It draws nothing;
// the host steps frames with MonoBehaviour.RunFrame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    bool _destroyed;

    public string name { get; set; }

    /// <summary>
    /// Unity destroys at the end of the frame, but this stub destroys at once, so == null holds
    /// straight after the call.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj == null)
            return;
        if (obj is MonoBehaviour behaviour)
        {
            if (behaviour.enabled)
                behaviour.Send("OnDisable");
            behaviour.StopAllCoroutines();
            behaviour.Send("OnDestroy");
        }
        obj._destroyed = true;
        if (obj is GameObject gameObject)
        {
            gameObject._components.ForEach(Destroy);
            gameObject.transform._children.ForEach(child => Destroy(child.gameObject));
        }
    }

    static bool IsNull(Object obj) => obj is null || obj._destroyed;

    public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object obj) => base.Equals(obj);
    public override int GetHashCode() => base.GetHashCode();
}

public class GameObject : Object
{
    internal readonly List<Component> _components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public Transform transform { get; }
    public bool isStatic { get; set; }

    public T AddComponent<T>() where T : Component, new()
    {
        // In Unity a component's name is its GameObject's name; here it is copied once.
        T component = new T { gameObject = this, name = name };
        _components.Add(component);
        if (component is MonoBehaviour behaviour)
            behaviour.Awaken();
        return component;
    }

    public T GetComponent<T>() where T : Component => (T)_components.Find(c => c is T);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    bool _enabled = true;

    public bool enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            if (_enabled == value)
                return;
            _enabled = value;
            Send(value ? "OnEnable" : "OnDisable");
        }
    }

    // Calls a Unity message such as Start or OnEnable, where the script has one
    internal void Send(string message)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}

public class MonoBehaviour : Behaviour
{
    static readonly List<MonoBehaviour> _unstarted = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine)> _coroutines = new();

    internal void Awaken()
    {
        Send("Awake");
        Send("OnEnable");
        _unstarted.Add(this);
    }

    /// <summary>
    /// Here any yielded value waits one RunFrame, whereas Unity honours yield instructions such as
    /// WaitForSeconds.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (this != null && routine.MoveNext())
            _coroutines.Add((this, routine));
    }

    public void StopAllCoroutines() => _coroutines.RemoveAll(c => ReferenceEquals(c.owner, this));

    // One frame, run by the host in Unity's place: Start where due, then each coroutine once
    public static void RunFrame()
    {
        // Unlike Unity, this stub sends no Update.
        foreach (MonoBehaviour behaviour in _unstarted.ToArray())
        {
            _unstarted.Remove(behaviour);
            if (behaviour != null)
                behaviour.Send("Start");
        }
        foreach (var coroutine in _coroutines.ToArray())
            if (_coroutines.Contains(coroutine) && !coroutine.routine.MoveNext())
                _coroutines.Remove(coroutine);
    }
}

public class Transform : Component
{
    internal readonly List<Transform> _children = new();

    public Vector3 position { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Vector3 eulerAngles { get; set; }

    /// <summary>
    /// Unlike Unity, this neither removes the child from an earlier parent nor links positions.
    /// </summary>
    public void SetParent(Transform parent) => parent._children.Add(this);

    public void Rotate(float x, float y, float z) => eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
}

public record struct Vector2Int(int x, int y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 one => new Vector3(1, 1, 1);
}

public record struct Color(float r, float g, float b, float a = 1);

public class SerializeField : Attribute
{
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    static readonly System.Random _random = new();

    /// <summary>
    /// Unity's float Range can return max; NextDouble never reaches 1, so this one never does.
    /// </summary>
    public static float Range(float min, float max) => min + (float)_random.NextDouble() * (max - min);
}

public static class Time
{
    /// <summary>
    /// This is fixed, unlike Unity's measured frame time.
    /// </summary>
    public static float deltaTime => 1 / 60f;
}

// Set by the host
public static class Input
{
    public static int touchCount { get; set; }
}

public class Sprite : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite { get; set; }
    public Color color { get; set; }
    public string sortingLayerName { get; set; }
}

public class CircleCollider2D : Component
{
    public float radius { get; set; }
}

public class LineRenderer : Component
{
    readonly List<Vector3> _positions = new();

    public int positionCount
    {
        get
        {
            return _positions.Count;
        }
        set
        {
            while (_positions.Count > value)
                _positions.RemoveAt(value);
            while (_positions.Count < value)
                _positions.Add(default);
        }
    }

    public void SetPosition(int index, Vector3 position) => _positions[index] = position;
}
