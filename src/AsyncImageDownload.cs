using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets a downloaded picture on an Image. hideWhileLoading true hides the image until the picture arrives;
/// false keeps showing what it had (e.g. a list item's placeholder) meanwhile.
/// </summary>
public class AsyncImageDownload : MonoBehaviour
{
    private static AsyncImageDownload instance;
    public static AsyncImageDownload Instance
    {
        get { return GetInstance(); }
    }

    public static AsyncImageDownload GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("AsyncImageDownload").AddComponent<AsyncImageDownload>();
        }
        return instance;
    }

    public void SetAsyncImage(string url, Image image, bool hideWhileLoading = true)
    {
        if (hideWhileLoading)
        {
            image.enabled = false;
        }
        C_UnityWebRequest.Instance.GetTexture(url, (texture) =>
        {
            if (texture != null && image != null)
            {
                image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                image.enabled = true;
            }
        });
    }
}
