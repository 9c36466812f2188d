using UnityEngine;

public class TuningColorSetter : MonoBehaviour
{
    public HSBColor color;
    public Color colorToSet;
    public float softness;
    public float metallic;
    public float transparency;
    public string paintingType;
    public Material materialToSet;

    // Picker thumbs: saturation (x) / brightness (y) square, hue (y) bar
    public Draggable colorThump;
    public Draggable hueThump;

    string appliedType;
    Material appliedMaterial;
    float appliedSoftness;
    float appliedTransparency;

    void LateUpdate()
    {
        if (colorThump.pressing || hueThump.pressing)
        {
            if (colorThump.pressing)
            {
                color.s = ThumpValue(colorThump.transform.localPosition.x, colorThump.minPosition.x, colorThump.maxPosition.x);
                color.b = ThumpValue(colorThump.transform.localPosition.y, colorThump.minPosition.y, colorThump.maxPosition.y);
            }
            if (hueThump.pressing)
            {
                color.h = ThumpValue(hueThump.transform.localPosition.y, hueThump.minPosition.y, hueThump.maxPosition.y);
            }
            ApplyColor();
        }
        else if (paintingType == appliedType && materialToSet == appliedMaterial && (softness != appliedSoftness || transparency != appliedTransparency))
        {
            // Softness / tint sliders changed: show the new finish on what is being painted
            ApplyFinish();
        }
    }

    public void ApplyColor()
    {
        switch (paintingType)
        {
            case "fullBody":
                SetBodyColor(color.ToColor());
                break;
            case "metallicFull":
                SetBodyColor(colorToSet);
                break;
            case "singlePart":
            case "carLed":
                materialToSet.color = color.ToColor();
                break;
            case "metallicSingle":
                materialToSet.color = colorToSet;
                break;
        }

        ApplyFinish();
    }

    public void SetThumpPositions()
    {
        if (paintingType == "windows")
        {
            color = HSBColor.FromColor(TheManager.windowMat.color);
        }
        else
        {
            color = HSBColor.FromColor(colorToSet);
        }

        colorThump.transform.localPosition = new Vector3(colorThump.minPosition.x + color.s * (colorThump.maxPosition.x - colorThump.minPosition.x),
                                                         colorThump.minPosition.y + color.b * (colorThump.maxPosition.y - colorThump.minPosition.y), 0f);
        hueThump.transform.localPosition = new Vector3(hueThump.transform.localPosition.x,
                                                       hueThump.minPosition.y + color.h * (hueThump.maxPosition.y - hueThump.minPosition.y), 0f);
        SetApplied();
    }

    void ApplyFinish()
    {
        switch (paintingType)
        {
            case "fullBody":
            case "metallicFull":
                SetFinish(TheManager.carMainMaterial);
                SetFinish(TheManager.hoodMat);
                SetFinish(TheManager.roofMat);
                SetFinish(TheManager.spoilerMat);
                break;
            case "singlePart":
            case "metallicSingle":
                SetFinish(materialToSet);
                break;
            case "windows":
                color.a = transparency;
                TheManager.windowMat.color = color.ToColor();
                TheManager.sideBackWindowMat.color = color.ToColor();
                break;
            case "vinyl":
                color.a = transparency;
                TheManager.carMainMaterial.SetColor("_OverlayColor", color.ToColor());
                TheManager.hoodMat.SetColor("_OverlayColor", color.ToColor());
                TheManager.roofMat.SetColor("_OverlayColor", color.ToColor());
                break;
        }

        SetApplied();
    }

    void SetBodyColor(Color bodyColor)
    {
        TheManager.carMainMaterial.color = bodyColor;
        TheManager.hoodMat.color = bodyColor;
        TheManager.roofMat.color = bodyColor;
        TheManager.spoilerMat.color = bodyColor;
    }

    // Same surface properties TheManager.SetPartColors gives the saved values
    void SetFinish(Material mat)
    {
        if (mat == TheManager.rimMat)
        {
            mat.SetFloat("_Glossiness", softness);
        }
        else
        {
            mat.SetFloat("_Glossiness", softness * TheManager.softnessMultiplier);
            mat.SetFloat("_ReflectionGlossiness", softness);
        }
        mat.SetFloat("_Metallic", metallic);
    }

    void SetApplied()
    {
        appliedType = paintingType;
        appliedMaterial = materialToSet;
        appliedSoftness = softness;
        appliedTransparency = transparency;
    }

    static float ThumpValue(float position, float min, float max)
    {
        return Mathf.Clamp01((position - min) / (max - min));
    }
}
