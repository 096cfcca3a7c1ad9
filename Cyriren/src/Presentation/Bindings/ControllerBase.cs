/*
 * Base for controllers that subscribe to property, collection and message-bus notifications and
 * later undo every subscription. Each Track or TrackMessages call hooks a handler and registers an
 * undo step through AddFinishAction. RunFinishActions replays those steps newest first and then
 * clears them. A property path given as a lambda is parsed once per expression text into a cached
 * TrackDelegate, which finds the object owning the last member so PropertyChanged can be filtered
 * by that member's name. Property and message handlers run only while IsStarted is true.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using Cyriren.Messaging;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Bindings;

[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class ControllerBase
{
    /// <summary>
    /// The constructor is internal, so only types in this assembly can derive from the class.
    /// </summary>
    internal ControllerBase() { }

    /// <summary>
    /// Static and keyed by the expression's text, so identical lambdas in any controller reuse one
    /// parsed delegate.
    /// </summary>
    private static readonly Dictionary<string, TrackDelegate> _trackDeleagates = new Dictionary<string, TrackDelegate>();

    /// <summary>
    /// Undo steps for subscriptions; created on the first AddFinishAction and set back to null by
    /// RunFinishActions.
    /// </summary>
    private List<Action>? _finishActions;

    internal virtual bool NeedFinish => true;
    protected abstract bool IsStarted { get; }
    protected virtual bool CanStart => true;

    protected abstract void Start();
    protected virtual void Finish() { }

    internal void RunFinishActions()
    {
        if (_finishActions != null)
        {
            // Runs in reverse order of registration, so the latest subscription is removed first;
            // each action runs once because the list is dropped afterwards.
            for (int a = _finishActions.Count - 1; a >= 0; --a)
                _finishActions[a].Invoke();

            _finishActions = null;
        }
    }

    protected void AddFinishAction(Action action)
    {
        if (_finishActions == null)
            _finishActions = new List<Action>();

        _finishActions.Add(action);
    }

    internal void Track(INotifyPropertyChanged? obj, string propertyName, Action handler)
    {
        // A null source is skipped without registering any undo step.
        if (obj == null)
            return;

        PropertyChangedEventHandler onPropertyChanged = (sender, args) =>
        {
            // Events raised while the controller is not started are ignored, and so are changes to
            // other properties of the same object.
            if (IsStarted)
            {
                if (args.PropertyName == propertyName)
                    handler();
            }
        };

        obj.PropertyChanged += onPropertyChanged;

        // The undo step holds the source only weakly, so pending finish actions do not keep it
        // alive; if it was already collected there is nothing to unsubscribe.
        WeakReference objRef = new WeakReference(obj);
        AddFinishAction(() =>
        {
            INotifyPropertyChanged? obj = objRef.Target as INotifyPropertyChanged;
            if (obj == null)
                return;

            obj.PropertyChanged -= onPropertyChanged;
        });
    }

    protected void TrackMessages<MESSAGE>(Action<MESSAGE> handler)
    {
        IMessageBus bus = Service<IMessageBus>.GetInstance();
        // holdHandler is passed as true and delivery is requested on the main thread; the wrapper
        // drops messages that arrive while the controller is not started.
        ISubscribtionToken token = bus.SubscribeOn<MESSAGE>(
            (x) =>
            {
                if (IsStarted)
                    handler(x);
            }, true ,SubscribtionCallingThread.MainThread);

        AddFinishAction(
            () =>
        {
            bus.Unsubscribe(token);
            }
        );
    }

    protected void TrackMessages<MESSAGE>(Action handler)
    {
        IMessageBus bus = Service<IMessageBus>.GetInstance();
        // Same as the overload above, but the handler does not receive the message payload.
        ISubscribtionToken token = bus.SubscribeOn<MESSAGE>(
            (x) =>
            {
                if (IsStarted)
                    handler();
            }, true, SubscribtionCallingThread.MainThread);

        AddFinishAction(
            () =>
        {
            bus.Unsubscribe(token);
            }
        );
    }

    protected void Publish(object message)
    {
        Service<IMessageBus>.GetInstance().Publish(message);
    }

    protected void InvokeAndTrack(Expression<Func<object?>> expression, Action action)
    {
        // Subscribes before the first call, so a change made by the action itself is already
        // observed; the action runs once right away only if it is not null.
        Track(expression, action);
        if (action != null)
            action();
    }

    [Obsolete]
    protected void TrackNow(Expression<Func<object?>> expression, Action action)
    {
        // Forwards to InvokeAndTrack unchanged.
        InvokeAndTrack(expression, action);
    }

    protected void Track(Expression<Func<object?>> expression, Action action)
    {
        // Example: for () => this.Model.Name the delegate yields this.Model as the tracked object
        // and "Name" as the property name, so the subscription listens on Model for "Name"
        // changes.
        ControllerBase.TrackDelegate trackDelegate = this.GetTrackDelegate(expression);
        object? trackedObj= trackDelegate.GetTrackedObject(this, expression);
        // An owner that does not implement INotifyPropertyChanged is not tracked and raises
        // nothing; only a null owner throws InvalidOperationException.
        if (trackedObj is INotifyPropertyChanged notifyPropertyChanged)
            this.Track(notifyPropertyChanged, trackDelegate.PropertyName, action);
        else if (trackedObj == null)
            throw new InvalidOperationException("Объект не позволяет следить за изменениями");
    }

    protected void InvokeAndTrack(INotifyCollectionChanged collection, Action handler)
    {
        // handler is run once after subscribing, only when it is not null.
        Track(collection, handler);
        if (handler != null)
            handler.Invoke();
    }

    protected void Track(INotifyCollectionChanged collection, Action handler)
    {
        if (collection == null)
            return;

        // Unlike property tracking, collection handlers are not gated by IsStarted and fire for
        // every change.
        NotifyCollectionChangedEventHandler onCollectionChanged = (sender, args) =>
        {
            handler();
        };

        collection.CollectionChanged += onCollectionChanged;

        WeakReference objRef = new WeakReference(collection);
        AddFinishAction(() =>
        {
            INotifyCollectionChanged? obj = objRef.Target as INotifyCollectionChanged;
            if (obj == null)
                return;

            obj.CollectionChanged -= onCollectionChanged;
        });
    }

    protected void Track(INotifyCollectionChanged collection, Action<NotifyCollectionChangedEventArgs> handler)
    {
        if (collection == null)
            return;

        // Passes the raw event arguments through, so the handler can read the action, items and
        // indexes of the change.
        NotifyCollectionChangedEventHandler onCollectionChanged = (sender, args) =>
        {
            handler(args);
        };

        collection.CollectionChanged += onCollectionChanged;

        WeakReference objRef = new WeakReference(collection);
        AddFinishAction(() =>
        {
            INotifyCollectionChanged? obj = objRef.Target as INotifyCollectionChanged;
            if(obj == null)
                return;

            obj.CollectionChanged -= onCollectionChanged;
        });
    }

    internal void Track(IBatchNotifyCollectionChanged collection, Action<IReadOnlyList<CollectionChange>> handler)
    {
        if (collection == null)
            return;

        // Only the batch's Changes list is handed to the handler.
        BatchChangesEventHandler onCollectionChanged = (sender, args) =>
        {
            handler(args.Changes);
        };

        collection.BatchCollectionChanged += onCollectionChanged;

        WeakReference objRef = new WeakReference(collection);
        AddFinishAction(() =>
        {
            IBatchNotifyCollectionChanged? obj = objRef.Target as IBatchNotifyCollectionChanged;
            if (obj == null)
                return;

            obj.BatchCollectionChanged -= onCollectionChanged;
        });
    }

    private TrackDelegate GetTrackDelegate(Expression<Func<object?>> expression)
    {
        // The first call with a given expression text parses and stores the delegate; later calls
        // with the same text reuse it.
        string key = expression.ToString();
        TrackDelegate? result = _trackDeleagates.GetOrDefault(key);

        if (result == null)
        {
            result = BuildTrackDelegate(expression);
            _trackDeleagates[key] = result;
        }

        return result;
    }

    private TrackDelegate BuildTrackDelegate(Expression<Func<object?>> expression)
    {
        Expression? body = expression.Body;
        Stack<Expression> exps = new Stack<Expression>();

        ConstantExpression? rootExp = null;

        // The tracked property is the outermost member, possibly wrapped in the Convert node added
        // when a value-type property is boxed to object; any other body shape throws.
        MemberExpression? rootMemberExp = expression.Body as MemberExpression ?? (expression.Body as UnaryExpression)?.Operand as MemberExpression;
        if(rootMemberExp == null)
            throw new InvalidOperationException("Данный тип выражения не поддерживается");

        string propertyName = rootMemberExp.Member.Name;

        // Walks from the outermost member towards the root, pushing each member node, so the
        // root-most member ends on top of the stack; Convert nodes are skipped, other unary nodes
        // are kept.
        while (body != null)
        {
            if (body is MemberExpression body_MemberExpression)
            {
                exps.Push(body);
                body = body_MemberExpression.Expression;
            }
            else
            {
                if (body is UnaryExpression)
                {
                    if (body.NodeType != ExpressionType.Convert)
                        exps.Push(body);

                    body = ((UnaryExpression)body).Operand;
                }
                else
                    break;
            }
        }
        // The chain must end in a constant (the controller, a closure or a captured value) or in
        // null, as a static member access has; anything else, such as a method call or a
        // parameter, throws.
        if (body is ConstantExpression)
            rootExp = (ConstantExpression)body;
        else if (body != null)
            throw new Exception("Данный тип выражения не поддерживается");

        // Static root: only the last two members are kept and the owner one is compiled as a
        // parameterless lambda. Example: Static.A.B.C pushes C, B, A; A is popped away, the owner
        // is the compiled expression Static.A.B, and C remains.
        if (rootExp == null)
        {
            while (exps.Count > 2)
                exps.Pop();

            Expression? ownerExp = exps.Pop();
            Func<object?> ownerCalff = Expression.Lambda<Func<object?>>(ownerExp).Compile();

            // With a single static member such as Static.P the owner getter returns null, so Track
            // then throws for it.
            if (exps.Count == 0)
            {
                return new TrackDelegate
                {
                    GetOwner = (x) => null,
                    GetOwnerProperty = (x) => ownerCalff(),
                    NullIsRoot = true,
                    PropertyName = propertyName
                };
            }

            Func<object?> getPropertyDelegate = expression.Compile();
            return new TrackDelegate
            {
                GetOwner = (x) => ownerCalff(),
                GetOwnerProperty = (x) => getPropertyDelegate(),
                NullIsRoot = true,
                PropertyName = propertyName
            };
        }

        // Constant root: each remaining node becomes a one-step getter applied to the previous
        // result, in order from the root to the tracked property.
        List<Func<object?, object?>> getters = new List<Func<object?, object?>>();
        while (exps.Count > 0)
        {
            Expression exp = exps.Pop();

            if (exp is MemberExpression exp_member)
            {
                ParameterExpression xPar = Expression.Parameter(typeof(object), "x");
                // Casts the incoming object to the member's declaring type before reading the
                // member, then boxes the result back to object.
                MemberExpression x_exp = Expression.MakeMemberAccess(Expression.Convert(xPar, exp_member.Member.DeclaringType!), exp_member.Member);
                Func<object?, object?> getter = Expression.Lambda<Func<object?, object?>>(Expression.Convert(x_exp, typeof(object)), xPar).Compile();

                getters.Add(getter);
            }
            else if (exp is UnaryExpression exp_unary && exp.NodeType != ExpressionType.Convert)
            {
                ParameterExpression xPar = Expression.Parameter(typeof(object), "x");
                UnaryExpression x_exp = Expression.MakeUnary(exp.NodeType, xPar, exp_unary.Method!.DeclaringType!);
                Func<object?, object?> getter = Expression.Lambda<Func<object?, object?>>(Expression.Convert(x_exp, typeof(object)), xPar).Compile();

                getters.Add(getter);
            }
        }

        // GetOwner applies all getters except the last one to the root, giving the object that
        // owns the tracked property; GetOwnerProperty applies only the last getter. Example:
        // this.Model.Name gives getters [Model, Name], so GetOwner(this) returns this.Model.
        return new TrackDelegate
        {
            GetOwner = (x) =>
            {
                for (int a = 0; a < getters.Count - 1; ++a)
                    x = getters[a](x);

                return x;
            },
            GetOwnerProperty = (x) => getters[getters.Count - 1](x),
            ControllerIsRoot = rootExp.Value == this,
            PropertyName = propertyName
        };
    }

    /// <summary>
    /// Parsed form of one tracking expression; the flags decide in GetTrackedObject which root the
    /// getters start from.
    /// </summary>
    private class TrackDelegate
    {
        public string PropertyName { get; set; } = null!;
        public Func<object?, object?> GetOwner { get; set; } = null!;
        public Func<object?, object?> GetOwnerProperty { get; set; } = null!;
        public bool ControllerIsRoot { get; set; }
        public bool NullIsRoot { get; set; }

        /// <summary>
        /// NullIsRoot is checked first, then ControllerIsRoot; otherwise the root constant is read
        /// from the expression passed on this call, not from the one the cached delegate was built
        /// from.
        /// </summary>
        public object? GetTrackedObject(ControllerBase controller, Expression<Func<object?>> expression)
        {
            if(NullIsRoot)
                return GetOwner(null);

            if (ControllerIsRoot)
                return GetOwner(controller);

            return GetOwner(FindRootObject(expression));
        }

        /// <summary>
        /// Repeats the root walk of BuildTrackDelegate, stepping through every unary node; returns
        /// null when the chain ends at a static member.
        /// </summary>
        private object? FindRootObject(Expression<Func<object?>> expression)
        {
            Expression? body = expression.Body;

            ConstantExpression? rootExp = null;

            while (body != null)
            {
                if (body is MemberExpression body_MemberExpression)
                    body = body_MemberExpression.Expression;
                else
                {
                    if (body is UnaryExpression)
                        body = ((UnaryExpression)body).Operand;
                    else
                        break;
                }
            }
            if (body is ConstantExpression)
                rootExp = (ConstantExpression)body;
            else if (body != null)
                throw new Exception("Данный тип выражения не поддерживается");

            if (rootExp != null)
                return rootExp.Value;

            return null;
        }
    }
}
