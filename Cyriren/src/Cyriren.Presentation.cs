/*
 * Supplies ordering attributes, a cached per-type equality delegate, a set of queue-driven
 * background workers, a repeating cancellable timer, and a fluent builder for ordering relations
 * between types. Every worker follows one pattern: callers push onto a ConcurrentQueue, and an int
 * flag switched with Interlocked decides whether a new pool task must be started to drain it, so
 * only the loop holding a flag runs that flag's items. DelayedTaskExecutor and IntervalBatchWorker
 * pair a TaskBasedTimer with an ExclusiveActionWorker that serializes their state changes, then
 * hand finished work to an ExclusiveTaskWorker so user delegates do not overlap. Priority records
 * which types come before or after a given type and exposes them through IPriority.
 */
#nullable enable
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren
{
    /// <summary>
    /// Marker attribute with no data; it matters only to code that reads attributes off a class.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RunsAfterAllAttribute : System.Attribute
    {
    }
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RunsAfterTypesAttribute : System.Attribute
    {
        /// <summary>
        /// The types are stored as passed; called with no arguments, params yields an empty array
        /// rather than null.
        /// </summary>
        public RunsAfterTypesAttribute(params System.Type[] types)
        {
            Types = types;
        }

        public System.Type[] Types { get; private set; }
    }
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RunsBeforeAllAttribute : System.Attribute
    {
    }
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RunsBeforeTypesAttribute : System.Attribute
    {
        public RunsBeforeTypesAttribute(params System.Type[] types)
        {
            Types = types;
        }

        public System.Type[] Types { get; private set; }
    }
    /// <summary>
    /// The static readonly field is initialized once per closed type T, so the comparison strategy
    /// is chosen once and later calls only invoke the cached delegate.
    /// </summary>
    public static class ValueEquator<T>
    {
        public readonly static System.Func<T, T, bool> IsEquals = CreateIsEqualsMethodDelegate();

        private static Func<T, T, bool> CreateIsEqualsMethodDelegate()
        {
            var type = typeof(T);
            // Picks the typed IEquatable<T>.Equals when T implements it, otherwise falls back to
            // object.Equals. For example, string implements IEquatable<string> and is a reference
            // type, so ValueEquator<string> uses EquitableNonValueTypeEquals and IsEquals(null,
            // null) returns true.
            if (typeof(IEquatable<T>).IsAssignableFrom(type))
            {
                if (type.IsValueType)
                    return EquitableValueTypeEquals;
                return EquitableNonValueTypeEquals;
            }
            return CommonEquals;
        }

        private static bool EquitableValueTypeEquals(T v1, T v2)
        {
            // The null check comes first because calling Equals through a null v1 would throw; two
            // nulls count as equal, and a null against a value counts as unequal.
            if (v1 is null)
                return v2 is null;
            return ((IEquatable<T>)v1).Equals(v2);
        }

        private static bool EquitableNonValueTypeEquals(T v1, T v2)
        {
            if (v1 is null)
                return v2 is null;
            return ((IEquatable<T>)v1).Equals(v2);
        }

        private static bool CommonEquals(T v1, T v2)
        {
            // Static object.Equals returns true for two nulls, false when only one is null, and
            // otherwise calls v1's virtual Equals.
            return Equals(v1, v2);
        }
    }
}
namespace Cyriren.Workers
{
    /// <summary>
    /// Groups queued items into lists and passes each list to the callback, awaiting it before
    /// building the next batch, so a drain loop handles one batch at a time.
    /// </summary>
    public class BatchWorker<T>
    {
        /// <summary>
        /// 0 when idle, 1 while a drain loop holds the right to process; it is read and written
        /// only through Interlocked.
        /// </summary>
        private int _processing;
        private readonly Func<List<T>, Task> _processBatch;
        private readonly int _batchLimit;
        private ConcurrentQueue<T> _queue = new ConcurrentQueue<T>();

        public BatchWorker(Func<List<T>, Task> processBatch, int batchLimit = 0)
        {
            _processBatch = processBatch;
            // A batchLimit of 0 or less means no limit: each batch takes everything that can be
            // dequeued until the queue is empty.
            _batchLimit = batchLimit;
        }

        public void Enqueue(T item)
        {
            _queue.Enqueue(item);
            // CompareExchange with equal comparand and value is an atomic read of the flag; a new
            // loop is started only when none is processing, otherwise the running loop picks the
            // item up.
            if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                DoWork();
        }

        private void DoWork()
        {
            Task.Factory.StartNew(async () =>
            {
                // The outer loop re-checks the queue after the flag is released, so items that
                // arrived while a batch was awaited, when Enqueue saw the flag set and started
                // nothing, are still processed.
                while (!_queue.IsEmpty)
                {
                    // Claims the flag; if another loop already holds it, this task returns and
                    // leaves the queue to that loop.
                    if (Interlocked.CompareExchange(ref _processing, 1, 0) == 1)
                        return;

                    var batch = new List<T>();
                    // Dequeues until the queue is empty or the batch reaches the limit. With a
                    // limit of 2 and five queued items, successive passes produce batches of 2, 2
                    // and 1.
                    do
                    {
                        if (!_queue.TryDequeue(out var item))
                            break;
                        batch.Add(item);
                    }
                    while (_batchLimit <= 0 || batch.Count != _batchLimit);

                    try
                    {
                        // Skipping an empty batch keeps the callback from receiving an empty list.
                        if (batch.Count > 0)
                            await _processBatch(batch).ConfigureAwait(false);
                    }
                    finally
                    {
                        // Releasing in finally means a throwing callback still frees the flag, so
                        // the next Enqueue can start a fresh loop.
                        Interlocked.Exchange(ref _processing, 0);
                    }
                }
            }, TaskCreationOptions.RunContinuationsAsynchronously);
        }
    }
    /// <summary>
    /// Collapses repeated requests into one delayed run: the first ExecuteOrSchedule arms the
    /// timer, later calls change nothing until the timer fires, and then the delegate runs once.
    /// </summary>
    public sealed class DelayedTaskExecutor
    {
        private Func<Task> _executeDelegate;
        private bool _scheduled;
        private TaskBasedTimer _timer;
        /// <summary>
        /// Runs the user delegate; because it is exclusive, a slow delegate does not overlap the
        /// next one.
        /// </summary>
        private ExclusiveTaskWorker _executorWorker = new ExclusiveTaskWorker();
        /// <summary>
        /// Serializes Schedule and Execute so _scheduled and the timer are touched by one action at
        /// a time without a lock.
        /// </summary>
        private ExclusiveActionWorker _worker = new ExclusiveActionWorker();

        public DelayedTaskExecutor(Func<Task> executeDelegate, TimeSpan delayTimeout)
        {
            _executeDelegate = executeDelegate;
            _timer = new TaskBasedTimer(OnTimeoutElapsed, delayTimeout);
        }

        public void ExecuteOrSchedule()
        {
            // Only queues the scheduling step; the delegate itself runs later, from Execute.
            _worker.Enqueue(() => Schedule());
        }

        private void OnTimeoutElapsed()
        {
            // The timer callback runs on a pool task, so it is routed through the same serial
            // worker as Schedule instead of touching state directly.
            _worker.Enqueue(Execute);
        }

        private void Schedule()
        {
            // Already armed: the pending run covers this request as well.
            if (_scheduled)
                return;
            _scheduled = true;
            _timer.Start();
        }

        private void Execute()
        {
            // The timer repeats, so it is stopped here to make one scheduling produce one run; a
            // tick queued before the stop finds _scheduled false below and returns.
            _timer.Stop();
            if (!_scheduled)
                return;
            _scheduled = false;
            // Clearing the flag before queueing lets a request made while the delegate runs arm a
            // new delay.
            _executorWorker.Enqueue(() => _executeDelegate());
        }
    }
    /// <summary>
    /// Runs queued synchronous actions on a pool task, one at a time, in queue order.
    /// </summary>
    internal class ExclusiveActionWorker
    {
        private int _processing;
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();

        public void Enqueue(Action action)
        {
            _queue.Enqueue(action);
            // Atomic read of the flag; a drain task is started only when none holds it.
            if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                Task.Factory.StartNew(Process, TaskCreationOptions.RunContinuationsAsynchronously);
        }

        /// <summary>
        /// Wraps the action so its exception goes to onException, or is swallowed when none is
        /// given, instead of leaving the drain loop.
        /// </summary>
        public void EnqueueSafe(Action action, Action<Exception>? onException = null)
        {
            _queue.Enqueue(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    onException?.Invoke(ex);
                }
            });
            if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                Task.Factory.StartNew(Process, TaskCreationOptions.RunContinuationsAsynchronously);
        }

        /// <summary>
        /// Lets a caller await an action run on the worker: the task completes after the action
        /// returns, or carries its exception. RunContinuationsAsynchronously keeps awaiting code
        /// from running inline inside the drain loop.
        /// </summary>
        public Task Run(Action action)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(() =>
            {
                try
                {
                    action();
                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        /// <summary>
        /// Same as Run, but the task completes with the value returned by func.
        /// </summary>
        public Task<T> Run<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(() =>
            {
                try
                {
                    var result = func();
                    tcs.SetResult(result);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        private void Process()
        {
            while (!_queue.IsEmpty)
            {
                // If another drain loop holds the flag, this task ends and leaves the queue to it.
                if (Interlocked.CompareExchange(ref _processing, 1, 0) == 1)
                    break;

                try
                {
                    // Drains every action in one pass; an exception from an action queued with
                    // plain Enqueue leaves this loop, and the finally frees the flag so the next
                    // Enqueue starts another task for the remaining items.
                    while (_queue.TryDequeue(out var action))
                        action();
                }
                finally
                {
                    Interlocked.Exchange(ref _processing, 0);
                }
            }
        }
    }
    /// <summary>
    /// Asynchronous counterpart of ExclusiveActionWorker: each factory's task is awaited to
    /// completion before the next factory is invoked, so queued work does not overlap.
    /// </summary>
    public class ExclusiveTaskWorker
    {
        private int _processing;
        private ConcurrentQueue<Func<Task>> _queue = new ConcurrentQueue<Func<Task>>();

        public void Enqueue(Func<Task> taskFactory)
        {
            _queue.Enqueue(taskFactory);
            if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                DoWork();
        }

        /// <summary>
        /// Wraps the factory so both a synchronous throw from the factory and a faulted task go to
        /// onException rather than ending the loop.
        /// </summary>
        public void EnqueueSafe(Func<Task> taskFactory, Action<Exception>? onException = null)
        {
            _queue.Enqueue(async () =>
            {
                try
                {
                    await taskFactory().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    onException?.Invoke(ex);
                }
            });
            if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                DoWork();
        }

        private void DoWork()
        {
            Task.Factory.StartNew(async () =>
            {
                while (!_queue.IsEmpty)
                {
                    if (Interlocked.CompareExchange(ref _processing, 1, 0) == 1)
                        return;

                    try
                    {
                        // Awaiting each task before dequeuing the next is what keeps the work
                        // exclusive; ConfigureAwait(false) resumes without a captured context.
                        while (_queue.TryDequeue(out var taskFactory))
                            await taskFactory().ConfigureAwait(false);
                    }
                    finally
                    {
                        Interlocked.Exchange(ref _processing, 0);
                    }
                }
            }, TaskCreationOptions.RunContinuationsAsynchronously);
        }

        /// <summary>
        /// A TaskCanceledException yields a canceled result task; any other exception, including an
        /// OperationCanceledException that is not a TaskCanceledException, faults it.
        /// </summary>
        public Task Run(Func<Task> taskFactory)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(async () =>
            {
                try
                {
                    await taskFactory().ConfigureAwait(false);
                    tcs.SetResult(true);
                }
                catch (TaskCanceledException)
                {
                    tcs.SetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        public Task<T> Run<T>(Func<Task<T>> taskFactory)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(async () =>
            {
                try
                {
                    var result = await taskFactory().ConfigureAwait(false);
                    tcs.SetResult(result);
                }
                catch (TaskCanceledException)
                {
                    tcs.SetCanceled();
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }
    }
    /// <summary>
    /// Collects items into batches that are sent when maxBatchSize items have gathered or
    /// collectTimeout after the first item of a batch, whichever comes first.
    /// </summary>
    public sealed class IntervalBatchWorker<T>
    {
        private Func<T[], Task> _batchWorkerDelegate;
        private int _maxBatchSize;
        private TaskBasedTimer _timer;
        private ExclusiveTaskWorker _batchWorker = new ExclusiveTaskWorker();
        private ExclusiveActionWorker _worker = new ExclusiveActionWorker();
        /// <summary>
        /// Touched only inside actions on _worker, which run one at a time, so the list needs no
        /// lock.
        /// </summary>
        private List<T> _batch = new List<T>();

        public IntervalBatchWorker(Func<T[], Task> batchWorkerDelegate, int maxBatchSize, TimeSpan collectTimeout)
        {
            _batchWorkerDelegate = batchWorkerDelegate;
            _maxBatchSize = maxBatchSize;
            _timer = new TaskBasedTimer(OnTimeoutElapsed, collectTimeout);
        }

        public void Enqueue(T item)
        {
            _worker.Enqueue(() => AddCommandToBatch(item));
        }

        private void OnTimeoutElapsed()
        {
            _worker.Enqueue(SendBatch);
        }

        private void AddCommandToBatch(T command)
        {
            // The first item of a new batch arms the timer, so the timeout counts from that item,
            // not from the latest one.
            if (_batch.Count == 0)
                _timer.Start();

            _batch.Add(command);

            // With maxBatchSize 3: a, b, c arrive, a starts the timer and c triggers SendBatch
            // with [a, b, c]. If only a and b arrive, the timer fires after collectTimeout and
            // sends [a, b]. With maxBatchSize 0 or less the count never matches, so only the timer
            // sends.
            if (_batch.Count == _maxBatchSize)
                SendBatch();
        }

        private void SendBatch()
        {
            // The timer is stopped only when a partial batch is sent; after a full-batch send it
            // keeps running, a later tick finds an empty list and returns, and the next first item
            // restarts it.
            if (_batch.Count < _maxBatchSize)
                _timer.Stop();

            if (_batch.Count == 0)
                return;

            // Copying and clearing before queueing puts items that arrive while the delegate runs
            // into a new batch; EnqueueSafe with a null handler discards any exception from the
            // delegate.
            var batch = _batch.ToArray();
            _batch.Clear();
            _batchWorker.EnqueueSafe(() => _batchWorkerDelegate(batch), null);
        }
    }
    /// <summary>
    /// Spreads queued actions over up to count drain loops sharing one queue, so actions may run
    /// concurrently and finish in any order.
    /// </summary>
    public class ParallelActionWorker
    {
        private readonly Worker[] _workers;
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();

        public ParallelActionWorker(int count)
        {
            if (count <= 0)
                throw new ArgumentException("count");
            // The worker count is capped at Environment.ProcessorCount; for example 16 requested
            // on 8 processors gives 8.
            if (count > Environment.ProcessorCount)
                count = Environment.ProcessorCount;

            _workers = new Worker[count];
            for (int i = 0; i < count; i++)
                _workers[i] = new Worker(_queue);
        }

        public void Enqueue(Action action)
        {
            _queue.Enqueue(action);
            // Starts the first worker that reads idle; if all are busy none starts and a running
            // loop dequeues the action.
            for (int i = 0; i < _workers.Length; i++)
            {
                if (_workers[i].TryStart())
                    break;
            }
        }

        /// <summary>
        /// Has its own busy flag but reads from the shared queue, which several workers dequeue
        /// from concurrently.
        /// </summary>
        private class Worker
        {
            private readonly ConcurrentQueue<Action> _queue;
            private int _processing;

            public Worker(ConcurrentQueue<Action> queue)
            {
                _queue = queue;
            }

            public bool TryStart()
            {
                // Reports success when the flag reads idle; the started task must still claim the
                // flag and returns at once if it cannot.
                if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                {
                    DoWork();
                    return true;
                }
                return false;
            }

            private void DoWork()
            {
                Task.Factory.StartNew(() =>
                {
                    while (!_queue.IsEmpty)
                    {
                        if (Interlocked.CompareExchange(ref _processing, 1, 0) == 1)
                            return;

                        try
                        {
                            while (_queue.TryDequeue(out var action))
                                action();
                        }
                        finally
                        {
                            Interlocked.Exchange(ref _processing, 0);
                        }
                    }
                }, TaskCreationOptions.RunContinuationsAsynchronously);
            }
        }
    }
    /// <summary>
    /// Like ParallelActionWorker but for task factories: each loop awaits one task before taking
    /// the next, so at most one task per worker is awaited at once.
    /// </summary>
    public class ParallelTaskWorker
    {
        private readonly Worker[] _workers;
        private readonly ConcurrentQueue<Func<Task>> _queue = new ConcurrentQueue<Func<Task>>();

        /// <summary>
        /// True when at least as many factories wait in the queue as there are workers, for example
        /// 4 queued with 4 workers.
        /// </summary>
        public bool Busy => _queue.Count >= _workers.Length;

        public ParallelTaskWorker(int count)
        {
            if (count <= 0)
                throw new ArgumentException("count");
            if (count > Environment.ProcessorCount)
                count = Environment.ProcessorCount;

            _workers = new Worker[count];
            for (int i = 0; i < count; i++)
                _workers[i] = new Worker(_queue);
        }

        public void Enqueue(Func<Task> getTask)
        {
            _queue.Enqueue(getTask);
            for (int i = 0; i < _workers.Length; i++)
            {
                if (_workers[i].TryStart())
                    break;
            }
        }

        private class Worker
        {
            private readonly ConcurrentQueue<Func<Task>> _queue;
            private int _processing;

            public Worker(ConcurrentQueue<Func<Task>> queue)
            {
                _queue = queue;
            }

            public bool TryStart()
            {
                if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                {
                    DoWork();
                    return true;
                }
                return false;
            }

            private void DoWork()
            {
                Task.Factory.StartNew(async () =>
                {
                    while (!_queue.IsEmpty)
                    {
                        if (Interlocked.CompareExchange(ref _processing, 1, 0) == 1)
                            return;

                        try
                        {
                            while (_queue.TryDequeue(out var getTask))
                                await getTask().ConfigureAwait(false);
                        }
                        finally
                        {
                            Interlocked.Exchange(ref _processing, 0);
                        }
                    }
                }, TaskCreationOptions.RunContinuationsAsynchronously);
            }
        }
    }
    /// <summary>
    /// Same pool shape, but queues plain items and passes each to processItemDelegate, which all
    /// workers share.
    /// </summary>
    public class ParallelTaskWorker<T>
    {
        private readonly Worker[] _workers;
        private readonly ConcurrentQueue<T> _queue = new ConcurrentQueue<T>();

        public bool Busy => _queue.Count >= _workers.Length;

        public ParallelTaskWorker(int count, Func<T, Task> processItemDelegate)
        {
            if (count <= 0)
                throw new ArgumentException("count");
            if (count > Environment.ProcessorCount)
                count = Environment.ProcessorCount;

            _workers = new Worker[count];
            for (int i = 0; i < count; i++)
                _workers[i] = new Worker(_queue, processItemDelegate);
        }

        public void Enqueue(T item)
        {
            _queue.Enqueue(item);
            for (int i = 0; i < _workers.Length; i++)
            {
                if (_workers[i].TryStart())
                    break;
            }
        }

        private class Worker
        {
            private readonly Func<T, Task> _process;
            private readonly ConcurrentQueue<T> _queue;
            private int _processing;

            public Worker(ConcurrentQueue<T> queue, Func<T, Task> process)
            {
                _queue = queue;
                _process = process;
            }

            public bool TryStart()
            {
                if (Interlocked.CompareExchange(ref _processing, 0, 0) == 0)
                {
                    DoWork();
                    return true;
                }
                return false;
            }

            private void DoWork()
            {
                Task.Factory.StartNew(async () =>
                {
                    while (!_queue.IsEmpty)
                    {
                        if (Interlocked.CompareExchange(ref _processing, 1, 0) == 1)
                            return;

                        try
                        {
                            while (_queue.TryDequeue(out var item))
                                await _process(item).ConfigureAwait(false);
                        }
                        finally
                        {
                            Interlocked.Exchange(ref _processing, 0);
                        }
                    }
                }, TaskCreationOptions.RunContinuationsAsynchronously);
            }
        }
    }
    /// <summary>
    /// Calls the action once every delay period on a pool task until stopped; it repeats rather
    /// than firing once.
    /// </summary>
    internal class TaskBasedTimer
    {
        private CancellationTokenSource? _cancel;
        private Action _action;
        private TimeSpan _delay;

        public TaskBasedTimer(Action action, TimeSpan delay)
        {
            _action = action;
            _delay = delay;
        }

        public void Start()
        {
            // Stopping first means a restart cancels the previous loop instead of leaving two
            // loops firing.
            Stop();
            _cancel = new CancellationTokenSource();
            Repeat();
        }

        public void Stop()
        {
            _cancel?.Cancel();
            _cancel = null;
        }

        private void Repeat()
        {
            // The loop captures this source instance, so after Start replaces _cancel, canceling
            // the old source ends only the old loop.
            var cancel = _cancel!;
            Task.Factory.StartNew(async () =>
            {
                while (!cancel.IsCancellationRequested)
                {
                    // ContinueWith turns a canceled delay into a true result instead of an
                    // exception, so Stop ends the loop without throwing; the action below runs
                    // without a try block, so an exception from it ends the loop.
                    var canceled = await Task.Delay(_delay, cancel.Token)
                        .ContinueWith(task => task.IsCanceled)
                        .ConfigureAwait(false);
                    if (canceled)
                        return;

                    _action();
                }
            }, TaskCreationOptions.RunContinuationsAsynchronously);
        }
    }
}
namespace Cyriren.Utils
{
    /// <summary>
    /// Fluent builder for where a type sits in an ordering: Before adds types ranked lower than the
    /// prioritized type, After adds types ranked higher, and BeforeAll and AfterAll set flags. Each
    /// method returns this so calls chain.
    /// </summary>
    public class Priority : Cyriren.Utils.IPriority
    {
        /// <summary>
        /// HashSets ignore duplicates, so naming the same type in several Before calls keeps one
        /// entry.
        /// </summary>
        private readonly HashSet<Type> _lowerPriorityTypes;
        private readonly HashSet<Type> _higherPriorityTypes;
        private bool _isRunsBeforeAll;
        private bool _isRunsAfterAll;
        private readonly Type _prioritizedType;

        public Priority(Type prioritizedType)
        {
            _lowerPriorityTypes = new HashSet<Type>();
            _higherPriorityTypes = new HashSet<Type>();
            _prioritizedType = prioritizedType;
        }

        private ICollection<Type> LowerPriorityTypes => _lowerPriorityTypes;

        private ICollection<Type> HigherPriorityTypes => _higherPriorityTypes;

        public Priority Before(params Type[] types)
        {
            foreach (var type in types)
                LowerPriorityTypes.Add(type);
            return this;
        }

        public Priority Before<T>()
        {
            LowerPriorityTypes.Add(typeof(T));
            return this;
        }

        public Priority After(params Type[] types)
        {
            foreach (var type in types)
                HigherPriorityTypes.Add(type);
            return this;
        }

        public Priority After<T>()
        {
            HigherPriorityTypes.Add(typeof(T));
            return this;
        }

        public Priority BeforeAll()
        {
            _isRunsBeforeAll = true;
            return this;
        }

        public Priority AfterAll()
        {
            _isRunsAfterAll = true;
            return this;
        }

        /// <summary>
        /// Explicit interface implementations hand the sets to IPriority consumers as IEnumerable,
        /// while the mutating methods stay on the concrete class.
        /// </summary>
        IEnumerable<System.Type> Cyriren.Utils.IPriority.LowerPriorityTypes { get { return _lowerPriorityTypes; } }
        IEnumerable<System.Type> Cyriren.Utils.IPriority.HigherPriorityTypes { get { return _higherPriorityTypes; } }
        bool Cyriren.Utils.IPriority.IsRunsBeforeAll { get { return _isRunsBeforeAll; } }
        bool Cyriren.Utils.IPriority.IsRunsAfterAll { get { return _isRunsAfterAll; } }
        System.Type Cyriren.Utils.IPriority.PrioritizedType { get { return _prioritizedType; } }
    }
}
