/*
 * Raises property change events for bindable objects, either by the caller's member name or by the
 * member an expression reads; both paths end in the virtual overload, so an override sees every
 * raise.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core.Mvvm
{
    /// <summary>
    /// Base for bindable objects.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Raises the change of the property that the expression reads.</summary>
        protected void OnPropertyChanged<T>(T sender, Expression<Func<T, object>> property)
        {
            // A boxed value-type property arrives wrapped in a Convert node, so it is unwrapped; a
            // body that reads no member fails the cast below.
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            OnPropertyChanged(((MemberExpression)body).Member.Name);
        }
    }
}
