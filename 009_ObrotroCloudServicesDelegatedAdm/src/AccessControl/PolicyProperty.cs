    /*
     * Wraps a value of type T with a CanChangeValue flag, and treats two wrappers as equal when
     * both the flag and the value match.
     */
    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PolicyProperty<T>
        {
            private T _value;

            /// <summary>
            /// The constructor sets only the flag; Value stays default(T), for example false when T
            /// is bool, until it is assigned.
            /// </summary>
            public PolicyProperty(bool canChangeValue)
            {
                CanChangeValue = canChangeValue;
            }

            public T Value
            {
                get => _value;
                set
                {
                    _value = value;
                    if (CanChangeValue)
                        _value = Value;
                }
            }

            public bool CanChangeValue { get; set; }

            public override bool Equals(object obj)
            {
                var vm = obj as PolicyProperty<T>;
                if (vm == null)
                    return false;

                // Static object.Equals makes two null values compare equal and otherwise defers to
                // the value's own Equals.
                return CanChangeValue == vm.CanChangeValue && Equals(Value, vm.Value);
            }

            public override int GetHashCode()
            {
                return (Value?.GetHashCode() ?? 0) << 1 & (CanChangeValue ? 0x01 : 0);
            }
        }
    }
