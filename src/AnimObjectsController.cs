using UnityEngine;

public class AnimObjectsController : BaseMonoBehavior {

    
    protected bool isTriggered;

	void Start () {
        isTriggered = false;
	}
	
	void Update () {
        // Distance from world y = 0 compared with the camera half-height; the flag makes each edge
        // fire once, after 0.35 s.
        if (Mathf.Abs(0 - transform.position.y) < Camera.main.orthographicSize && !isTriggered) {
            // call anim trigger when the object position is within the camera
            Invoke("TriggerAnim",0.35f );
            isTriggered = true;
        }
        else if (Mathf.Abs(0 - transform.position.y) > Camera.main.orthographicSize && isTriggered) {
            // call anim stop when the object position is outside the camera
            Invoke("StopAnim", 0.35f);
            isTriggered = false;
        }

	}

    public virtual void TriggerAnim () {
        Animator anim = GetComponent<Animator>();
        anim.SetTrigger("Start");
    }


    public virtual void StopAnim() {
        Animator anim = GetComponent<Animator>();
        anim.SetTrigger("Stop");
    }
}
