/*
 * Places the object once, at Start, on an edge or corner of an orthographic camera's view. The
 * half-width of the view is aspect times orthographicSize and the half-height is orthographicSize.
 * Both are measured from the world origin, not from the camera's position. For single-edge cases
 * the other axis keeps its scene value, while corners set both axes.
 */
using UnityEngine;

public class CamSideScript : MonoBehaviour {
    public enum ScreenEdge {
        LEFT,
        RIGHT,
        TOP,
        BOTTOM,
        TOPLEFT,
        TOPRIGHT,
        BOTTOMRIGHT,
        BOTTOMLEFT
    }
    public Camera mycam;

    public ScreenEdge screenEdge;

    public float yOffset;
    public float xOffset;
    // Use this for initialization
    void Start () {

        // yOffset is overwritten with half the sprite's height, so any Inspector value is lost.
        // TOP adds it and BOTTOM subtracts it, which puts the sprite just outside the edge.
        // Example: orthographicSize 5 and a sprite 2 units tall give y=6 for TOP (spanning 5 to 7)
        // and y=-6 for BOTTOM.
        yOffset = GetComponent<SpriteRenderer>().bounds.size.y / 2;
        Vector3 temppos=this.transform.position;
        // Without an assigned camera, the main camera is used.
        if (mycam==null)
        {
            mycam = Camera.main;
        }
        switch (screenEdge)
        {
            case ScreenEdge.RIGHT:
                // xOffset is added with the same sign on both sides, so a positive value moves
                // right-edge objects outward and left-edge objects inward. Example: aspect 1.5,
                // size 5 and xOffset 0 give x=7.5 here and -7.5 for LEFT.
                temppos.x = mycam.aspect * mycam.orthographicSize + xOffset;
                temppos.y = this.transform.position.y;
                break;
            case ScreenEdge.TOP:
                temppos.y = mycam.orthographicSize + yOffset;
                temppos.x = this.transform.position.x;
                break;
            case ScreenEdge.LEFT:
                temppos.x = -mycam.aspect * mycam.orthographicSize + xOffset;
                temppos.y = this.transform.position.y;
                break;
            case ScreenEdge.BOTTOM:
                temppos.y = -mycam.orthographicSize - yOffset;
                temppos.x = this.transform.position.x;
                break;
            case ScreenEdge.TOPLEFT:
                temppos.x = -mycam.aspect * mycam.orthographicSize + xOffset;
                temppos.y = mycam.orthographicSize + yOffset;
                break;
            case ScreenEdge.TOPRIGHT:
                temppos.x = mycam.aspect * mycam.orthographicSize + xOffset;
                temppos.y = mycam.orthographicSize + yOffset;
                break;
            case ScreenEdge.BOTTOMLEFT:
                temppos.x = -mycam.aspect * mycam.orthographicSize + xOffset;
                temppos.y = -mycam.orthographicSize - yOffset;
                break;
            case ScreenEdge.BOTTOMRIGHT:
                temppos.x = mycam.aspect * mycam.orthographicSize + xOffset;
                temppos.y = -mycam.orthographicSize - yOffset;
                break;
        }
        this.transform.position = temppos;
    }
}
