using UnityEngine;

/// <summary>
/// this script was write for demonstration purpose.
///
/// it slowly move a effect particle to simulate motion of a fireball.
/// </summary>
public class csParticleMove : MonoBehaviour {
    /// <summary>
    /// Units per frame, not per second: 0.1 at 60 fps drifts 6 units each second.
    /// </summary>
    public float speed = 0.1f;

    // Update is called once per frame
    void Update() {
        //move the particle backward along local Z direction by default speed
        transform.Translate(Vector3.back * speed);
    }
}
