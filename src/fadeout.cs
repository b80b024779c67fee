/*
 * Fades a renderer as the camera comes near. Within distanceFadeStart it switches to the
 * Transparent/Diffuse shader and lowers alpha linearly toward distanceFadeEnd. Beyond that
 * distance it restores the shader and color saved in Start.
 */
using UnityEngine;

public class fadeout : MonoBehaviour
{
    public GameObject m_Camera;

    Shader m_OldShader;

    Color m_OldColor = Color.black;

    bool isTransparent;

    public float distanceFadeStart = 1f;
    public float distanceFadeEnd = 0.9f;
    
    public void Start()
    {
        // Reading .material gives this renderer its own material copy, so the saved shader and
        // color belong to this object only.
        m_OldShader = GetComponent<Renderer>().material.shader;

        m_OldColor = GetComponent<Renderer>().material.color;
    }
    
    void Update()
    {
        if (m_Camera == null)
            return;

        float distance = Vector3.Distance(transform.position, m_Camera.transform.position);
        
        if(distance>distanceFadeStart && isTransparent == true)
        {
            isTransparent = false;
            GetComponent<Renderer>().material.shader = m_OldShader;
            GetComponent<Renderer>().material.color = m_OldColor;
            
        }
        
        if(distance <= distanceFadeStart && isTransparent == false)
        {

            GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
            isTransparent = true;
        }
        
        if (isTransparent == true)
        {
            Color color = GetComponent<Renderer>().material.color;
            
            if(distance>distanceFadeEnd)
            {
                // With the defaults 1 and 0.9, a distance of 0.95 gives (0.95 - 0.9) / 0.1 = 0.5.
                float alpha = (distance - distanceFadeEnd) / (distanceFadeStart - distanceFadeEnd);
                color.a = alpha;
            }
            
            if(distance<=distanceFadeEnd)
            {
                color.a = 0;
            }

            //設定最低值
            if(color.a<0.2f)
            {
                // Alpha never goes below 0.2. At 0.91 the computed 0.1 becomes 0.2, and so does
                // the 0 set inside distanceFadeEnd.
                color.a = 0.2f;
            }

            GetComponent<Renderer>().material.color = color;
        }


    }

   
}
