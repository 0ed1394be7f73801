using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;

namespace Obrotro.MachineCreation.Sdk
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "DateTimeOffset", Namespace = "http://schemas.datacontract.org/2004/07/System")]
    public struct DateTimeOffset : IEquatable<DateTimeOffset>
    {
        private DateTime DateTimeField;
        private short OffsetMinutesField;

        private DateTime UtcTime
        {
            get
            {
                return DateTime.ToUniversalTime();
            }
        }

        public static implicit operator System.DateTimeOffset(DateTimeOffset instance)
        {
            return instance.FixUp();
        }

        public static bool operator ==(DateTimeOffset left, DateTimeOffset right)
        {
            return left.FixUp() == right.FixUp();
        }

        public static bool operator !=(DateTimeOffset left, DateTimeOffset right)
        {
            return !(left == right);
        }

        public DateTime ToUniversalTime()
        {
            return FixUp().UtcDateTime;
        }

        public override bool Equals(object obj)
        {
            if (obj is DateTimeOffset)
            {
                return FixUp().Equals(((DateTimeOffset)obj).FixUp());
            }
            if (obj is System.DateTimeOffset)
            {
                return FixUp().Equals(obj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return FixUp().GetHashCode();
        }

        public bool Equals(DateTimeOffset other)
        {
            return FixUp().Equals(other.FixUp());
        }

        public override string ToString()
        {
            return FixUp().DateTime.ToLocalTime().ToString(CultureInfo.CurrentCulture);
        }

        private System.DateTimeOffset FixUp()
        {
            DateTime utcTime = UtcTime;
            TimeSpan offset = new TimeSpan(0, OffsetMinutes, 0);
            return new System.DateTimeOffset(utcTime.Year, utcTime.Month, utcTime.Day, utcTime.Hour, utcTime.Minute, utcTime.Second, utcTime.Millisecond, TimeSpan.Zero).ToOffset(offset);
        }

        [DataMember(IsRequired = true)]
        public DateTime DateTime
        {
            get
            {
                return DateTimeField;
            }
            set
            {
                DateTimeField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public short OffsetMinutes
        {
            get
            {
                return OffsetMinutesField;
            }
            set
            {
                OffsetMinutesField = value;
            }
        }
    }
}
