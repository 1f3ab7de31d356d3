/*
 * Settings panel that binds a sound toggle and a sensitivity slider to player data. DoShow loads
 * both values; the sound choice is saved on every toggle change, while sensitivity is saved only
 * when Unity disables the panel, so slider moves take effect on leaving.
 */
using UnityEngine;

public class PanelSet : PanelBasic
{
    private UIToggle toggleSound;
    private UISlider sliderSensitivity;

    public override void DoInit()
    {
        toggleSound = GameTools.GetComponent<UIToggle>(this.gameObject, "Main/Toggle_Sound");
        sliderSensitivity = GameTools.GetComponent<UISlider>(this.gameObject, "Main/Slider_Sensitivity");

        // Sound is written back immediately on each change of the toggle.
        EventDelegate.Add(toggleSound.onChange, OnToggleSound);
    }

    public override void DoShow()
    {
        toggleSound.value = SystemManager.GetPlayerData().soundValue;
        sliderSensitivity.value = SystemManager.GetPlayerData().sensitivity;
    }

    public override void Back()
    {
        UIManager.GetInstance().BackMainPanel();
    }

    private void OnToggleSound()
    {
        SystemManager.SetSoundValue(toggleSound.value);
    }

    private void OnSliderSensitivity()
    {
        SystemManager.SetSensitivity(sliderSensitivity.value);
    }

    /// <summary>
    /// Unity calls OnDisable when the panel object is deactivated or destroyed, so the last slider
    /// value is stored once rather than on every drag step.
    /// </summary>
    private void OnDisable()
    {
        OnSliderSensitivity();
    }
}
