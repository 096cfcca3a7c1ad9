/*
 * Turns a flat list of models into a tree that is expanded lazily. The delegate from
 * BuildLoadDelegate answers only the root request. It loads every model, resolves each model's
 * parent, and stores the grouping in Roots, Map and IdMap. The closures share those tables, and
 * each root load replaces them. Child requests are then served from the tables by the delegate
 * from BuildLoadChildrenDelegate, which every returned node carries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ParentChildTreeOptions<MODEL>
	{
		internal ParentChildTreeOptions()
		{
		}

		public Func<TreeViewRequest, IEnumerable<MODEL>> GetModelsDelegate { get; set; }
		/// <summary>
		/// Preferred over GetModelsDelegate; with neither set, the tree is empty.
		/// </summary>
		public Func<TreeViewRequest, Task<IEnumerable<MODEL>>> LoadModelsDelegate { get; set; }
		public Func<MODEL, string> GetModelIdDelegate { get; set; }
		public Func<MODEL, string> GetParnetIdDelegate { get; set; }
		/// <summary>
		/// Preferred over GetParnetIdDelegate; with neither set, every model becomes a root.
		/// </summary>
		public Func<MODEL, MODEL> GetModelParentDelegate { get; set; }
		public Func<MODEL, IconType> GetIconDelegate { get; set; }

		/// <summary>
		/// Maps a parent to its children in load order. Only parents with at least one child become
		/// keys, which is what HasChildren checks.
		/// </summary>
		Dictionary<MODEL, List<MODEL>> Map { get; set; }
		List<MODEL> Roots { get; set; }
		Dictionary<string, MODEL> IdMap { get; set; }

		internal Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> BuildLoadDelegate()
		{
			Func<TreeViewRequest, Task<IEnumerable<MODEL>>> load = LoadModelsDelegate;
			if (load == null) {
				if (GetModelsDelegate != null) {
					load = x => Task.FromResult(GetModelsDelegate(x));
				}
				else {
					load = x => Task.FromResult(Enumerable.Empty<MODEL>());
				}
			}

			var getModelParent = GetModelParentDelegate;
			var getModelId = GetModelIdDelegate;

			if (getModelParent == null) {
				var getParentId = GetParnetIdDelegate;
				if (getParentId == null) {
					getModelParent = x => default;
				}
				else {
					getModelParent = x => {
						if (IdMap == null) {
							return default;
						}

						var parnetId = getParentId(x);

						if (parnetId == null) {
							return default;
						}

						return IdMap.GetOrDefault(parnetId);
					};
				}
			}

			var loadChildren = BuildLoadChildrenDelegate();

			return async (r) => {
				if (r.Model == null || r.Model.Equals(default(MODEL))) {
					var request = new TreeViewRequest
					{
						SearchPattern = r.SearchPattern,
						CancellationToken = r.CancellationToken
					};

					var models = (await load(request)).ToList();

					if (getModelId != null) {
						// ToDictionary throws on a duplicate or null id, so ids must be unique and
						// non-null.
						IdMap = models.ToDictionary(getModelId);
					}

					Map = new Dictionary<MODEL, List<MODEL>>();
					Roots = new List<MODEL>();

					foreach (var model in models) {
						var parent = getModelParent(model);
						// Roots are stored under the default key, or in Roots when that key is null,
						// so the root request's default model finds them.
						if (parent == null) {
							Roots.Add(model);
						}
						else {
							Map.GetOrAdd(parent, x => new List<MODEL>()).Add(model);
						}
					}

					return await loadChildren(r);
				}
				else {
					// Nodes built below carry the children delegate, so this delegate serves only
					// the root request with a null or default model.
					throw new InvalidOperationException();
				}
			};
		}

		Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> BuildLoadChildrenDelegate()
		{
			var getIcon = GetIconDelegate ?? (x => IconType.None);

			// Declared before it is assigned so the lambda can hand itself to every node it
			// creates.
			Func<TreeViewNodesDataRequest<MODEL>, Task<IEnumerable<Node<MODEL>>>> load = null;

			load = request => {
				var list = new List<Node<MODEL>>();
				// Example: A has no parent, and B and C have parent A. That gives Roots [A] and
				// Map {A: [B, C]}. The root request yields A with HasChildren true, and A's
				// request yields B and C with HasChildren false.
				var children = request.Model == null ? Roots : Map.GetOrDefault(request.Model);
				foreach (var model in children ?? Enumerable.Empty<MODEL>()) {
					list.Add(new Node<MODEL>
					{
						Model = model,
						Icon = getIcon(model),
						HasChildren = Map.ContainsKey(model),
						LoadChildrenDelegate = load
					});
				}

				return Task.FromResult((IEnumerable<Node<MODEL>>)list);
			};

			return load;
		}
	}
}
