/*
 * Disposable tracker exposing a current value and a Changed event.
 */
using System;

namespace Cyriren.Presentation;

interface ITracking : IDisposable
{
	object GetValue();
	event Action Changed;
}
