/*
 * Option enums for a bloom effect: tweak level, HDR mode, screen blend mode and lens-flare style.
 * BloomScreenBlendMode pins Screen to 0 and Add to 1.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex,
    }

    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined,
    }
}
