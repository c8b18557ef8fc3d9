/*
 * Distorts audio by scaling each sample by pre_gain, hard-clipping it unevenly by
 * asymmetric_factor, then scaling by post_gain.
 */
using UnityEngine;

public class dis : MonoBehaviour
{

    public float pre_gain = 1.0f;
    public float threshold = 1.0f;
    public float asymmetric_factor = 0.5f;
    public float post_gain = 1.0f;

    void OnAudioFilterRead(float[] data, int channels)
    {
        for (int i = 0; i < data.Length; i++)
        {
            data[i] *= pre_gain;
            // With threshold 1 and factor 0.5, samples above 1.0 become 0.5 and below -1.0 become
            // -0.5; samples between pass unchanged.
            if (threshold * asymmetric_factor * 2.0f < data[i])
            {
                data[i] = (threshold * asymmetric_factor);
            }
            else if (-threshold * (1.0f - asymmetric_factor) * 2.0f > data[i])
            {
                data[i] = -(threshold * (1.0f - asymmetric_factor));
            }
            data[i] *= post_gain;
        }
    }
}
