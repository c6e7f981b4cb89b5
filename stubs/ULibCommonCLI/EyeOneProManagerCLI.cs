// Stand-in for ULibCommonCLI.EyeOneProManagerCLI, the native wrapper of the hand-held
// spectrophotometer. The device is not here: this plain stand-in reports itself connected and
// calibrated, and nothing raises its scan and LED events.
using System.ComponentModel;

namespace ULibCommonCLI
{
    public class EyeOneProManagerCLI : INotifyPropertyChanged
    {
        /// <summary>One scanned line: [patch, 3] L*a*b* and [patch, 36] spectrum.</summary>
        public delegate void ScanDataDelegate(float[,] lab, float[,] spectrum);

        public delegate void LedOnDelegate(bool isRight);

        public delegate void LedOffDelegate(bool isRight);

#pragma warning disable CS0067 // raised by the device, which is not here
        public event ScanDataDelegate ScanData;

        public event LedOnDelegate LedOn;

        public event LedOffDelegate LedOff;
#pragma warning restore CS0067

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
    }
}
