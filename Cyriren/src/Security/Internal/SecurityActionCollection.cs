/*
 * Keeps the domain's actions both in a list and in a map by lowercased key. This lets actions be
 * found by name regardless of case, listed by category, and added at run time with duplicate names
 * rejected.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cyriren.Security.Internal
{
	internal class SecurityActionCollection : ISecurityActionCollection
	{
		Dictionary<string, SecurityAction> _map;

		public List<SecurityAction> Items { get; }

		public SecurityActionCollection(List<SecurityAction> SecurityActions)
		{
			// ToDictionary throws when two actions share a key or an action has a null name. Items
			// is the caller's own list, and Add keeps it and the map in step.
			_map = SecurityActions.ToDictionary(x => x.Key);
			Items = SecurityActions;
		}

		public SecurityAction this[string name] => _map.GetOrDefault(name?.ToLower());
		public SecurityAction this[int index] => Items[index];

		/// <summary>
		/// Returns false for a null action, an action with no name, or a name that is already
		/// known. Otherwise it stores the action in the lookup map and in Items.
		/// </summary>
		public bool Add(SecurityAction action)
		{
			if (action == null || action.Key == null || this[action.Name] != null)
			{
				return false;
			}
			_map[action.Key] = action;
			Items.Add(action);
			return true;
		}

		ISecurityAction ISecurityActionCollection.this[string name] =>
			this[name];

		ISecurityAction IReadOnlyList<ISecurityAction>.this[int index] =>
			Items[index];

		/// <summary>
		/// Categories are also compared without case, and a null category matches actions whose
		/// Category is null. Each call builds a new list.
		/// </summary>
		public List<SecurityAction> GetAllCategoryActions(string category)
			=> new List<SecurityAction>(Items.Where(x =>
				x.Category?.ToLower() == category?.ToLower()));

		/// <summary>
		/// The interface version wraps that copy in a ReadOnlyCollection.
		/// </summary>
		IReadOnlyList<ISecurityAction> ISecurityActionCollection
			.GetAllCategoryActions(string category)
			=> new ReadOnlyCollection<SecurityAction>(
				new List<SecurityAction>(Items.Where(x =>
					x.Category?.ToLower() == category?.ToLower())));

		public int Count => Items.Count;
		public IEnumerator<ISecurityAction> GetEnumerator() => Items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
	}
}
