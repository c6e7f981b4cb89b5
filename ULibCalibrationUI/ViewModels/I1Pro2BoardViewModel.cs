/*
 * View model with only an empty constructor and no state.
 */
using ULibCalibrationUI.Models;

namespace ULibCalibrationUI.ViewModels;

class I1Pro2BoardViewModel
{
    public I1Pro2BoardViewModel()
    {
    }
}
