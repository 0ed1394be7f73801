/*
 * Four exception types report values that fail a type check, each carrying the offending text as
 * its message or no message at all. Their constructors are internal, so only this assembly creates
 * them, though any caller can catch them. BooleanValue.Validate throws the boolean one.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    using System;

    public class ValueIsNotBooleanException : Exception
    {
        internal ValueIsNotBooleanException()
        {
        }

        internal ValueIsNotBooleanException(string value)
            : base(value)
        {
        }
    }

    public class ValueIsNotIntegerException : Exception
    {
        internal ValueIsNotIntegerException()
        {
        }

        internal ValueIsNotIntegerException(string value)
            : base(value)
        {
        }
    }

    public class ValueIsNotEnumException : Exception
    {
        internal ValueIsNotEnumException()
        {
        }

        internal ValueIsNotEnumException(string value)
            : base(value)
        {
        }
    }

    public class ValueIsNotStringException : Exception
    {
        internal ValueIsNotStringException()
        {
        }

        internal ValueIsNotStringException(string value)
            : base(value)
        {
        }
    }
}
