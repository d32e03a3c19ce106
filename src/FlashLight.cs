/*
 * Draws a torch toggle button while the game isn't paused. On every GUI event it matches the
 * button icon and three scene objects to the torch and darkness flags. In darkness with the torch
 * off, walking on this object's PointGo2 is disabled; turning the torch on or leaving darkness
 * enables it again. once2 records whether this component disabled walking, so DisableWalking is
 * written only when that state changes, not on every event.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashLight : MonoBehaviour
{
    public bool UseTorchAbility;
    
    public bool ButtonNotWorking;
    
    public bool IsItDark;
    
    public bool TorchIsOn;
    
    private Texture TorchIcon;
    
    public Texture UseTorchIcon;
    
    public Texture NoTorchIcon;
    
    public bool once;
    
    private bool once2;
    
    public GameObject Darkness;
    
    public GameObject TorchLight;
    
    public GameObject TorchDark;

    public virtual void OnGUI()
    {
        // With no main camera, the button is skipped, since the pause state is read from that
        // camera's TouchPauseMenu.
        if (Camera.main)
            if (!((TouchPauseMenu) Camera.main.GetComponent(typeof (TouchPauseMenu))).isPaused)
                if (UseTorchAbility == true)
                {
                    GUI.depth = -800;
                    // Scales GUI coordinates from an 800x480 layout, so the 64x64 button at (12,
                    // 410) stays in the bottom-left corner at any resolution. On 1600x960, for
                    // example, it draws at (24, 820) with a size of 128x128.
                    GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/800f, Screen.height/480f), Vector2.zero);
                    // GUI.Button is evaluated first, so a click while ButtonNotWorking is set is
                    // consumed without toggling the torch or playing the sound.
                    if (GUI.Button(new Rect(12, 410, 64, 64), TorchIcon, string.Empty) && !(ButtonNotWorking == true))
                    {
                        AudioController.Play("torchkey", 1, 0, 0);
                        TorchIsOn = !TorchIsOn;
                    }
                }

        if (IsItDark == true)
        {
            if (TorchIsOn == true)
            {
                if (once2 == true)
                {
                    ((PointGo2) GetComponent(typeof (PointGo2))).DisableWalking = false;
                    once2 = false;
                }

                // The icon shows the opposite action: NoTorchIcon while the torch is lit,
                // UseTorchIcon while it is off.
                TorchIcon = NoTorchIcon;
                Darkness.SetActive(true);
                TorchLight.SetActive(true);
                TorchDark.SetActive(false);
            }

            if (!(TorchIsOn == true))
            {
                if (!(once2 == true))
                {
                    ((PointGo2) GetComponent(typeof (PointGo2))).DisableWalking = true;
                    once2 = true;
                }

                TorchIcon = UseTorchIcon;
                // In the dark with the torch off, darkness and the dark overlay are shown and the
                // torch light is hidden.
                Darkness.SetActive(true);
                TorchLight.SetActive(false);
                TorchDark.SetActive(true);
            }
        }

        if (!(IsItDark == true))
        {
            // Leaving darkness undoes only the walking lock that this component applied.
            if (once2 == true)
            {
                ((PointGo2) GetComponent(typeof (PointGo2))).DisableWalking = false;
                once2 = false;
            }

            if (TorchIsOn == true)
            {
                TorchIcon = NoTorchIcon;
                Darkness.SetActive(false);
                TorchLight.SetActive(true);
                TorchDark.SetActive(false);
            }

            if (!(TorchIsOn == true))
            {
                TorchIcon = UseTorchIcon;
                Darkness.SetActive(false);
                TorchLight.SetActive(false);
                TorchDark.SetActive(false);
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
