/*
 * Formats a bool for a binding: true shows as "Online" and false as "Offline".
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ULibCommonUI.Infrastructure;

namespace ULibCalibrationUI.Infrastructure;

[ValueConversion(typeof(bool), typeof(string))]
public class BoolToConnectedStringConverter : ValueConverterBase<bool, string>
{
    public override string Convert(bool value, Type? targetType, object? parameter, CultureInfo culture) 
        => value ? "Online" : "Offline";

    /// <summary>
    /// Conversion is one-way; converting text back to a bool throws NotImplementedException.
    /// </summary>
    public override bool ConvertBack(string value, Type? targetType, object? parameter, CultureInfo culture) 
        => throw new NotImplementedException();
}
