/*
 * At start, shows PicObj only when PlayerPrefs holds a string under PrefName equal to PrefValue;
 * otherwise PicObj stays as the scene set it.
 */
using System;
using UnityEngine;

[Serializable]
public class HiddenInDvds : MonoBehaviour
{
    public string PrefName;
    
    public string PrefValue;
    
    public GameObject PicObj;

    public virtual void Start()
    {
        if (PlayerPrefs.HasKey(PrefName))
            if (PlayerPrefs.GetString(PrefName) == PrefValue)
                PicObj.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
