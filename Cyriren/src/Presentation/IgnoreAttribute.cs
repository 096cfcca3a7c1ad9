/*
 * Marker attribute allowed on classes only. It carries no data of its own.
 */
using System;

namespace Cyriren.Presentation;

[AttributeUsage(AttributeTargets.Class)]
public class IgnoreAttribute: Attribute
{
}
