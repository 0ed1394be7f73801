/*
 * A disposable object whose named properties are read and written through an indexer, with a
 * parameterless Get operation.
 */
using System;

namespace Obrotro.Fma.Sdk
{
    public interface IManagementObject : IDisposable
    {
        object this[string propertyName] { get; set; }

        void Get();
    }
}
