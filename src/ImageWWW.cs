/*
 * Loads a RawImage's texture from a URL. Setting ImageUrl clears the image and starts a download
 * coroutine, which shows the texture and raises imageWWWEnd when it succeeds. An empty or null URL
 * only clears the image and raises the event at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ImageWWW : MonoBehaviour
{
    public delegate void VoidDelegate();

    private string imageUrl = string.Empty;
    private Coroutine coroutine;
    private UnityWebRequest request;
    private RawImage image;
    private Color imageColor;
    private RectTransform rectTrans;

    public event VoidDelegate imageWWWEnd;

    public string ImageUrl
    {
        get { return imageUrl; }
        set
        {
            imageUrl = value;
            LoadImageWWW();
        }
    }

    void Awake()
    {
        image = transform.GetComponent<RawImage>();
        if (null == image) return;
        // The color is kept so the image can stay fully transparent while loading and be restored
        // once a texture arrives.
        imageColor = image.color;
        rectTrans = transform.GetComponent<RectTransform>();
    }

    private void LoadImageWWW()
    {
        // The old texture is destroyed, not just dropped, so any texture on this RawImage is
        // freed, whoever assigned it.
        Destroy(image.texture);
        image.texture = null;
        image.color = new Color(0, 0, 0, 0);
        if (null != coroutine)
        {
            // Stops every coroutine on this component, not just the previous load, so an older
            // result cannot overwrite the new URL or the cleared image.
            StopAllCoroutines();
            // A stopped load never leaves its using block, so its request is disposed here.
            request.Dispose();
            coroutine = null;
        }
        if (string.Empty == imageUrl || null == imageUrl)
        {
            if (imageWWWEnd != null)
                imageWWWEnd();
            return;
        }
        coroutine = StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        using (UnityWebRequest www = request = DownloadCache.SendTextureRequest(imageUrl))
        {
            yield return www.Send();

            // On an error, or when no texture comes back, the image stays transparent and
            // imageWWWEnd is not raised.
            if (www.isError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Texture2D texture = DownloadCache.GetTexture(www);
                if (null != texture)
                {
                    image.color = imageColor;
                    image.texture = texture;
                    if (imageWWWEnd != null)
                        imageWWWEnd();
                }
            }
        }
    }
}
