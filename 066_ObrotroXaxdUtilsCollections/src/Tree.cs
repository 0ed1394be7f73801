using System;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Utils
{
    /// <summary>
    /// A tree of named nodes addressed by '/'-separated paths such as "a/b/c". The root has no name
    /// and no data and is no node of its own.
    /// </summary>
    public class Tree<T>
    {
        private readonly TreeNode<T> _root = new TreeNode<T>(null);

        /// <summary>
        /// Drops empty segments, so "/a//b/" becomes "a/b".
        /// </summary>
        public static string FixupPath(string path) => string.Join("/", Split(path));

        /// <summary>
        /// The node at the path, or null when any segment is missing.
        /// </summary>
        public TreeNode<T> Get(string path)
        {
            var node = _root;
            foreach (var name in Split(path))
            {
                if (!node.ChildNodes.TryGetValue(name, out node))
                {
                    return null;
                }
            }
            return node == _root ? null : node;
        }

        /// <summary>
        /// Sets the data at the path; missing nodes on the way are created with default data.
        /// </summary>
        public TreeNode<T> Add(string path, T data)
        {
            var node = _root;
            foreach (var name in Split(path))
            {
                if (!node.ChildNodes.TryGetValue(name, out var child))
                {
                    node.ChildNodes[name] = child = new TreeNode<T>(name);
                }
                node = child;
            }
            node.Data = data;
            return node;
        }

        /// <summary>
        /// Removes the node at the path with everything below it and returns it, or null when the path
        /// is missing. A node that has children is removed only when recursive is set; otherwise
        /// InvalidOperationException is thrown and the tree is left as it was.
        /// </summary>
        public TreeNode<T> Remove(string path, bool recursive)
        {
            var names = Split(path);
            var parent = names.Length > 1 ? Get(string.Join("/", names, 0, names.Length - 1)) : _root;
            if (parent == null || names.Length == 0 || !parent.ChildNodes.TryGetValue(names[^1], out var node))
            {
                return null;
            }
            if (!recursive && node.ChildNodes.Count > 0)
            {
                throw new InvalidOperationException($"The tree node '{FixupPath(path)}' has children.");
            }
            parent.ChildNodes.Remove(node.Name);
            return node;
        }

        private static string[] Split(string path) => (path ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries);
    }

    public class TreeNode<T>
    {
        internal TreeNode(string name)
        {
            Name = name;
        }

        /// <summary>The last segment of the node's path.</summary>
        public string Name { get; }

        public T Data { get; set; }

        public IEnumerable<TreeNode<T>> Children => ChildNodes.Values;

        internal Dictionary<string, TreeNode<T>> ChildNodes { get; } = new Dictionary<string, TreeNode<T>>(StringComparer.Ordinal);
    }
}
