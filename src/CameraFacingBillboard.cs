/*
 * Each frame, while a camera is assigned, turns this object to face the same way as that camera,
 * so it stays parallel to the view plane.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    public GameObject m_Camera;

    void Start()
    {
    }

    void Update()
    {
        if (m_Camera != null)
        {
            transform.LookAt(
                transform.position + m_Camera.transform.rotation * Vector3.forward,
                m_Camera.transform.rotation * Vector3.up
                );
          
        }
    }
}
