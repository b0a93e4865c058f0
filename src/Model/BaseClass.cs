/*
 * Gives models and view models property-change notification keyed by a lambda. A setter calls
 * NotifyPropertyChanged(() => Name), and the member name is read from the expression tree and
 * raised through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ControlCameraStabilization.Model
{
    public abstract class BaseClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        public void NotifyPropertyChanged<T>(Expression<Func<T>> propertyExpresssion)
        {
            // With no subscribers the expression is never inspected, so a malformed lambda only
            // throws once something listens.
            if (PropertyChanged != null)
            {
                string propertyName = ExtractPropertyName(propertyExpresssion);
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        private string ExtractPropertyName<T>(Expression<Func<T>> propertyExpresssion)
        {
            if (propertyExpresssion == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            // Only a bare member access works here; a body such as () => A + 1 is not a
            // MemberExpression and is rejected.
            MemberExpression memberExpression = propertyExpresssion.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("The expression is not a member access expression.", "propertyExpression");
            }

            return memberExpression.Member.Name;
        }
    }
}
