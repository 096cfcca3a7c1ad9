/*
 * Orders a sequence so that each element comes after the elements it must follow, using priorities
 * taken from IPrioritizedObject or from type attributes. Sort turns each element into a node keyed
 * by its prioritized type, links the declared before and after types into two-way edges, and
 * rejects cycles. It then spreads the before-all and after-all flags along those edges and splits
 * nodes into before-all, ordinary and after-all groups. Each group is ordered topologically, with
 * ties broken by type name, and the groups are concatenated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Cyriren.Utils
{
    /// <summary>
    /// Этот алгоритм позволяет отсортировать элементы последовательности согласно их приоритету. 
    /// Тип элемента последовательности должен быть помечен атрибутами приоритета (RunsBeforeAllAttribute, RunsAfterAllAttribute, RunsBeforeTypesAttribute, RunsAfterTypesAttribute)
    /// или реализовывать интерфейс IPrioritizedObject.
    /// </summary>
    public class PrioritySolver : IPrioritySolver
    {
        #region IPrioritySolver Members

        /// <summary>
        /// Сортирует элементы согласно их приоритетам
        /// </summary>
        /// <param name="sequence">Последовательность элементов</param>
        public IEnumerable<T> Sort<T>(IEnumerable<T> sequence)
        {

            // Fewer than two elements are returned as given, without reading any priority.
            if (sequence.Count() < 2)
            {
                return sequence;
            }

            Dictionary<Type, Node> initialNodes = new Dictionary<Type, Node>();

            foreach (T instance in sequence)
            {
                Node node = new Node(instance);

                // Each element needs a distinct prioritized type; a second element with the same
                // type makes Add throw.
                initialNodes.Add(node.Type, node);
            }

            Dictionary<Type, List<Action<Node>>> delayedKeysToActions = new Dictionary<Type, List<Action<Node>>>();

            foreach (Node node in initialNodes.Values)
            {
                // LowerPriorityTypes are the types this node must precede. Each edge is recorded
                // on both ends: in LowerPriorityTypes here and in HigherPriorityTypes on the other
                // node.
                foreach (Type type in node.InstancePriority.LowerPriorityTypes)
                {
                    // A named type that is no element's exact type is resolved later against every
                    // node. An exact match links only that one node, and a node naming its own
                    // type gets no edge.
                    if (!initialNodes.ContainsKey(type))
                    {
                        Node n = node;

                        delayedKeysToActions.GetOrAdd(type, x => new List<Action<Node>>())
                                            .Add(x =>
                                            {
                                                // A node that matches the key it declared itself
                                                // gets no self-edge.
                                                if (n == x)
                                                {
                                                    return;
                                                }
                                                n.LowerPriorityTypes.Add(x.Type);
                                                x.HigherPriorityTypes.Add(n.Type);
                                            });
                    } else if (node.Type != type)
                    {
                        node.LowerPriorityTypes.Add(type);
                        initialNodes[type].HigherPriorityTypes.Add(node.Type);
                    }
                }

                // Mirror of the loop above: these are the types this node must follow.
                foreach (Type type in node.InstancePriority.HigherPriorityTypes)
                {
                    if (!initialNodes.ContainsKey(type))
                    {
                        Node n = node;

                        delayedKeysToActions.GetOrAdd(type, x => new List<Action<Node>>())
                                            .Add(x =>
                                            {
                                                if (n == x)
                                                {
                                                    return;
                                                }
                                                n.HigherPriorityTypes.Add(x.Type);
                                                x.LowerPriorityTypes.Add(n.Type);
                                            });

                    } else if (node.Type != type)
                    {
                        node.HigherPriorityTypes.Add(type);
                        initialNodes[type].LowerPriorityTypes.Add(node.Type);
                    }
                }
            }

            // Установка значений в объекты, которые были созданы при указании приоритетов по ключам, но не существуют в инстансах
            if (delayedKeysToActions.Count > 0)
            {
                foreach (Node node in initialNodes.Values)
                {
                    foreach (var defferedAction in delayedKeysToActions)
                    {
                        // Example: A must precede key K, and no element has exactly type K; every
                        // node X for which X.Type.Is(K) holds now gets the edge A before X.
                        if (node.Type.Is(defferedAction.Key))
                        {
                            foreach (var act in defferedAction.Value)
                            {
                                act(node);
                            }
                        }
                    }
                }
            }

            // Runs before flag propagation, whose recursion along edges relies on the graph being
            // acyclic.
            CheckCycles(initialNodes);

            // Установка значений RunBeforeAll и RunAfterAll
            foreach (Node node in initialNodes.Values)
            {
                // Example: A precedes B and B is before-all, so A becomes before-all too; likewise
                // anything that must follow an after-all node becomes after-all.
                SetBeforeAllForHigherPriorityTypes(node, initialNodes);
                SetAfterAllForLowerPriorityTypes(node, initialNodes);
            }

            foreach (Node node in initialNodes.Values)
            {
                // A node forced both ways, such as an after-all node that must precede a
                // before-all one, has no valid place.
                if (node.IsRunsBeforeAll && node.IsRunsAfterAll)
                {
                    throw new Exception("Type '{0}' have priority conflict".FormatWith(node.Type));
                }
            }

            // After propagation, every edge either stays inside one group or runs from an earlier
            // group to a later one. Concatenating the separately sorted groups therefore keeps
            // every constraint.
            List<Node> strongNodes = initialNodes.Values.Where(x => x.IsRunsBeforeAll).ToList();

            List<Node> normalNodes = initialNodes.Values.Where(x => !x.IsRunsAfterAll && !x.IsRunsBeforeAll).ToList();

            List<Node> weakNodes = initialNodes.Values.Where(x => x.IsRunsAfterAll).ToList();

            List<Node> preSortedNodesFromStrong = SolvePriority(strongNodes);

            preSortedNodesFromStrong.AddRange(SolvePriority(normalNodes));

            preSortedNodesFromStrong.AddRange(SolvePriority(weakNodes));

            // The result is lazy, but the nodes are already ordered, so enumerating it only casts
            // the instances back.
            return preSortedNodesFromStrong.Select(x => (T)x.Instance);
        }

        /// <summary>
        /// Проверка на циклические зависимости
        /// Алгоритм работает как DFS, ищет циклы в подграфах
        /// </summary>
        /// <param name="nodes"></param>
        private void CheckCycles(Dictionary<Type, Node> nodes)
        {
            if (nodes.Count == 0)
            {
                return;
            }

            // Roots are nodes that must follow nothing; an acyclic, nonempty graph always has at
            // least one.
            IEnumerable<Node> rootNodes = nodes.Values.Where(x => x.HigherPriorityTypes.Count == 0);
            if (!rootNodes.Any())
            {
                throw new Exception("Sequence have cyclic priority dependencies. Root level types aren't founded.");
            }

            // Visit state per type: 1 while the node is on the current DFS path, 2 once all its
            // successors are checked, and absent while unvisited.
            Dictionary<Type, int> state = new Dictionary<Type, int>();
           
            foreach (Node rootNode in rootNodes)
            {
                CheckCycles(rootNode, state, nodes);
            }

            // A node never reached from a root has a predecessor chain that never ends in a root,
            // which in a finite graph means a cycle.
            if (state.Count != nodes.Count)
            {
                List<Type> undefinedNodes = new List<Type>(nodes.Keys.Where(x => !state.ContainsKey(x)));
                string message = String.Empty;
                undefinedNodes.ForEach(x => message += x.Name + "; ");
                throw new Exception("Sequence have cyclic priority dependencies for types {0}".FormatWith(message));
            }
        }
        
        private void CheckCycles(Node node, Dictionary<Type, int> state, Dictionary<Type, Node> nodes)
        {
            int stateValue = state.GetOrDefault(node.Type);

            // Finished nodes were already checked, so shared successors are not walked again.
            if (stateValue == 2)
            {
                return;
            }

            // Meeting a node that is still on the current path closes a cycle.
            if (stateValue == 1)
            {
                throw new Exception("Sequence have cyclic priority dependencies for type '{0}'".FormatWith(node.Type));
            }

            state[node.Type] = 1;

            foreach (Type type in node.LowerPriorityTypes)
            {
                // Every edge target is a key of nodes, since edges are only made between elements.
                CheckCycles(nodes[type], state, nodes);
            }

            state[node.Type] = 2;
        }

        private List<Node> SolvePriority(List<Node> nodes)
        {
            if (nodes.Count == 0)
            {
                return nodes;
            }

            // Only nodes of this group count; edges to other groups are ignored here.
            Dictionary<Type, Node> nodesMap = nodes.ToDictionary(x => x.Type);

            // Sorting roots, and later successors, by name and then namespace makes the output
            // independent of hash-set order.
            IOrderedEnumerable<Node> rootNodes = nodes.Where(x => !x.HigherPriorityTypes.Any(nodesMap.ContainsKey))
                                                      .OrderBy(x => "{0}_{1}".FormatWith(x.Type.Name, x.Type.Namespace));
            List<Node> resultNodes = new List<Node>();
            
            foreach (Node rootNode in rootNodes)
            {
                SolvePriority(rootNode, resultNodes, nodesMap);
            }

            return resultNodes;
        }

        //Ищет цепочку подряд идущих элементов, у которых все вышестоящие зависимости алгоритму удалось определить
        private void SolvePriority(Node node, List<Node> stack, Dictionary<Type, Node> nodes)
        {
            // The node was already placed through another predecessor.
            if (stack.Contains(node))
            {
                return;
            }

            // If any in-group predecessor is not yet placed, stop; that predecessor revisits this
            // node once it is placed. Example: roots A and B both precede C. A is placed, visits C
            // and stops because B is missing; then B is placed and C follows, giving A, B, C.
            foreach (Type type in node.HigherPriorityTypes)
            {
                if (nodes.ContainsKey(type))
                {
                    if (!stack.Contains(nodes[type]))
                    {
                        return;
                    }
                }
            }

            // A node is placed only after all its in-group predecessors, so the list stays in
            // topological order.
            stack.Add(node);

            foreach (Type type in node.LowerPriorityTypes.OrderBy(x => "{0}_{1}".FormatWith(x.Name, x.Namespace)))
            {
                if (nodes.ContainsKey(type))
                {
                    SolvePriority(nodes[type], stack, nodes);
                }
            }
        }

        private void SetBeforeAllForHigherPriorityTypes(Node node, Dictionary<Type, Node> nodes)
        {
            // Only before-all nodes push the flag up, recursively, to everything that must precede
            // them.
            if (!node.IsRunsBeforeAll)
            {
                return;
            }

            foreach (Type type in node.HigherPriorityTypes)
            {
                Node temp = nodes[type];
                temp.IsRunsBeforeAll = true;
                SetBeforeAllForHigherPriorityTypes(temp, nodes);
            }
        }

        private void SetAfterAllForLowerPriorityTypes(Node node, Dictionary<Type, Node> nodes)
        {
            // Only after-all nodes push the flag down, recursively, to everything that must follow
            // them.
            if (!node.IsRunsAfterAll)
            {
                return;
            }

            foreach (Type type in node.LowerPriorityTypes)
            {
                Node temp = nodes[type];
                temp.IsRunsAfterAll = true;
                SetAfterAllForLowerPriorityTypes(temp, nodes);
            }
        }
        /// <summary>
        /// Возвращает информацию о приоритете типа, извлекая её из аттрибутов типа
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Priority GetTypePriority(Type type)
        {
            // Inherited attributes are included, since inherit is true.
            object[] attributes = type.GetTypeInfo().GetCustomAttributes(true);

            Priority priority = new Priority(type);

            foreach (object attribute in attributes)
            {
                // Attributes other than the four priority attributes are ignored.
                if (attribute is RunsBeforeAllAttribute)
                {
                    priority.BeforeAll();
                }
                else if (attribute is RunsAfterAllAttribute)
                {
                    priority.AfterAll();
                }
                else if (attribute is RunsBeforeTypesAttribute)
                {
                    priority.Before((attribute as RunsBeforeTypesAttribute).Types);
                }
                else if (attribute is RunsAfterTypesAttribute)
                {
                    priority.After((attribute as RunsAfterTypesAttribute).Types);
                }
            }

            return priority;
        }

        /// <summary>
        /// Working copy of one element's priority. The flags start from the declared priority and
        /// may be raised by propagation, and the two type sets hold resolved edges to other
        /// elements rather than the declared types.
        /// </summary>
        private class Node
        {
            public readonly IPriority InstancePriority;

            public readonly Type Type;
            public readonly object Instance;
            public bool IsRunsBeforeAll;
            public bool IsRunsAfterAll;
            public readonly HashSet<Type> HigherPriorityTypes;
            public readonly HashSet<Type> LowerPriorityTypes;

            public Node(object instance)
            {
                HigherPriorityTypes = new HashSet<Type>();
                LowerPriorityTypes = new HashSet<Type>();
                Instance = instance;
                InstancePriority = GetPriority(instance);
                Type = InstancePriority.PrioritizedType;
                IsRunsBeforeAll = InstancePriority.IsRunsBeforeAll;
                IsRunsAfterAll = InstancePriority.IsRunsAfterAll;
            }

            private IPriority GetPriority(object instance)
            {
                // An element implementing IPrioritizedObject supplies its own priority, and its
                // attributes are then not read.
                IPrioritizedObject prioritizedObject = instance as IPrioritizedObject;

                if (prioritizedObject != null)
                {
                    return prioritizedObject.Priority;
                }
                return PrioritySolver.GetTypePriority(instance.GetType()) ?? new Priority(instance.GetType());
            }
        }
        #endregion
    }

}
