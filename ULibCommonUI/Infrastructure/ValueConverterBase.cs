/*
 * Routes binding conversion to a pair of typed methods. A value of the source type goes to the
 * typed Convert, a sequence of that type is converted item by item, and anything else yields null.
 * ConvertBack does the same with the target type, so derived classes implement only the two
 * abstract methods.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Data;

namespace ULibCommonUI.Infrastructure
{
    /// <summary>
    /// 値変換基底クラス
    /// </summary>
    /// <typeparam name="T">変換元型</typeparam>
    /// <typeparam name="U">変換先型</typeparam>
    public abstract class ValueConverterBase<T, U>
        : IValueConverter
    {
        /// <summary>
        /// 値変換
        /// </summary>
        /// <param name="value">変換元の値</param>
        /// <param name="targetType">変換先型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>変換後の値</returns>
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // A null value fails this check and the sequence check below, so it converts to null.
            if (value is T)
            {
                // The cast makes overload resolution pick the abstract typed Convert instead of
                // calling this method again.
                return Convert((T)value, targetType, parameter, culture);
            }

            var collection = value as IEnumerable<T>;
            if (collection != null)
            {
                // Select is lazy: nothing is converted until the result is enumerated, and each
                // enumeration runs the conversion again.
                return collection.Select(t =>
                    Convert(t, targetType, parameter, culture));
            }

            // A value of any other type raises no exception; the binding simply receives null.
            return null;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            if (value is U)
            {
                // The cast to U selects the abstract typed ConvertBack rather than this object
                // overload.
                return ConvertBack(
                    (U)value,
                    targetType,
                    parameter,
                    culture);
            }

            var collection = value as IEnumerable<U>;
            if (collection != null)
            {
                return collection.Select(u =>
                    ConvertBack(
                        u,
                        targetType,
                        parameter,
                        culture));
            }

            // Same fallback as Convert: unmatched values come back as null.
            return null;
        }

        /// <summary>
        /// 採用して値の変換を行います。
        /// </summary>
        /// <param name="value">変換元の値</param>
        /// <param name="targetType">変換先の型</param>
        /// <param name="parameter">ConverterParameter</param>
        /// <param name="culture">カルチャ</param>
        /// <returns>変換値</returns>
        public abstract U Convert(
            T value,
            Type targetType,
            object parameter,
            CultureInfo culture);
        /// <summary>
        /// 変換値を採用元に戻します。
        /// </summary>
        /// <param name="value">変換先の値</param>
        /// <param name="targetType">変換元の型</param>
        /// <param name="parameter">ConvertParameterの値</param>
        /// <param name="culture">カルチャ</param>
        /// <returns>変換元の値</returns>
        public abstract T ConvertBack(
            U value,
            Type targetType,
            object parameter,
            CultureInfo culture);
    }
}
