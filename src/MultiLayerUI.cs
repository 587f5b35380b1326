/*
 * Forwards UI toggle values to EasyTouch: auto-select, auto-update of the picked object, and
 * whether layers 8, 9 and 10 are in the 3D pickable mask. Each layer method reads the mask, sets
 * or clears one bit, and writes the mask back, leaving every other bit as it was.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;

public class MultiLayerUI : MonoBehaviour {

    public void SetAutoSelect(bool value)
    {
        EasyTouch.SetEnableAutoSelect(value);
    }

    public void SetAutoUpdate(bool value)
    {
        EasyTouch.SetAutoUpdatePickedObject(value);
    }

    public void Layer1(bool value)
    {
        LayerMask lm;

        lm = EasyTouch.Get3DPickableLayer();
        if (value)
        {
            lm = lm | 1 << 8;
        }
        else
        {
            lm = ~lm;
            // ~(~lm | bit) equals lm & ~bit, so only this bit is cleared; for example, clearing
            // bit 8 from mask 0x700 gives 0x600.
            lm = ~(lm | 1 << 8);
        }
        EasyTouch.Set3DPickableLayer(lm);
    }

    public void Layer2(bool value)
    {
        LayerMask lm;

        lm = EasyTouch.Get3DPickableLayer();
        if (value)
        {
            lm = lm | 1 << 9;
        }
        else
        {
            lm = ~lm;
            lm = ~(lm | 1 << 9);
        }
        EasyTouch.Set3DPickableLayer(lm);
    }

    public void Layer3(bool value)
    {
        LayerMask lm;

        lm = EasyTouch.Get3DPickableLayer();
        if (value)
        {
            lm = lm | 1 << 10;
        }
        else
        {
            lm = ~lm;
            lm = ~(lm | 1 << 10);

        }
        EasyTouch.Set3DPickableLayer(lm);
    }
}
