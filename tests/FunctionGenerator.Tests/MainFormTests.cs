/*
 * Drives MainForm through its controls and checks the samples that reach the output device, then
 * covers saved settings, TwoToneGenerator on its own and the embedded EULA. The constructor points
 * WINMM_STANDIN_OUT at a fresh temp file, where the tests expect the played samples as raw 32-bit
 * floats. Dispose clears the variable, deletes the file and resets Settings.Default, so values
 * saved by one test don't reach the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FunctionGenerator.Properties;
using Xunit;

namespace FunctionGenerator.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly string deviceOutput = Path.GetTempFileName();

        public MainFormTests()
        {
            Environment.SetEnvironmentVariable("WINMM_STANDIN_OUT", deviceOutput);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WINMM_STANDIN_OUT", null);
            File.Delete(deviceOutput);
            Settings.Default.Reset();
        }

        /// <summary>
        /// Show raises Load, so the returned form's controls already hold the stored settings.
        /// </summary>
        private static MainForm ShowMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Controls are found by their designer Name; anything not a ComboBox is cast to
        /// NumericUpDown, and a name that isn't found ends in a null reference.
        /// </summary>
        private static void SetValue(Form form, string name, int value)
        {
            if (form.Controls[name] is ComboBox comboBox)
                comboBox.SelectedIndex = value;
            else
                ((NumericUpDown)form.Controls[name]).Value = value;
        }

        /// <summary>
        /// Plays one mode for a moment and returns the samples that reached the device.
        /// </summary>
        private float[] Play(int mode, int startFreq, int stopFreq, int level)
        {
            using (MainForm form = ShowMainForm())
            {
                SetValue(form, "modeComboBox", mode);
                SetValue(form, "startFreqUpDown", startFreq);
                SetValue(form, "stopFreqUpDown", stopFreq);
                SetValue(form, "sweepDurationUpDown", 1);
                SetValue(form, "outputLevelUpDown", level);
                Button play = (Button)form.Controls["playButton"];
                // The first click must start playback and the second stop it, each checked by the
                // button text; the 500 ms between them lets well over a quarter second of samples
                // reach the device.
                play.PerformClick();
                Assert.Equal("Stop", play.Text);
                Thread.Sleep(500);
                play.PerformClick();
                Assert.Equal("Play", play.Text);
                form.Close();
            }
            // The file is read after Close has stopped playback; every 4 bytes become one float,
            // and more than 11025 samples, a quarter second at 44.1 kHz, must have arrived.
            byte[] bytes = File.ReadAllBytes(deviceOutput);
            float[] samples = new float[bytes.Length / 4];
            Buffer.BlockCopy(bytes, 0, samples, 0, samples.Length * 4);
            Assert.True(samples.Length > 44100 / 4);
            return samples;
        }

        /// <summary>
        /// The frequency that the zero crossings of 50 ms of samples, from the given second on, show.
        /// </summary>
        private static double Frequency(float[] samples, double from)
        {
            // 2205 samples are 50 ms at 44100 Hz, and a sine crosses zero twice per cycle: 100
            // sign changes give 100 / 2 = 50 cycles, / 0.05 s = 1000 Hz. The integer halving
            // rounds results down to multiples of 20 Hz, and a sample of exactly 0 counts as two
            // changes.
            int start = (int)(from * 44100), crossings = 0;
            for (int n = start + 1; n <= start + 2205; n++)
                if (Math.Sign(samples[n - 1]) != Math.Sign(samples[n]))
                    crossings++;
            return crossings / 2 / 0.05;
        }

        [Fact]
        public void SineIsPlayedAtTheStartFrequencyAndLevel()
        {
            // Level 50 means gain 0.5, so the peak sits at or just under 0.5; the frequency is
            // read from 0.1 s on.
            float[] samples = Play(0, 1000, 5000, 50);
            Assert.InRange(samples.Max(), 0.49, 0.501);
            Assert.InRange(Frequency(samples, 0.1), 980, 1020);
        }

        [Fact]
        public void SweepRisesFromTheStartFrequencyTowardsTheStop()
        {
            // With a 1 s sweep from 200 to 2000 Hz, the first 50 ms must stay near 200 Hz, and by
            // 0.2 s the frequency must have risen by at least 30 %.
            float[] samples = Play(1, 200, 2000, 30);
            Assert.InRange(samples.Max(), 0.29, 0.301);
            double first = Frequency(samples, 0), later = Frequency(samples, 0.2);
            Assert.InRange(first, 180, 260);
            Assert.InRange(later, first * 1.3, 2000);
        }

        [Fact]
        public void TwoTonesPeakNearTwiceTheGain()
        {
            // Tones 10 Hz apart beat every 0.1 s, so within the half second played they line up
            // and peak near 2 × 0.2 = 0.4.
            float[] samples = Play(2, 1000, 1010, 20);
            Assert.InRange(samples.Max(), 0.38, 0.401);
        }

        [Fact]
        public void ValuesChangedInTheWindowAreSavedAndShownAgain()
        {
            // Closing saves the settings; Reload rereads them from storage, and a new form must
            // show the saved start frequency again.
            using (MainForm form = ShowMainForm())
            {
                SetValue(form, "modeComboBox", 2);
                SetValue(form, "startFreqUpDown", 1234);
                SetValue(form, "outputLevelUpDown", 35);
                form.Close();
            }
            Settings.Default.Reload();
            Assert.Equal(2, Settings.Default.SelectedMode);
            Assert.Equal(1234, Settings.Default.StartFreq);
            Assert.Equal(35, Settings.Default.OutputLevel);
            using (MainForm form = ShowMainForm())
                Assert.Equal(1234, ((NumericUpDown)form.Controls["startFreqUpDown"]).Value);
        }

        [Fact]
        public void TwoToneGeneratorSumsBothSinesAtTheGain()
        {
            float[] samples = new float[100];
            // Read must fill all 100 requested samples, each the gain times the sum of two sines
            // at 44.1 kHz, equal to 4 decimal places.
            Assert.Equal(100, new TwoToneGenerator(1000, 1500, 0.3f).Read(samples, 0, 100));
            for (int n = 0; n < 100; n++)
                Assert.Equal(0.3 * (Math.Sin(2 * Math.PI * 1000 * n / 44100) + Math.Sin(2 * Math.PI * 1500 * n / 44100)), samples[n], 4);
        }

        [Fact]
        public void EulaResourceIsEmbedded()
        {
            // This is the text the EULA button shows.
            Assert.Contains("Licence Agreement", Resources.EULA_FunctionGenerator);
        }
    }
}
