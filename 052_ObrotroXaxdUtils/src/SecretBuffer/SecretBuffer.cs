/*
 * Keeps secret values in an array that stays pinned for the object's whole life, so the garbage
 * collector does not move it, and clears the array when the object is disposed.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.Xaxd.Utils.SecretBuffer
{
    public interface ISecretBuffer<T> : IDisposable where T : struct
    {
        T[] GetBuffer();
    }

    /// <summary>
    /// A pinned array holding secret data; disposing wipes it.
    /// </summary>
    public class SecretBuffer<T> : ISecretBuffer<T> where T : struct
    {
        private T[] buffer;
        private GCHandle handle;

        public SecretBuffer(int length) : this(new T[length])
        {
        }

        public SecretBuffer(T[] data)
        {
            buffer = data ?? throw new ArgumentNullException(nameof(data));
            // The array passed in is pinned as it is, not copied, so the caller's own reference
            // also sees the wipe.
            handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        }

        public T[] GetBuffer()
        {
            if (buffer == null)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            return buffer;
        }

        public void Dispose()
        {
            // The null check makes a second Dispose do nothing. After disposal, GetBuffer throws
            // ObjectDisposedException.
            if (buffer != null)
            {
                Array.Clear(buffer, 0, buffer.Length);
                handle.Free();
                buffer = null;
            }
        }
    }
}
