namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    /// <summary>
    /// A policy value paired with a flag saying whether it may be changed (the same shape as the
    /// administrators and delegated-administration clients use).
    /// </summary>
    public sealed class PolicyProperty<T>
    {
        /// <summary>
        /// No parameterless constructor, so Json.NET passes the JSON canChangeValue property
        /// here by parameter name.
        /// </summary>
        public PolicyProperty(bool canChangeValue)
        {
            CanChangeValue = canChangeValue;
        }

        public T Value { get; set; }

        public bool CanChangeValue { get; set; }

        /// <summary>
        /// Equal only when the change flag and the value both match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PolicyProperty<T> other && CanChangeValue == other.CanChangeValue && Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            return (Value?.GetHashCode() ?? 0) << 1 | (CanChangeValue ? 0x01 : 0);
        }
    }
}
