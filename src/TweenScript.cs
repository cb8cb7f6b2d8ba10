/*
 * Wraps NGUI tween Begin calls so a caller gets a configured tween back from one call. Each helper
 * starts a tween toward a target, may override its start value, sets the delay and returns the
 * component for further setup. setEventDelegate builds a callback that invokes a named method on a
 * target and passes a given GameObject as that method's first argument.
 */
using UnityEngine;

public class TweenScript : MonoSingleton<TweenScript>
{
    public TweenScale setTweenScale(GameObject gameObject, float delay, float duration, Vector3 scaleTo)
    {
        //스케일.
        TweenScale iTween = TweenScale.Begin(gameObject, duration, scaleTo);
        // Only the delay is changed; the start value is left as Begin set it.
        iTween.delay = delay;

        return iTween;
    }

    public TweenScale setTweenScaleUp(GameObject gameObject, float delay, float duration)
    {
        //스케일.
        Vector3 scaleFrom = new Vector3(0f, 0f, 0f);
        Vector3 scaleTo = new Vector3(1f, 1f, 1f);

        TweenScale iTween = TweenScale.Begin(gameObject, duration, scaleTo);

        // Setting from after Begin forces the tween to start at zero scale, whatever the object's
        // current scale is.
        iTween.from = scaleFrom;
        iTween.delay = delay;

        return iTween;
    }

    public TweenScale setTweenScaleDown(GameObject gameObject, float delay, float duration)
    {
        //스케일.
        Vector3 scaleFrom = new Vector3(1f, 1f, 1f);
        Vector3 scaleTo = new Vector3(0f, 0f, 0f);

        TweenScale iTween = TweenScale.Begin(gameObject, duration, scaleTo);

        iTween.from = scaleFrom;
        iTween.delay = delay;

        return iTween;
    }

    public TweenScale setTweenScalePingPong(GameObject gameObject, float delay, float duration)
    {
        //스케일.
        Vector3 scaleFrom = new Vector3(1f, 1f, 1f);
        // Runs from 1 to 1.1, a 10% enlargement; this helper sets no looping style itself.
        Vector3 scaleTo = new Vector3(1.1f, 1.1f, 1.1f);

        TweenScale iTween = TweenScale.Begin(gameObject, duration, scaleTo);

        iTween.from = scaleFrom;
        iTween.delay = delay;

        return iTween;
    }

    public TweenPosition setTweenPosition(GameObject gameObject, float delay, float duration, Vector3 positionFrom, Vector3 positionTo)
    {
        //포지션.
        TweenPosition iTween = TweenPosition.Begin(gameObject, duration, positionTo);

        iTween.from = positionFrom;
        iTween.delay = delay;

        return iTween;
    }

    /// <summary>
    /// This overload takes no start value and leaves from as Begin set it.
    /// </summary>
    public TweenPosition setTweenPosition(GameObject gameObject, float delay, float duration, Vector3 positionTo)
    {
        //포지션.
        TweenPosition iTween = TweenPosition.Begin(gameObject, duration, positionTo);

        iTween.delay = delay;

        return iTween;
    }

    //각도. (보정각은 -179입니다.)
    public TweenRotation setTweenRotation(GameObject gameObject, float delay, float duration, bool type)
    {
        Vector3 startRotation;
        Vector3 endRotation;

        // When type is true the object turns from 0 to -179 degrees about Z; when it is false the
        // same turn plays in reverse.
        if (type == true)
        {
            startRotation = new Vector3(0f, 0f, 0f);
            endRotation = new Vector3(0f, 0f, -179f);
        }
        else
        {
            startRotation = new Vector3(0f, 0f, -179f);
            endRotation = new Vector3(0f, 0f, 0f);
        }

        // Begin takes a Quaternion target while from is a Vector3 of Euler angles, so the end
        // angle is converted here and the start angle is assigned as raw degrees.
        TweenRotation iTween = TweenRotation.Begin(gameObject, duration, Quaternion.Euler(endRotation));

        iTween.from = startRotation;
        iTween.delay = delay;

        return iTween;
    }

    public TweenAlpha setTweenAlpha(GameObject gameObject, float delay, float duration, float alphaFrom, float alphaTo)
    {
        TweenAlpha iTween = TweenAlpha.Begin(gameObject, duration, alphaTo);

        iTween.from = alphaFrom;
        iTween.delay = delay;

        return iTween;
    }

    //EventDelegate 세팅.
    public EventDelegate setEventDelegate(GameObject _gameObject, MonoBehaviour _target, string _action)
    {
        EventDelegate eventDelegate = new EventDelegate(_target, _action);

        // Binds _gameObject as the value of the method's first parameter, with its expected type
        // set to GameObject.
        EventDelegate.Parameter parameter0 = new EventDelegate.Parameter();
        parameter0.obj = _gameObject.gameObject;
        parameter0.expectedType = typeof(GameObject);

        eventDelegate.parameters[0] = parameter0;

        return eventDelegate;
    }
}
