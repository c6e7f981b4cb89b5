// Stand-in for ULibCommonCLI.EyeOneProManagerCLI, the native wrapper of the hand-held
// spectrophotometer. The device is not here: this plain stand-in reports itself connected and
// calibrated. When the environment variable LANVIRA_SCANS names a text file, it plays back the
// scans written there: each non-blank line is one scanned chart line, for each patch its L*, a*,
// b* and 36 spectral values, numbers separated by white space in the invariant culture. Every two
// seconds, while a handler is attached to ScanData, it takes the next line and raises LedOn(false),
// ScanData and LedOff(false). A blank line ends one page's lines: play-back waits until no handler
// is attached and goes on when one is attached again. When the last handler is removed before the
// blank line was played, the lines up to and including the next blank line are skipped, so the
// next page starts at its own lines. At the end of the file it stops. Without the variable no
// scans arrive.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace ULibCommonCLI
{
    public class EyeOneProManagerCLI : INotifyPropertyChanged
    {
        /// <summary>One scanned line: [patch, 3] L*a*b* and [patch, 36] spectrum.</summary>
        public delegate void ScanDataDelegate(float[,] lab, float[,] spectrum);

        public delegate void LedOnDelegate(bool isRight);

        public delegate void LedOffDelegate(bool isRight);

        private const int LabValues = 3;
        private const int SpectrumValues = 36;

        private ScanDataDelegate scanData;

        /// <summary>The play-back's lines; null for a blank line.</summary>
        private readonly float[][] scans;
        private readonly SynchronizationContext context;
        private readonly Timer timer;
        private int nextScan;
        private bool waitForPageLeft;

        public EyeOneProManagerCLI()
        {
            string path = Environment.GetEnvironmentVariable("LANVIRA_SCANS");
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            scans = File.ReadAllLines(path)
                .Select(line => string.IsNullOrWhiteSpace(line) ? null : line
                    .Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(number => float.Parse(number, CultureInfo.InvariantCulture))
                    .ToArray())
                .ToArray();
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            timer = new Timer(_ => context.Post(__ => PlayNextScan(), null), null, 2000, 2000);
        }

        public event ScanDataDelegate ScanData
        {
            add => scanData += value;
            remove
            {
                scanData -= value;
                if (scanData == null)
                {
                    while (!waitForPageLeft && scans != null && nextScan < scans.Length)
                    {
                        waitForPageLeft = scans[nextScan++] == null;
                    }
                    waitForPageLeft = false;
                }
            }
        }

        public event LedOnDelegate LedOn;

        public event LedOffDelegate LedOff;

        public event PropertyChangedEventHandler PropertyChanged;

        private bool isCalibrated = true;

        public bool IsCalibrated
        {
            get => isCalibrated;
            set
            {
                if (isCalibrated != value)
                {
                    isCalibrated = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCalibrated)));
                }
            }
        }

        public bool IsConnected { get; set; } = true;

        private void PlayNextScan()
        {
            if (waitForPageLeft || scanData == null)
            {
                return;
            }
            if (nextScan == scans.Length)
            {
                timer.Dispose();
                return;
            }
            float[] numbers = scans[nextScan++];
            if (numbers == null)
            {
                waitForPageLeft = true;
                return;
            }
            int patches = numbers.Length / (LabValues + SpectrumValues);
            var lab = new float[patches, LabValues];
            var spectrum = new float[patches, SpectrumValues];
            for (int patch = 0; patch < patches; patch++)
            {
                int start = patch * (LabValues + SpectrumValues);
                for (int i = 0; i < LabValues; i++)
                {
                    lab[patch, i] = numbers[start + i];
                }
                for (int i = 0; i < SpectrumValues; i++)
                {
                    spectrum[patch, i] = numbers[start + LabValues + i];
                }
            }
            LedOn?.Invoke(false);
            scanData?.Invoke(lab, spectrum);
            LedOff?.Invoke(false);
        }
    }
}
