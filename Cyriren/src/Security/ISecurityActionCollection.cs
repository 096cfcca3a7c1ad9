/*
 * Read-only action list indexable by name, also returning every action within a category.
 */
using System.Collections.Generic;

namespace Cyriren.Security;

public interface ISecurityActionCollection: IReadOnlyList<ISecurityAction>
{
    new ISecurityAction this[string name] { get; }

    IReadOnlyList<ISecurityAction> GetAllCategoryActions(string category);
}
