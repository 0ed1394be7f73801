namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// A value that may be left unset. Setting Value, or converting from a T, marks it as set.
    /// </summary>
    public struct Optional<T>
    {
        private T _value;

        public Optional(T value)
        {
            _value = value;
            HasValue = true;
        }

        public bool HasValue { get; private set; }

        public T Value
        {
            get { return _value; }
            set { _value = value; HasValue = true; }
        }

        public static implicit operator Optional<T>(T value)
        {
            return new Optional<T>(value);
        }
    }
}
