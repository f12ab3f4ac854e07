/*
 * Named choices for an AI's state and how its target moves.
 */
using UnityEngine;

public enum AIState
{
    Idle,
    Patrol,
    Attacking,
    TurnPosition
}

public enum TargetBehavior
{
    Static,
    Moving,
    Flying
}
