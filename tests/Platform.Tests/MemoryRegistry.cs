/*
 * Keeps an in-memory HKEY_LOCAL_MACHINE tree behind IRegistry so code that reads and watches the
 * registry can run in tests; every hive other than LocalMachine, and most delete and enumerate
 * calls, throw NotSupportedException. Nodes hold case-insensitive children and values. Each change
 * bumps a Version counter on the changed node and on every ancestor, then pulses a single shared
 * lock. WaitForKeyValuesChange records its node's version and blocks on that lock until the
 * version moves or the key is closed. The Waiters count lets a test call AwaitWatchers before Set,
 * so the change is not made before the watcher has taken its snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Obrotro.Fma.Sdk.Registry;

namespace Platform.Tests
{
    /// <summary>
    /// Test stand-in for the Windows registry: an in-memory HKEY_LOCAL_MACHINE tree. A change
    /// wakes the keys waiting in WaitForKeyValuesChange on the changed key or a key above it.
    /// </summary>
    internal sealed class MemoryRegistry : IRegistry
    {
        /// <summary>
        /// One lock guards the tree, every Version, Waiters and each key's closed flag;
        /// Monitor.Wait and PulseAll also use it as the wake-up channel.
        /// </summary>
        internal readonly object Gate = new object();
        /// <summary>
        /// Number of keys currently blocked in WaitForKeyValuesChange; it is changed and read only
        /// under Gate.
        /// </summary>
        internal int Waiters;
        private readonly Node root = new Node("HKEY_LOCAL_MACHINE");

        /// <summary>
        /// LocalMachine wraps the root node itself, so paths given to Set and to OpenSubkey on it
        /// are relative to HKEY_LOCAL_MACHINE.
        /// </summary>
        public MemoryRegistry() => this.LocalMachine = new MemoryKey(this, this.root);

        public IRegistryKey LocalMachine { get; }
        public IRegistryKey ClassesRoot => throw new NotSupportedException();
        public IRegistryKey CurrentConfig => throw new NotSupportedException();
        public IRegistryKey CurrentUser => throw new NotSupportedException();
        public IRegistryKey PerformanceData => throw new NotSupportedException();
        public IRegistryKey Users => throw new NotSupportedException();
        public object GetValue(string keyName, string valueName, object defaultValue) => throw new NotSupportedException();
        public void SetValue(string keyName, string valueName, object value) => throw new NotSupportedException();
        public void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind) => throw new NotSupportedException();

        /// <summary>Sets a value under HKLM\path, creating the keys on the way.</summary>
        public void Set(string path, string name, object value)
        {
            lock (this.Gate)
            {
                // Monitor locks are reentrant, so the nested lock in Changed does not deadlock
                // here.
                var node = this.Create(this.root, path);
                node.Values[name] = value;
                this.Changed(node);
            }
        }

        /// <summary>Waits until count keys are blocked in WaitForKeyValuesChange.</summary>
        public void AwaitWatchers(int count) => Eventually.True(() => { lock (this.Gate) { return this.Waiters >= count; } });

        internal void Changed(Node node)
        {
            lock (this.Gate)
            {
                // Setting a value at SOFTWARE\A bumps A, SOFTWARE and the root, so a key watching
                // any of them wakes; the watchSubtree and filter arguments are never consulted.
                for (; node != null; node = node.Parent)
                {
                    node.Version++;
                }

                // Every waiter wakes and rechecks its own node's version; those whose node did not
                // change go back to waiting.
                Monitor.PulseAll(this.Gate);
            }
        }

        internal Node Find(Node from, string path)
        {
            // RemoveEmptyEntries makes leading, trailing and doubled backslashes harmless; an
            // empty path returns the starting node.
            foreach (var part in path.Split('\\', StringSplitOptions.RemoveEmptyEntries))
            {
                // On a miss TryGetValue sets from to null, which is the result returned.
                if (!from.Children.TryGetValue(part, out from))
                {
                    return null;
                }
            }

            return from;
        }

        internal Node Create(Node from, string path)
        {
            foreach (var part in path.Split('\\', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!from.Children.TryGetValue(part, out var child))
                {
                    // Names accumulate the full path, e.g. HKEY_LOCAL_MACHINE\SOFTWARE\A, which
                    // MemoryKey.Name reports.
                    from.Children[part] = child = new Node(from.Name + "\\" + part, from);
                }

                from = child;
            }

            return from;
        }

        internal sealed class Node
        {
            public Node(string name, Node parent = null)
            {
                this.Name = name;
                this.Parent = parent;
            }

            public string Name { get; }
            public Node Parent { get; }
            public int Version { get; set; }
            /// <summary>
            /// OrdinalIgnoreCase gives the registry's case-insensitive lookup of key and value
            /// names.
            /// </summary>
            public Dictionary<string, Node> Children { get; } = new Dictionary<string, Node>(StringComparer.OrdinalIgnoreCase);
            public Dictionary<string, object> Values { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        private sealed class MemoryKey : IRegistryKey
        {
            private readonly MemoryRegistry registry;
            private readonly Node node;
            /// <summary>
            /// Each key object has its own flag, so closing one key for a node does not stop waits
            /// on another key opened for the same node.
            /// </summary>
            private bool closed;

            public MemoryKey(MemoryRegistry registry, Node node)
            {
                this.registry = registry;
                this.node = node;
            }

            public string Name => this.node.Name;

            public IRegistryKey CreateSubkey(string name)
            {
                lock (this.registry.Gate)
                {
                    // An existing subkey is reused rather than replaced, yet Changed still runs
                    // and wakes watchers even when nothing was created.
                    var key = new MemoryKey(this.registry, this.registry.Create(this.node, name));
                    this.registry.Changed(key.node);
                    return key;
                }
            }

            public IRegistryKey OpenSubkey(string subkeyName) => this.OpenSubkey(subkeyName, false);

            public IRegistryKey OpenSubkey(string subkeyName, bool writable)
            {
                if (string.IsNullOrEmpty(subkeyName))
                {
                    // The same object is returned, so closing the result also closes this key.
                    return this;
                }

                lock (this.registry.Gate)
                {
                    var found = this.registry.Find(this.node, subkeyName);
                    // The writable flag is ignored; each successful open yields a fresh key with
                    // its own closed flag.
                    return found == null ? null : new MemoryKey(this.registry, found);
                }
            }

            public object GetValue(string valueName) => this.GetValue(valueName, null);

            public object GetValue(string valueName, object defaultValue)
            {
                lock (this.registry.Gate)
                {
                    // A null value name reads the value stored under the empty name.
                    return this.node.Values.TryGetValue(valueName ?? string.Empty, out var value) ? value : defaultValue;
                }
            }

            public object GetValue(string valueName, object defaultValue, RegistryValueOptions options) => this.GetValue(valueName, defaultValue);

            public RegistryValueKind GetValueKind(string valueName) => throw new NotSupportedException();

            public void SetValue(string valueName, object value) => this.SetValue(valueName, value, RegistryValueKind.Unknown);

            /// <summary>
            /// The value kind is ignored; the object is stored exactly as given and returned as is
            /// by GetValue.
            /// </summary>
            public void SetValue(string valueName, object value, RegistryValueKind valueKind)
            {
                lock (this.registry.Gate)
                {
                    this.node.Values[valueName] = value;
                    this.registry.Changed(this.node);
                }
            }

            public void DeleteValue(string valueName) => throw new NotSupportedException();
            public void DeleteSubkey(string subkeyName) => throw new NotSupportedException();
            public void DeleteSubkeyTree(string subkeyName) => throw new NotSupportedException();

            public string[] GetSubkeyNames()
            {
                lock (this.registry.Gate)
                {
                    // Copied to an array under the lock, so later changes to the tree do not
                    // affect the returned names.
                    return this.node.Children.Keys.ToArray();
                }
            }

            public string[] GetValueNames() => throw new NotSupportedException();

            /// <summary>
            /// Example: the node is at version 3; a Set below it moves it to 4 and this returns
            /// true, whereas Close on this key while waiting returns false.
            /// </summary>
            public bool WaitForKeyValuesChange(bool watchSubtree, RegistryNotifyFilters filter)
            {
                lock (this.registry.Gate)
                {
                    if (this.closed)
                    {
                        throw new ObjectDisposedException("key");
                    }

                    int version = this.node.Version;
                    this.registry.Waiters++;
                    // The loop absorbs pulses caused by changes to unrelated nodes as well as
                    // spurious wake-ups.
                    while (version == this.node.Version && !this.closed)
                    {
                        Monitor.Wait(this.registry.Gate);
                    }

                    this.registry.Waiters--;
                    return !this.closed;
                }
            }

            /// <summary>
            /// Aborting closes the key, so the current wait returns false and any later wait throws
            /// ObjectDisposedException.
            /// </summary>
            public void AbortWait() => this.Close();

            public void Close()
            {
                lock (this.registry.Gate)
                {
                    this.closed = true;
                    Monitor.PulseAll(this.registry.Gate);
                }
            }

            /// <summary>
            /// Dispose does nothing; only Close or AbortWait release a blocked wait.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }

    internal static class Eventually
    {
        public static void True(Func<bool> condition)
        {
            // Polls every 20 ms for up to 10 seconds; the condition is always tried at least once,
            // so an already true condition returns at once.
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException("condition not met in 10 s");
                }

                Thread.Sleep(20);
            }
        }
    }
}
