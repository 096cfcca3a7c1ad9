/*
 * Records async undo and redo pairs; CanUndo, CanRedo and the Changed event expose state.
 */
using System;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

interface IUndoRedoManager
{
	void RegisterAction(Func<Task> undo, Func<Task> redo);
	Task Undo();
	Task Redo();
	bool CanUndo { get; }
	bool CanRedo { get; }
	event Action Changed;
}
