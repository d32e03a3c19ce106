/*
 * Swaps which head is visible. Enabling this component shows the Sina head and hides the Amado
 * head, eye and mouth; disabling it does the reverse. The heads are hidden and shown through
 * sprite alpha, while the eye and mouth are deactivated and reactivated.
 */
using System;
using UnityEngine;

[Serializable]
public class HeadChanger : MonoBehaviour
{
    public GameObject SinaHead;
    
    public GameObject AmadoHead;
    
    public GameObject AmadoEye;
    
    public GameObject AmadoMouth;

    public virtual void OnEnable()
    {
        Color sinaColor = ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color;
        // Any alpha at or above 1 draws fully opaque, so 256 shows the head and 0 hides it.
        sinaColor.a = 256;
        ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color = sinaColor;
        Color amadoColor = ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color;
        amadoColor.a = 0;
        ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color = amadoColor;
        // The eye and mouth come back only through OnDisable.
        AmadoEye.SetActive(false);
        AmadoMouth.SetActive(false);
    }

    public virtual void OnDisable()
    {
        Color sinaColor = ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color;
        sinaColor.a = 0;
        ((SpriteRenderer) SinaHead.GetComponent(typeof (SpriteRenderer))).color = sinaColor;
        Color amadoColor = ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color;
        amadoColor.a = 256;
        ((SpriteRenderer) AmadoHead.GetComponent(typeof (SpriteRenderer))).color = amadoColor;
        AmadoEye.SetActive(true);
        AmadoMouth.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
