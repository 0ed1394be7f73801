using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    /// <summary>
    /// Caches the resolved parameter given a base value parameter.
    /// This can be used on property setters with the input as the property value, and the resolved value (string to actual type for example) as the output
    /// </summary>
    public class PropertyResolver<TInput, TResolved> : IDisposable
    {
        private IDictionary<TInput, TResolved> resolved;
        private Func<TInput, TResolved> resolver;

        public PropertyResolver(Func<TInput, TResolved> resolver)
        {
            this.resolved = new Dictionary<TInput, TResolved>();
            this.resolver = resolver;
        }

        public TResolved Resolve(TInput toResolve)
        {
            // A null input throws ArgumentNullException here, outside the try, so it is not
            // wrapped as InvalidDataException.
            if (!this.resolved.ContainsKey(toResolve))
            {
                try
                {
                    // The resolver runs before Add, so a throwing resolver caches nothing and the
                    // same value is retried on the next call.
                    this.resolved.Add(toResolve, this.resolver(toResolve));
                }
                catch (Exception e)
                {
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Failed to resolve {0}", toResolve), e);
                }
            }

            return this.resolved[toResolve];
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.resolved.Clear();
                // Drops the cache and resolver, so Resolve must not be called after disposal.
                this.resolved = null;
                this.resolver = null;
            }
        }
    }
}
