/*
 * Decides whether a controller type should be skipped for a given view type and frame type.
 */
using System;

namespace Cyriren.Presentation
{
	internal interface IControllersFilter
	{
		bool Skip(Type controllerType, Type viewType, Type frameType);
	}
}
