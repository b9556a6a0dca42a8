/*
 * Base class for bindable objects. SetProperty stores a value and raises PropertyChanged only when
 * the value actually changes. The property name comes either from the caller's member name or from
 * a lambda such as () => Name. Every notification passes through OnPropertyChanged, so an override
 * there sees all of them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;


namespace Credits
{
	public abstract class ObservableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void NotifyPropertyChanged([CallerMemberName]string propertyName = null)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void NotifyPropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
			var propertyName = GetPropertyName(propertyExpression);
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Copying the delegate first means a handler that unsubscribes between the null check
			// and the call cannot cause a NullReferenceException.
			PropertyChangedEventHandler handler = PropertyChanged;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> propertyExpression)
		{
			var propertyName = GetPropertyName(propertyExpression);
			return SetProperty(ref storage, value, propertyName);
		}

		protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
		{
			// Uses the default comparer, so for a reference type without an Equals override only
			// the same reference counts as equal; an equal value raises no event and returns
			// false.
			if (EqualityComparer<T>.Default.Equals(storage, value))
			{
				return false;
			}

			storage = value;
			NotifyPropertyChanged(propertyName);
			return true;
		}

		string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
		{
			if (propertyExpression == null)
			{
				throw new ArgumentNullException("propertyExpression");
			}

			// Only a plain member access is accepted; () => Name.Length passes and yields
			// "Length", while () => (object)Count is a Convert node and throws.
			if (ExpressionType.MemberAccess != propertyExpression.Body.NodeType)
			{
				throw new ArgumentException("Should be a member access lambda expression", "propertyExpression");
			}

			return ((MemberExpression)propertyExpression.Body).Member.Name;
		}
	}
}
