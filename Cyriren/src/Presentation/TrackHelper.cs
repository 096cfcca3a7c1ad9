/*
 * Turns a lambda such as () => vm.Item.Name into a live subscription. It finds the object that
 * owns the last member, and Changed fires whenever that object raises PropertyChanged for the
 * member's name. BuildTrackDelegate parses the member chain once into getters, cached by the
 * expression's text. Each Track call then resolves the current owner, either from the lambda's
 * captured closure object or from a static root, and wraps it in a Traking. Disposing the tracking
 * unhooks the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cyriren.Presentation;

static class TrackHelper
{
    /// <summary>
    /// Entries are keyed by text, so lambdas at different sites with the same text share one entry;
    /// for closure-rooted chains the root is still read from the lambda passed on each call.
    /// </summary>
    static Dictionary<string, TrackDelegate> _trackDeleagates = new();

    public static ITracking Track(Expression<Func<object>> expression)
    {
        return GetTrackDelegate(expression).Track(expression);
    }

    class Traking : ITracking
    {
        Action? _disposeAction;
        object Owner { get; set; }

        string PropertyName { get; set; }

        Func<object, object?> GetValue { get; set; }

        /// <summary>
        /// Reads the property's current value from the stored owner rather than returning a cached
        /// value.
        /// </summary>
        object? ITracking.GetValue()
        {
            return this.GetValue.Invoke(this.Owner);
        }

        void Track()
        {
            // The owner must implement INotifyPropertyChanged. The handler fires only on an exact
            // name match, so a null or empty name raised for all properties is ignored.
            var inpc = this.Owner as INotifyPropertyChanged;
            var onPropertyChanged = new PropertyChangedEventHandler((sender, args) =>
            {
                if (args.PropertyName == this.PropertyName)
                {
                    this.OnChanged();
                }
            });

            inpc!.PropertyChanged += onPropertyChanged;

            // The unsubscribe closure reaches the owner through a weak reference and does nothing
            // if the owner has been collected.
            var objRef = new WeakReference(inpc);

            _disposeAction = () =>
            {
                var inpc = objRef.Target as INotifyPropertyChanged;

                if (inpc is null)
                {
                    return;
                }

                inpc.PropertyChanged -= onPropertyChanged;
            };
        }

        public event Action? Changed;

        void OnChanged()
        {
            this.Changed?.Invoke();
        }

        public Traking(object owner, string propertyName, Func<object, object?> getOwnerProperty)
        {
            this.Owner = owner;
            this.PropertyName = propertyName;
            this.GetValue = getOwnerProperty;
            // Subscription starts in the constructor, so each instance stays live until Dispose.
            this.Track();
        }

        public void Dispose()
        {
            // Clearing the action makes a second Dispose do nothing.
            if (_disposeAction is not null)
            {
                _disposeAction();
                _disposeAction = null;
            }
        }
    }

    private static TrackDelegate GetTrackDelegate(Expression<Func<object>> expression)
    {
        var key = expression.ToString();
        
        var ret = _trackDeleagates.GetOrDefault(key);

        if (ret is null)
        {
            ret = BuildTrackDelegate(expression);
            _trackDeleagates[key] = ret;
        }

        return ret;
    }


    /// <summary>
    /// Holds the parsed form of one expression. GetOwner maps a root object to the owner of the
    /// tracked member, and GetOwnerProperty maps that owner to the member's value. NullIsRoot means
    /// the chain starts at a static member, so GetOwner ignores its argument.
    /// </summary>
    class TrackDelegate
    {
        public string PropertyName { get; set; } = default!;

        public Func<object, object?> GetOwner { get; set; } = default!;

        public Func<object, object?> GetOwnerProperty { get; set; } = default!;

        public bool NullIsRoot { get; set; }

        public object GetTrackedObject(Expression<Func<object>> expression)
        {
            if (NullIsRoot)
            {
                return this.GetOwner.Invoke(null!)!;
            }

            var obj = FindRootObject(expression);

            return this.GetOwner.Invoke(obj)!;
        }

        public ITracking Track(Expression<Func<object>> expression)
        {
            var tracked = this.GetTrackedObject(expression);

            return new Traking(tracked, this.PropertyName, this.GetOwnerProperty);
        }

        public object GetValue()
        {
            var tracked = GetOwner.Invoke(null!);
            return GetOwnerProperty.Invoke(tracked!)!;
        }

        /// <summary>
        /// Walks down member and unary nodes to the innermost node. A constant there, which holds
        /// captured variables for closure lambdas, gives the root; a chain that ends at a static
        /// member gives null; any other node kind throws.
        /// </summary>
        private object FindRootObject(Expression<Func<object>> expression)
        {
            Expression? node = expression.Body;
            ConstantExpression? constantExpression = null;

            while (node is not null)
            {
                if (node is MemberExpression mExp)
                {
                    node = mExp.Expression;
                }
                else if (node is UnaryExpression uExp)
                {
                    node = uExp.Operand;
                }
                else
                {
                    break;
                }
            }

            if (node is not null)
            {
                if (node is ConstantExpression cExp)
                {
                    constantExpression = cExp;
                }
                else
                {
                    throw new Exception("Данный тип выражения не поддерживается");
                }
            }

            if (constantExpression is not null)
            {
                return constantExpression.Value!;
            }

            return null!;
        }
    }

    private static TrackDelegate BuildTrackDelegate(Expression<Func<object>> expression)
    {
        Expression? node = expression.Body;
        var exps = new Stack<Expression>();
        ConstantExpression? constantExpression = null;

        // The body may be wrapped in a unary node, such as the Convert that boxes a value-type
        // member into object. The tracked property is the outermost member.
        MemberExpression? memberExpression = expression.Body as MemberExpression;

        if (memberExpression is null)
        {
            memberExpression = (expression.Body as UnaryExpression)!.Operand as MemberExpression;
        }

        if (memberExpression is null)
        {
            throw new InvalidOperationException("Данный тип выражения не поддерживается");
        }

        string propertyName = memberExpression.Member.Name;

        // Pushes the chain from outermost to innermost, skipping Convert nodes, so pops return the
        // steps root first. For () => vm.Item.Name the stack pops vm, Item, Name, and the walk
        // stops at the closure constant.
        while (node is not null)
        {
            if (node is MemberExpression mExp)
            {
                exps.Push(node);
                node = mExp.Expression;
            }
            else if (node is UnaryExpression uExp)
            {
                if (node.NodeType != ExpressionType.Convert)
                {
                    exps.Push(node);
                }

                node = uExp.Operand;
            }
            else
            {
                break;
            }
        }

        if (node is not null)
        {
            if (node is ConstantExpression cExp)
            {
                constantExpression = cExp;
            }
            else
            {
                throw new Exception("Данный тип выражения не поддерживается");
            }
        }

        // With a static root, the second entry from the bottom holds the whole chain up to the
        // owner. For () => S.A.B.C, A is discarded, S.A.B compiles as the owner getter, and the
        // full lambda reads C. With a single entry, as in () => S.Value, the owner is null.
        if (constantExpression is null)
        {
            while (exps.Count > 2)
            {
                exps.Pop();
            }

            var call = Expression.Lambda<Func<object>>(exps.Pop()).Compile();

            if (exps.Count == 0)
            {
                return new TrackDelegate()
                {
                    GetOwner = x => null!,
                    GetOwnerProperty = x => call.Invoke(),
                    NullIsRoot = true,
                    PropertyName = propertyName!
                };
            }

            var getProperty = expression.Compile();

            return new TrackDelegate()
            {
                GetOwner = x => call.Invoke(),
                GetOwnerProperty = x => getProperty.Invoke(),
                NullIsRoot = true,
                PropertyName = propertyName!
            };
        }

        // With a closure root, one getter is built per member step. Each getter casts its object
        // argument to the member's declaring type, reads the member and boxes the result.
        var getters = new List<Func<object, object?>>();

        while (exps.Count > 0)
        {
            var nextExp = exps.Pop();

            if (nextExp is MemberExpression mExp)
            {
                var parameter = Expression.Parameter(typeof(object), "x");

                var memberAccess = Expression.MakeMemberAccess(Expression.MakeUnary(ExpressionType.Convert, parameter, mExp.Member.DeclaringType!), mExp.Member);
                var memberExpressionAsObject = Expression.MakeUnary(ExpressionType.Convert, memberAccess, typeof(object));
                var lambda = Expression.Lambda(memberExpressionAsObject, parameter).Compile();

                getters.Add((Func<object, object?>)lambda);
            }
            else if (nextExp is UnaryExpression uExp)
            {
                if (uExp.NodeType != ExpressionType.Convert)
                {
                    var parameter = Expression.Parameter(typeof(object), "x");

                    var unaryExpression = Expression.MakeUnary(uExp.NodeType, parameter, uExp.Method!.DeclaringType!);

                    var unaryExpressionAsObject = Expression.MakeUnary(ExpressionType.Convert, unaryExpression, typeof(object));
                    var lambda = Expression.Lambda(unaryExpressionAsObject, parameter).Compile();

                    getters.Add((Func<object, object?>)lambda);
                }
            }
        }

        // GetOwner applies every getter except the last, starting from the closure object, and the
        // last getter reads the value. For vm.Item.Name, the steps closure to vm to Item give the
        // owner, and Item to Name gives the value. A null link before the owner throws
        // NullReferenceException.
        return new TrackDelegate
        {
            GetOwner = x =>
            {
                object? current = x;

                for (int i = 0; i < getters.Count - 1; i++)
                {
                    current = getters[i](current!);
                }

                return current;
            },

            GetOwnerProperty = x => getters[getters.Count - 1](x!),
            PropertyName = propertyName!
        };
    }

}
