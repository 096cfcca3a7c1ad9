using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Two stacks of registered undo/redo pairs. Registering a new pair drops everything that could
/// be redone; Changed is raised after every change of either stack.
/// </summary>
internal class UndoRedoManager : IUndoRedoManager
{
    private readonly Stack<(Func<Task> Undo, Func<Task> Redo)> _undoStack = new();
    private readonly Stack<(Func<Task> Undo, Func<Task> Redo)> _redoStack = new();

    public bool CanUndo => _undoStack.Count > 0;

    public bool CanRedo => _redoStack.Count > 0;

    public event Action Changed;

    /// <summary>
    /// The action itself has already been done by the caller; only its pair is kept.
    /// </summary>
    public void RegisterAction(Func<Task> undo, Func<Task> redo)
    {
        _undoStack.Push((undo, redo));
        _redoStack.Clear();
        Changed?.Invoke();
    }

    /// <summary>
    /// With nothing to undo this does nothing.
    /// </summary>
    public async Task Undo()
    {
        if (!CanUndo)
            return;

        var action = _undoStack.Pop();
        await action.Undo();
        _redoStack.Push(action);
        Changed?.Invoke();
    }

    public async Task Redo()
    {
        if (!CanRedo)
            return;

        var action = _redoStack.Pop();
        await action.Redo();
        _undoStack.Push(action);
        Changed?.Invoke();
    }
}
