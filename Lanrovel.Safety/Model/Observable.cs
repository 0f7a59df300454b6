namespace Lanrovel.Safety.Model
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    /// <summary>
    /// Base of the safety editor's view models: raises <see cref="PropertyChanged"/>, with the
    /// event arguments of each property created once from a property expression.
    /// </summary>
    public abstract class Observable<T> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected static PropertyChangedEventArgs CreateArgs<TProperty>(Expression<Func<T, TProperty>> property)
        {
            return new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name);
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            this.PropertyChanged?.Invoke(this, args);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
