using UnityEngine;
using UnityEngine.UI;

public static class ExtensionMethods
{
    public static void SetAlpha(this Graphic graphic, float alpha)
    {
        Color color = graphic.color;
        color.a = alpha;
        graphic.color = color;
    }

    /// <summary>
    /// The image is shown only while it has a sprite.
    /// </summary>
    public static void SetSprite(this Image image, Sprite sprite)
    {
        image.sprite = sprite;
        image.enabled = sprite != null;
    }

    /// <summary>
    /// Places the transform at position, moved toward the camera of its canvas by towardCamera, and
    /// returns its distance in front of that camera (negative behind it).
    /// </summary>
    public static float SetInFrontOfCamera(this Transform transform, Vector3 position, float towardCamera)
    {
        Transform cameraTransform = transform.GetComponent<Canvas>().worldCamera.transform;
        transform.position = position + (cameraTransform.position - position).normalized * towardCamera;
        return Vector3.Dot(transform.position - cameraTransform.position, cameraTransform.forward);
    }
}
