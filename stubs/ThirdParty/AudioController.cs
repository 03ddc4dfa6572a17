// Stand-in for ClockStone's Audio Toolkit: no sound device here; it remembers what was asked to play.
using UnityEngine;

public class AudioObject : MonoBehaviour
{
}

public class AudioController : MonoBehaviour
{
    public static string Current_Music { get; private set; }

    public static AudioObject Play(string audioID)
    {
        return null;
    }

    public static AudioObject PlayMusic(string audioID)
    {
        Current_Music = audioID;
        return null;
    }
}
