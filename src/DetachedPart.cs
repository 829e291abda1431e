using UnityEngine;

public class DetachedPart : MonoBehaviour {
    private Rigidbody body;

    private void Start () {
        body = GetComponent<Rigidbody>();
    }
    
    private void Update () {
        // Once asleep, and not paused, the piece stops colliding and ignores gravity; nothing here
        // turns these back on.
        if (body.IsSleeping() && !body.isKinematic) {
            body.detectCollisions = false;
            GetComponent<Collider>().enabled = false;
            body.useGravity = false;
        }
    }


    public void Pause(bool isPaused) {
        if (isPaused) {
            // Kinematic first so physics cannot move the piece while paused; WakeUp resumes it.
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Rigidbody>().Sleep();
        } else {
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody> ().WakeUp();
        }
    }
}
