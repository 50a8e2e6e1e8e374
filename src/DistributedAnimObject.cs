/*
 * Extends the camera-triggered animation controller so that each Start or Stop trigger also fires
 * on every GameObject in Objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class DistributedAnimObject : AnimObjectsController
{

    public List<GameObject> Objects;

    // Use this for initialization
    void Start()
    {

    }

    public override void TriggerAnim()
    {
        Animator anim = GetComponent<Animator>();
        anim.SetTrigger("Start");

        // Each listed object needs an Animator; otherwise GetComponent returns null and SetTrigger
        // throws.
        foreach (GameObject gameObj in Objects)
        { // trigger all the objects
            anim = gameObj.GetComponent<Animator>();
            anim.SetTrigger("Start");
        }
    }

    public override void StopAnim()
    {
        Animator anim = GetComponent<Animator>();
        anim.SetTrigger("Stop");

        foreach (GameObject gameObj in Objects)
        { // trigger all the objects
            anim = gameObj.GetComponent<Animator>();
            anim.SetTrigger("Stop");
        }
    }
}
