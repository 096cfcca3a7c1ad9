using System;
using System.Collections.Generic;

namespace Cyriren.Security.Internal;

/// <summary>
/// Named checker function used inside access expressions to build rules.
/// </summary>
internal interface IAccessChecker
{
    /// <summary>
    ///  Gets function checker name.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets type of the subject.
    /// </summary>
    Type SubjectType { get; }

    /// <summary>
    /// Gets types of additional parameters (including type of the subject as first).
    /// </summary>
    IEnumerable<Type> ParamTypes { get; }

    /// <summary>
    ///  Builds rule, checking access rights. If access rights are not specific defines permission and role or group.
    /// </summary>
    /// <param name="parameters">Checker function parameters.</param>
    /// <returns>New instance of <see cref="IAccessRule"/> implementation.</returns>
    IAccessRule BuildRule(params object[] parameters);
}
