/*
 * Attaches configuration-logging metadata to a method, at most once per method. An unset Option
 * reads as LoggingOption.None, the zero value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ConfigurationLoggingAttribute : Attribute
    {
        public string Predicate {get;set;}

        public LoggingOption Option {get;set;}

        public string Parameter {get;set;}
    }

    public enum LoggingOption
    {
        None = 0,
        ExtendedScope = 1,
        ExplicitDetailScoping = 2,
    }
}
