/*
 * A static generic shortcut that forwards single-instance and all-instance lookups for T to
 * GlobalServiceProvider.
 */
using System.Collections.Generic;
using Cyriren;

namespace System;

public static class Service<T>
{
    public static T GetInstance()
    {
        return GlobalServiceProvider.GetInstance<T>();
    }

    public static IEnumerable<T> GetAllInstances()
    {
        return GlobalServiceProvider.GetAllInstances<T>();
    }
}
