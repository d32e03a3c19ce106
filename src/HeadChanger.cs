using System;
using UnityEngine;

[Serializable]
public class HeadChanger : MonoBehaviour
{
    public GameObject SinaHead;
    
    public GameObject AmadoHead;
    
    public GameObject AmadoEye;
    
    public GameObject AmadoMouth;

    /// <summary>
    /// Alpha is set to 256, which is above the 0 to 1 colour range and renders as fully opaque.
    /// While this object is enabled, Sina's head is shown and Amado's head, eye and mouth are
    /// hidden.
    /// </summary>
    public virtual void OnEnable()
    {
        int a = 256;
        Color b = ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color;
        int g;
        Color h;
        float i;
        b.a = i = a;
        Color j;
        ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color = j = b;
        g = 0;
        h = ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color;
        float r;
        h.a = r = g;
        Color x;
        ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color = x = h;
        AmadoEye.SetActive(false);
        AmadoMouth.SetActive(false);
    }

    /// <summary>
    /// Reverses OnEnable, hiding Sina's head and showing Amado's parts again.
    /// </summary>
    public virtual void OnDisable()
    {
        int a = 0;
        Color b = ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color;
        int g;
        Color h;
        float i;
        b.a = i = a;
        Color j;
        ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color = j = b;
        g = 256;
        h = ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color;
        float r;
        h.a = r = g;
        Color x;
        ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color = x = h;
        AmadoEye.SetActive(true);
        AmadoMouth.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
