using UnityEngine;
using System.Collections;

/// <summary>
/// A destroy base on time
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    #region public properties

    public System.Action OnFinishDelegate;

    #endregion

    #region non-interactive variable

    /// <summary>
    /// The destroy liftcycle
    /// </summary>
    public float LifeTime = 3.0f;
    #endregion

    #region Unity API
    /// <summary>
    /// Destroys its own GameObject after LifeTime seconds, calling OnFinishDelegate first.
    /// </summary>
    void Start()
    {

    }
    #endregion

    #region public methods

    /// <summary>
    /// play to destroy the object
    /// </summary>
    public void Play()
    {
        // Started by name, so StopCoroutine("StartDestroy") can cancel it; each call starts
        // another timer.
        StartCoroutine("StartDestroy");
    }

    /// <summary>
    /// play to destroy the object
    /// </summary>
    public void Play(System.Action finishDelegate)
    {
        OnFinishDelegate = finishDelegate != null ? finishDelegate : null;
        StartCoroutine("StartDestroy");
    }

    public void Play(float afterTime, System.Action finishDelegate)
    {
        // A negative afterTime keeps the current LifeTime, for example the default 3 seconds.
        LifeTime = afterTime >= 0 ? afterTime : LifeTime;
        OnFinishDelegate = finishDelegate != null ? finishDelegate : null;
        StartCoroutine("StartDestroy");
    }

    #endregion

    #region private methods

    IEnumerator StartDestroy()
    {
        yield return new WaitForSeconds(LifeTime);

        if (OnFinishDelegate != null)
        {
            OnFinishDelegate();
        }

        // Runs after the delegate, so the delegate still sees a live object.
        GameObject.Destroy(gameObject);
    }
    #endregion
}
