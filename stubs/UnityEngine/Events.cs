// Stand-in for Unity's events: listeners are called in the order added.
namespace UnityEngine.Events;

public delegate void UnityAction<T0>(T0 arg0);
public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

/// <summary>
/// Unlike Unity's UnityEvent, this stub has no RemoveAllListeners.
/// </summary>
public class UnityEvent<T0>
{
    UnityAction<T0> _calls;

    public void AddListener(UnityAction<T0> call) => _calls += call;
    public void RemoveListener(UnityAction<T0> call) => _calls -= call;
    public void Invoke(T0 arg0) => _calls?.Invoke(arg0);
}

public class UnityEvent<T0, T1>
{
    UnityAction<T0, T1> _calls;

    public void AddListener(UnityAction<T0, T1> call) => _calls += call;
    public void RemoveListener(UnityAction<T0, T1> call) => _calls -= call;
    public void Invoke(T0 arg0, T1 arg1) => _calls?.Invoke(arg0, arg1);
}
