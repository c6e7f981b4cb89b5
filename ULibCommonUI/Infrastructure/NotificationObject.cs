using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ULibCommonUI.Infrastructure
{
    /// <summary>
    /// 変更通知オブジェクト
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        /// <remarks>
        /// プロパティの変更を通知する。
        /// </remarks>
        /// <param name="propertyName">変更したプロパティ名</param>
        protected void RaisePropertyChanged(
            [CallerMemberName]string propertyName = null)
        {
            // Raising with no subscribers does nothing; a null name tells listeners that all
            // properties may have changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// プロパティ設定
        /// </summary>
        /// <remarks>
        /// プロパティの設定を行う。
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="target">設定対象</param>
        /// <param name="value">値</param>
        /// <param name="propertyName">プロパティ名</param>
        /// <returns>値更新の有無</returns>
        protected bool SetProperty<T>(
            ref T target,
            T value,
            [CallerMemberName]string propertyName = null)
        {
            // object.Equals handles null on either side, so setting null over null raises nothing
            // and returns false.
            if (object.Equals(target, value))
            {
                return false;
            }
            // The field is assigned before the event so handlers that read the property see the
            // new value.
            target = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
