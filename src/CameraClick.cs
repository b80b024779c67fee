/*
 * Turns touches into clicks on 3D objects. For each touch that began this frame, a ray is cast
 * from the main camera, and the collider it hits gets an OnMouseDown message.
 */
using UnityEngine;

public class CameraClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
        RaycastHit hit;
        for(int i=0;i<Input.touchCount;i++)
        {

            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit ))
                {
                    // SendMessage requires a receiver here, so a hit object without an OnMouseDown
                    // method logs an error.
                    hit.transform.gameObject.SendMessage("OnMouseDown");
                }
            }

        }
        
    }
}
