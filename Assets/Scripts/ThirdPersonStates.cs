/*
 * Declares two serializable enums: five character states numbered 0 to 4, and seven control states
 * numbered 0 to 6.
 */
using UnityEngine;

[System.Serializable]
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

[System.Serializable]
public enum ControlState
{
    WaitingForFirstTouch = 0,
    WaitingForSecondTouch = 1,
    MovingCharacter = 2,
    WaitingForMovement = 3,
    ZoomingCamera = 4,
    RotatingCamera = 5,
    WaitingForNoFingers = 6,
}
