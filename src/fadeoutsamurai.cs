/*
 * Fades all of a renderer's materials in or out over several frames, driven by the public
 * isTransparent flag. Start saves each material's shader and color. If the flag starts true, Start
 * makes every material fully transparent at once. Update hides the child objects while the flag is
 * true and switches materials to Transparent/Diffuse. It then steps alpha by speed each frame,
 * down to 0 or up to maxAlpha, and at maxAlpha a material returns to its saved shader.
 */
using UnityEngine;

public class fadeoutsamurai : MonoBehaviour
{
    private Material[] materials = null;
    private Shader[] m_OldShader = null;
    private Color[] m_OldColor = null;
    private bool _isTransparent;
    /// <summary>
    /// _isTransparent starts false, so a true value here also triggers the child toggle on the
    /// first Update.
    /// </summary>
    public bool isTransparent = true;
    public float speed = 0.015f;
    public float maxAlpha = 1;
    private bool[] diffuse;

    // Use this for initialization
    public void Start()
    {
        {
            // Renderer.materials returns per-renderer copies, so changing them affects this object
            // only. The shader, color and diffuse arrays all use the same indexes as these
            // materials.
            materials = GetComponent<Renderer>().materials;
            m_OldShader = new Shader[materials.Length];
            m_OldColor = new Color[materials.Length];
            Debug.Log(materials.Length);
            for (int i = 0; i < materials.Length; ++i)
            {
                m_OldShader[i] = materials[i].shader;
                m_OldColor[i] = materials[i].color;
            }

            diffuse = new bool[materials.Length];
            for (int i = 0; i < diffuse.Length; ++i)
            {
                diffuse[i] = false;
            }

            if (isTransparent)
            {
                for (int i = 0; i < materials.Length; ++i)
                {
                    Material material = materials[i];
                    material.shader = Shader.Find("Transparent/Diffuse");
                    diffuse[i] = true;
                    Color color = material.color;
                    color.a = 0;
                    material.color = color;
                }
                for(int i=0;i<transform.childCount;i++)
                {
                    transform.GetChild(i).gameObject.SetActive(!isTransparent);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(_isTransparent != isTransparent)
        {
            _isTransparent = isTransparent;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(!isTransparent);
            }
        }
        for (int i = 0; i < materials.Length; ++i)
        {
            Material material = materials[i];

            // diffuse[i] records whether material i currently uses the transparent shader, so
            // Shader.Find runs only when a material switches.
            if (diffuse[i]==false && isTransparent==true)
            {
                material.shader = Shader.Find("Transparent/Diffuse");
                diffuse[i] = true;
            }

            if (diffuse[i])
            {
                Color color = material.color;
                if (isTransparent)
                {
                    if (color.a > maxAlpha)
                    {
                        color.a = maxAlpha;
                    }
                    // The step ignores frame time: at 0.015 per frame, a fade from 1 to 0 takes 67
                    // frames however long those frames are.
                    color.a -= speed;
                    if (color.a < 0)
                    {
                        color.a = 0;
                    }
                }
                else
                {
                    color.a += speed;
                    if (color.a > maxAlpha)
                    {
                        color.a = maxAlpha;
                        diffuse[i] = false;
                        material.shader = m_OldShader[i];
                        material.color = m_OldColor[i];
                    }
                }

                material.color = color;
            }
        }
    }
    
}
