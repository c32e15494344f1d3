// Stand-in for NGUI's UITexture: a widget that draws mainTexture tinted by color.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public Color color;

    /// <summary>
    /// NGUI sizes the widget to the texture's pixel size. The stand-in Texture is a blank
    /// placeholder with no size, so this keeps the scale as it is (1).
    /// </summary>
    public void MakePixelPerfect()
    {
    }
}
