/*
 * Declares an axis choice and the states of a touch control sequence.
 */
using UnityEngine;

public enum ConstraintAxis
{
    X,
    Y,
    Z
}

public enum ControlState
{
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers
}
