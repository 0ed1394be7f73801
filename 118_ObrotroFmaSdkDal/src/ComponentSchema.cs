/*
 * Describes one component: its name, whether it is a Service or Sdk component, its schema
 * fragments, text patches and, for a Service, the Sdk components it brings along. The constructor
 * stores every argument before validating, and an invalid combination throws ArgumentException
 * instead of producing an object.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Container used to tag the set of schema fragments for a component.
    /// </summary>
    [Serializable]
    public class ComponentSchema
    {
        public ComponentSchema(string componentName, ComponentType type, IList<ComponentSchema> libraryComponents, IList<SchemaFragment> fragments, IDictionary<string, string> patches)
        {
            ComponentName = componentName;
            LibraryComponents = libraryComponents;
            ComponentType = type;
            Fragments = fragments;
            Patches = patches;

            if (libraryComponents != null)
            {
                // Any non-null library list, even an empty one, makes a non-Service component
                // throw; null means no library components.
                if (type != ComponentType.Service)
                {
                    throw new System.ArgumentException("SDK component cannot include library component: " + ComponentName);
                }

                // Each library component must itself be Sdk-typed, so a Service can never be
                // listed as a library.
                foreach (ComponentSchema ls in libraryComponents)
                {
                    if (ls.ComponentType != ComponentType.Sdk)
                    {
                        throw new System.ArgumentException("Library component not of type SDK:" + ls.ComponentName);
                    }
                }
            }
        }

        public string ComponentName { get; private set; }
        public ComponentType ComponentType { get; private set; }
        public IList<ComponentSchema> LibraryComponents { get; private set; }

        public IList<SchemaFragment> Fragments
        {
            get;
            private set;
        }

        public IDictionary<string, string> Patches
        {
            get;
            private set;
        }
    }
}
