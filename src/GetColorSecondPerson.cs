/*
 * At start, tints every child SpriteRenderer to the RGB colour of the nearest object tagged
 * floor2, so this figure takes on the floor's colour. Each child keeps its own alpha. Children
 * named omit1, omit2 or omit3 are left untouched.
 */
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

    public virtual void Start()
    {
        room();
    }

    public virtual void room()
    {
        // With no floor2 object in the scene, rr, gg and bb keep their default of 0, so the
        // children are tinted black.
        if (GetClosestObject("floor2"))
        {
            // Each channel calls GetClosestObject again, and each call is a full search that
            // returns the same object.
            rr = ((SpriteRenderer) GetClosestObject("floor2").GetComponent(typeof (SpriteRenderer))).color.r;
            gg = ((SpriteRenderer) GetClosestObject("floor2").GetComponent(typeof (SpriteRenderer))).color.g;
            bb = ((SpriteRenderer) GetClosestObject("floor2").GetComponent(typeof (SpriteRenderer))).color.b;
        }

        SpriteRenderer[] sprites = GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < sprites.Length; i++)
            if (!(sprites[i].gameObject.name == "omit1"))
                if (!(sprites[i].gameObject.name == "omit2"))
                    if (!(sprites[i].gameObject.name == "omit3"))
                    {
                        Color color = sprites[i].color;
                        color.r = rr;
                        color.g = gg;
                        color.b = bb;
                        sprites[i].color = color;
                    }
    }

    public virtual GameObject GetClosestObject(string tag)
    {
        // Returns null when no object tagged floor2 exists.
        GameObject[] floors = GameObject.FindGameObjectsWithTag("floor2");
        GameObject closest = null;
        for (int i = 0; i < floors.Length; i++)
        {
            if (!closest)
                closest = floors[i];
            // Distances are compared in 2D, on x and y only. Because the test is "not greater
            // than", ties go to the later object. The first element seeds closest and then
            // compares equal to itself.
            if (!(Vector2.Distance(transform.position, floors[i].transform.position) > Vector2.Distance(transform.position, closest.transform.position)))
                closest = floors[i];
        }

        return closest;
    }

    public virtual void Main()
    {
    }
}
