/*
 * Produces one mono stream of two summed sine waves, and each Read pulls samples from both
 * generators through the mixer.
 */
using System;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

public class TwoToneGenerator : ISampleProvider
{
    private readonly SignalGenerator tone1;
    private readonly SignalGenerator tone2;
    private readonly MixingSampleProvider mixer;

    /// <summary>
    /// Both tones share one gain and sample rate, so their formats match, as the mixer requires;
    /// the summed peak is twice the gain, 0.4 at the default 0.2.
    /// </summary>
    public TwoToneGenerator(double frequency1, double frequency2, float gain = 0.2f, int sampleRate = 44100)
    {
        tone1 = new SignalGenerator(sampleRate, 1)
        {
            Gain = gain,
            Frequency = frequency1,
            Type = SignalGeneratorType.Sin
        };

        tone2 = new SignalGenerator(sampleRate, 1)
        {
            Gain = gain,
            Frequency = frequency2,
            Type = SignalGeneratorType.Sin
        };

        mixer = new MixingSampleProvider(new ISampleProvider[] { tone1, tone2 });
    }

    public WaveFormat WaveFormat => mixer.WaveFormat;

    public int Read(float[] buffer, int offset, int count)
    {
        // The sine generators never run out, so every read returns count samples.
        return mixer.Read(buffer, offset, count);
    }
}
