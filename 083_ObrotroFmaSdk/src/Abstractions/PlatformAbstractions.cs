using System;
using System.Collections.Concurrent;
using Obrotro.Fma.Sdk.DirectoryServices;

namespace Obrotro.Fma.Sdk.Abstractions
{
    /// <summary>
    /// The platform services the library uses (files, time, directory, accounts, machine names),
    /// each looked up by its interface type. <see cref="Current"/> starts with the real
    /// implementations; registering another factory for an interface replaces it, so tests can
    /// put fakes in place of a live domain.
    /// </summary>
    public class PlatformAbstractions
    {
        /// <summary>
        /// The abstractions the static facades in Obrotro.Fma.Sdk.Platform.Abstractions use.
        /// </summary>
        public static PlatformAbstractions Current { get; } = CreateDefault();

        private readonly ConcurrentDictionary<Type, Func<object>> factories = new ConcurrentDictionary<Type, Func<object>>();

        protected PlatformAbstractions()
        {
        }

        public virtual IStreamWriterFactory StreamWriter => this.Implementation<IStreamWriterFactory>();

#pragma warning disable 0618
        [Obsolete("This functionality has been migrated to the Utilities SDK")]
        public virtual ITimerFactory Time => this.Implementation<ITimerFactory>();
#pragma warning restore 0618

        public virtual IActiveDirectory ActiveDirectory => this.Implementation<IActiveDirectory>();

        public virtual INTAccountSidFactory NTAccountSidFactory => this.Implementation<INTAccountSidFactory>();

        public virtual IComputerName ComputerName => this.Implementation<IComputerName>();

        /// <summary>
        /// Calls the factory registered for T; throws InvalidOperationException when none is.
        /// </summary>
        public virtual T Implementation<T>()
        {
            if (!this.factories.TryGetValue(typeof(T), out var factory))
            {
                throw new InvalidOperationException("No platform implementation registered for " + typeof(T).FullName);
            }

            return (T)factory();
        }

        /// <summary>
        /// Registers the factory for T, replacing any earlier one.
        /// </summary>
        public virtual void Register<T>(Func<T> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            this.factories[typeof(T)] = () => factory();
        }

        private static PlatformAbstractions CreateDefault()
        {
            var platform = new PlatformAbstractions();
            var streamWriter = new StreamWriterFactory();
#pragma warning disable 0618
            var time = new Win32TimerFactory();
            platform.Register<ITimerFactory>(() => time);
#pragma warning restore 0618
            var activeDirectory = new Win32ActiveDirectory();
            var ntAccountSidFactory = new Win32NTAccountSidFactory();
            var computerName = new Win32ComputerName();
            platform.Register<IStreamWriterFactory>(() => streamWriter);
            platform.Register<IActiveDirectory>(() => activeDirectory);
            platform.Register<INTAccountSidFactory>(() => ntAccountSidFactory);
            platform.Register<IComputerName>(() => computerName);
            return platform;
        }
    }
}
