using UnityEngine;

/// <summary>
/// Base of the full-screen panels UIManager switches between. Open shows the panel's object and
/// Close hides it; UIManager opens one slot and closes the others, so one panel stays open.
/// </summary>
public abstract class UIParentPanel : MonoBehaviour
{
    /// <summary>
    /// Activating the object runs the panel's Awake first when it had never been active, so a
    /// subclass can use what its Awake finds right after base.Open().
    /// </summary>
    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Nothing to prepare here; subclasses override it and call base.Awake().
    /// </summary>
    protected virtual void Awake()
    {
    }
}
