/*
 * Wraps a value of type T with a CanChangeValue flag, which the constructor requires and a setter
 * can change later.
 */
namespace Obrotro.CloudServices.Administrators.Client.Models
{
    public sealed class PolicyProperty<T>
    {
        private T _value;

        /// <summary>
        /// There is no parameterless constructor, so every instance starts with an explicit flag.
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
                {
                    _value = Value;
                }
            }
        }

        public bool CanChangeValue { get; set; }
    }
}
