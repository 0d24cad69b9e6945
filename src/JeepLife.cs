/*
 * A collision with anything not tagged Grass, Street, Ramp or wheel sets consumeLifeFlag on the
 * HudCameraScript of "Hud Camera" and calls its consumeLife.
 */
using UnityEngine;

public class JeepLife : MonoBehaviour {

    GameObject cam;
    HudCameraScript script;

    void Start ()
    {
        cam = GameObject.Find("Hud Camera");
        script = cam.transform.GetComponent<HudCameraScript>();
	}

   

    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag!="Grass"&&collision.gameObject.tag!="Street"&&collision.gameObject.tag!="Ramp" && collision.gameObject.tag!="wheel")
        {
            script.consumeLifeFlag = true;
            script.consumeLife();

        }
    }
	}
