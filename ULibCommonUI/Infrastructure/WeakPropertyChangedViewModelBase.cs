/*
 * Re-raises each property change of the model as the same change on the view model. The
 * subscription goes through PropertyChangedEventManager, which holds the listener weakly, so the
 * model does not keep the view model alive.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ULibCommonUI.Infrastructure
{
    /// <summary>
    /// WeakPropertyChanged対応Baseクラス
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public class WeakPropertyChangedViewModelBase<TModel>
        : NotifyPropertyChangedBase
        where TModel : INotifyPropertyChanged
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model"></param>
        public WeakPropertyChangedViewModelBase(
            TModel model)
        {
            Model = model;
            propertyChangedListener_
                = new PropertyChangedWeakEventListener(RaisePropertyChanged);
            // An empty property name subscribes to changes of every property of the model.
            PropertyChangedEventManager.AddListener(
                Model,
                propertyChangedListener_,
                string.Empty);
        }

        protected TModel Model { get; private set; }

        private class PropertyChangedWeakEventListener
            : IWeakEventListener
        {
            private Action<string> raisePropertyChangedAction;
            public PropertyChangedWeakEventListener(
                Action<string> raisePropertyChangedAction)
            {
                this.raisePropertyChangedAction = raisePropertyChangedAction;
            }
            public bool ReceiveWeakEvent(
                Type managerType,
                object sender,
                EventArgs e)
            {
                // Events from any other manager are refused by returning false.
                if (typeof(PropertyChangedEventManager) != managerType)
                {
                    return false;
                }

                var pe = e as PropertyChangedEventArgs;
                if (pe == null)
                {
                    return false;
                }

                // The model's property name is used unchanged, so view model properties that
                // follow the model must share its names.
                raisePropertyChangedAction(pe.PropertyName);
                return true;
            }
        }
        /// <summary>
        /// The manager holds the listener only weakly, so this field keeps it alive for as long as
        /// the view model exists.
        /// </summary>
        private IWeakEventListener propertyChangedListener_;
    }

}
