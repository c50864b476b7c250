/*
 * A sprite that flies in a straight line toward a chimney. It stores its start and end points, the
 * chimney's pool index and the travel angle, while PlayState moves it, detects the landing and
 * reuses it through reset.
 */
using UnityEngine;

public class Present : FSprite
{
    public static float SPEED = 2000.0f;
    public bool isAlive;
    public Vector2 startPos, endPos;
    public float theta;
    public int chimneyIndex;

    public Present(Vector2 sp,
                    Vector2 ep,
                    int ci)
        : base("present")
    {
        this.reset(sp, ep, ci);
    }

    public void reset(Vector2 sp,
                        Vector2 ep,
                        int ci)
    {
        this.isAlive = true;
        this.startPos = sp;
        this.endPos = ep;
        this.chimneyIndex = ci;

        // Atan2 of the offset gives the angle whose cosine and sine form a unit direction; for
        // example, a target 300 right and 300 up gives π/4.
        this.theta = Mathf.Atan2(ep.y - sp.y, ep.x - sp.x);
    }

    private void Update() { }
}
