using System;
using UnityEngine;

[Serializable]
public class GetColorSecondPerson : MonoBehaviour
{
    private bool once;

    private float rr;

    private float gg;

    private float bb;
    
    private float aa;

    /// <summary>
    /// The tint is copied once at start, so later floor colour changes are not picked up.
    /// </summary>
    public virtual void Start()
    {
        room();
    }

    /// <summary>
    /// Tints every child sprite to the colour of the nearest "floor2" object, keeping each sprite's
    /// alpha. Children named omit1 to omit3 are skipped. With no floor2 present, the stored colour
    /// stays 0,0,0 and the sprites turn black.
    /// </summary>
    public virtual void room()
    {
        if (GetClosestObject("floor2"))
        {
            rr = ((SpriteRenderer) GetClosestObject("floor2").GetComponent(typeof (SpriteRenderer))).color.r;
            gg = ((SpriteRenderer) GetClosestObject("floor2").GetComponent(typeof (SpriteRenderer))).color.g;
            bb = ((SpriteRenderer) GetClosestObject("floor2").GetComponent(typeof (SpriteRenderer))).color.b;
        }

        SpriteRenderer[] a = null;
        a = GetComponentsInChildren<SpriteRenderer>();
        int b = 0;
        SpriteRenderer[] g = a;
        int h;
        float i;
        Color j;
        float r;
        Color x;
        float y;
        Color z;
        for (h = ((Array) g).Length; b < h; b++)
            if (!(g[b].gameObject.name == "omit1"))
                if (!(g[b].gameObject.name == "omit2"))
                    if (!(g[b].gameObject.name == "omit3"))
                    {
                        i = rr;
                        j = g[b].color;
                        float hh;
                        j.r = hh = i;
                        Color _if;
                        g[b].color = _if = j;
                        r = gg;
                        x = g[b].color;
                        float _in;
                        x.g = _in = r;
                        Color _is;
                        g[b].color = _is = x;
                        y = bb;
                        z = g[b].color;
                        float me;
                        z.b = me = y;
                        Color ok;
                        g[b].color = ok = z;
                    }
    }

    /// <summary>
    /// The tag argument is ignored, and "floor2" is always searched. Ties go to the later object,
    /// because the comparison is not strict. Returns null when nothing is tagged.
    /// </summary>
    public virtual GameObject GetClosestObject(string tag)
    {
        GameObject[] a = default(GameObject[]);

        if (GameObject.FindGameObjectsWithTag("floor2") != null)
            a = GameObject.FindGameObjectsWithTag("floor2");
        GameObject b = null;
        int g = 0;
        GameObject[] h = a;
        for (int i = ((Array) h).Length; g < i; g++)
        {
            if (!b)
                b = h[g];
            if (!(Vector2.Distance(transform.position, h[g].transform.position) > Vector2.Distance(transform.position, b.transform.position)))
                b = h[g];
        }

        return b;
    }

    public virtual void Main()
    {
    }
}
