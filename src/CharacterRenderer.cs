/*
 * Plays an Animator state chosen by a movement vector. A vector shorter than 0.01 plays the idle
 * clip for the last facing direction. Any other vector updates that facing to one of four quarters
 * and plays the matching walk clip.
 */
using UnityEngine;

public class CharacterRenderer : MonoBehaviour
{
    public static readonly string[] idleDirections = { 
        "PlayerIdleFront", 
        "PlayerIdleLeft", 
        "PlayerIdleBack", 
        "PlayerIdleRight" 
    };

    public static readonly string[] walkingDirections = { 
        "PlayerWalkingFront", 
        "PlayerWalkingLeft", 
        "PlayerWalkingBack", 
        "PlayerWalkingRight" 
    };

    private Animator animator;
    /// <summary>
    /// Index into both direction arrays. It is kept across idle frames, so standing still faces the
    /// last walking direction; it starts at 0, the front clip.
    /// </summary>
    private int lastDirection;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void SetDirections(Vector2 direction)
    {
        string[] directionArray = null;

        if (direction.magnitude < .01f)
        {
            directionArray = idleDirections;
        }
        else
        {
            directionArray = walkingDirections;
            lastDirection = DirectionToIndex(direction, 4);
        }

        animator.Play(directionArray[lastDirection]);
    }

    public static int DirectionToIndex(Vector2 dir, int sliceCount){
    
        Vector2 normDir = dir.normalized;
        float step = 360f / sliceCount;
        float halfStep = step / 2;
        float angle = Vector2.SignedAngle(Vector2.up, normDir);
        // The signed angle from up is positive counterclockwise, and adding half a step centres
        // each slice on its axis. With 4 slices, (-1,0) gives 90+45=135, index 1, and (1,0) gives
        // -45, wrapped to 315, index 3.
        angle += halfStep;
        if (angle < 0){
            angle += 360;
        }
        float stepCount = angle / step;
     
        return Mathf.FloorToInt(stepCount);
    }
}
