/*
 * A base for value objects. Equals accepts only T instances and defers to ValueEquals, GetHashCode
 * defers to HashCode, and subclasses raise PropertyChanged through OnPropertyChangedEvent.
 */
using System;
using System.ComponentModel;

namespace VALNEVIK.Huxley.BusinessLayer.Core
{
    /// <summary>
    /// A value object: equal when <see cref="ValueEquals"/> says so, hashed by <see cref="HashCode"/>.
    /// </summary>
    [Serializable]
    public abstract class ValueObjectBase<T> : INotifyPropertyChanged
        where T : ValueObjectBase<T>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public override bool Equals(object obj)
        {
            // The as T conversion makes null or another type give false, while a subtype of T
            // still passes.
            var other = obj as T;
            return other != null && ValueEquals(other);
        }

        public override int GetHashCode()
        {
            return HashCode();
        }

        protected abstract int HashCode();

        protected abstract bool ValueEquals(T other);

        protected void OnPropertyChangedEvent(object sender, PropertyChangedEventArgs e)
        {
            // With no handlers attached, the null-conditional call does nothing.
            PropertyChanged?.Invoke(sender, e);
        }
    }
}
