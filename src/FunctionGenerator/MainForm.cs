/*
 * Plays a test tone through NAudio on the chosen output device and keeps the window's values
 * between runs. Load fills the device list and restores every control from Settings.Default;
 * FormClosing stops any playback and writes the values back. The Play button toggles: while
 * waveOut is null it builds a sine, sweep or two-tone sample provider from the controls and starts
 * it, and otherwise it stops the tone through StopPlayback. Whether waveOut is null is the form's
 * only play state.
 */
using System;
using System.Windows.Forms;
using FunctionGenerator.Properties;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace FunctionGenerator
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Non-null exactly while a tone plays; playButton_Click and StopPlayback both branch on
        /// it.
        /// </summary>
        private WaveOutEvent waveOut;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Names are added in WaveOut's device order, so a combo index doubles as the
            // DeviceNumber used when playing.
            for (int n = 0; n < WaveOut.DeviceCount; n++)
                outputDeviceComboBox.Items.Add(WaveOut.GetCapabilities(n).ProductName);
            modeComboBox.SelectedIndex = Settings.Default.SelectedMode;
            // Setting Value outside a control's range throws, so stored values must lie within 0
            // to 20000 Hz, 0 to 60 s and 0 to 100 %.
            startFreqUpDown.Value = Settings.Default.StartFreq;
            stopFreqUpDown.Value = Settings.Default.StopFreq;
            sweepDurationUpDown.Value = Settings.Default.SweepDuration;
            outputLevelUpDown.Value = Settings.Default.OutputLevel;
            // A device that is gone since the last run falls back to the last one listed.
            outputDeviceComboBox.SelectedIndex = Math.Min(Settings.Default.OutputDevice, outputDeviceComboBox.Items.Count - 1);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopPlayback();
            Settings.Default.SelectedMode = modeComboBox.SelectedIndex;
            Settings.Default.StartFreq = (int)startFreqUpDown.Value;
            Settings.Default.StopFreq = (int)stopFreqUpDown.Value;
            Settings.Default.SweepDuration = (int)sweepDurationUpDown.Value;
            Settings.Default.OutputLevel = (int)outputLevelUpDown.Value;
            Settings.Default.OutputDevice = outputDeviceComboBox.SelectedIndex;
            Settings.Default.Save();
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            // A click while playing acts as Stop and builds nothing.
            if (waveOut != null)
            {
                StopPlayback();
                return;
            }
            // Percent to linear gain: a level of 50 gives 0.5, the peak the sine test expects.
            float gain = (float)outputLevelUpDown.Value / 100;
            ISampleProvider signal;
            // Index 0 and any unmatched index, including -1 when nothing is selected, fall to a
            // plain sine at the start frequency.
            switch (modeComboBox.SelectedIndex)
            {
                case 1:
                    signal = new SignalGenerator(44100, 1) { Gain = gain, Type = SignalGeneratorType.Sweep, Frequency = (double)startFreqUpDown.Value, FrequencyEnd = (double)stopFreqUpDown.Value, SweepLengthSecs = (double)sweepDurationUpDown.Value };
                    break;
                case 2:
                    // In this mode the start and stop frequencies are the two tones, and the sweep
                    // duration is not used.
                    signal = new TwoToneGenerator((double)startFreqUpDown.Value, (double)stopFreqUpDown.Value, gain);
                    break;
                default:
                    signal = new SignalGenerator(44100, 1) { Gain = gain, Type = SignalGeneratorType.Sin, Frequency = (double)startFreqUpDown.Value };
                    break;
            }
            // Init must come before Play; with no devices listed the index is -1.
            waveOut = new WaveOutEvent { DeviceNumber = outputDeviceComboBox.SelectedIndex };
            waveOut.Init(signal);
            waveOut.Play();
            playButton.Text = "Stop";
        }

        /// <summary>
        /// Returns at once when nothing plays, so FormClosing can call it unconditionally; nulling
        /// waveOut lets the next click start afresh.
        /// </summary>
        private void StopPlayback()
        {
            if (waveOut == null)
                return;
            waveOut.Stop();
            waveOut.Dispose();
            waveOut = null;
            playButton.Text = "Play";
        }

        private void eulaButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Resources.EULA_FunctionGenerator, "End-User Licence Agreement");
        }
    }
}
