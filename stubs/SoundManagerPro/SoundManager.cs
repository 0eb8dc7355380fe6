// Stand-in for the SoundManagerPro asset: keeps the music and sound-effect volumes (0 to 1,
// default 1). No sound is played.
using UnityEngine;

public static class SoundManager
{
    static float music = 1, sfx = 1;

    public static float GetVolumeMusic() { return music; }
    public static void SetVolumeMusic(float volume) { music = Mathf.Clamp01(volume); }
    public static float GetVolumeSFX() { return sfx; }
    public static void SetVolumeSFX(float volume) { sfx = Mathf.Clamp01(volume); }
}
