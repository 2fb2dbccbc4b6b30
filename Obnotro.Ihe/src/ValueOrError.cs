/*
 * Holds either a value of T0 or an ErrorResponse, chosen by Index, so methods can return either
 * one through implicit conversion. Reading the side that is not held throws
 * InvalidOperationException, so callers check IsError or IsValue first.
 */
namespace Obnotro.Ihe
{
    public readonly struct ValueOrError<T0>
    {
        /// <summary>
        /// default(ValueOrError&lt;T0&gt;) has Index 0, so it reads as a value holding default(T0),
        /// not as an error.
        /// </summary>
        public int Index { get; }
        public bool IsValue => Index == 0;
        public bool IsError => Index == 1;

        private readonly T0 _value0;
        private readonly ErrorResponse _value1;

        public T0 Value => Index == 0
            ? _value0
            : throw new InvalidOperationException("Cannot return the Value as the result is an error");

        public ErrorResponse Error => Index == 1
            ? _value1
            : throw new InvalidOperationException("Cannot return as Error as result is a value");

        private ValueOrError(int index, T0 value0 = default, ErrorResponse value1 = default)
        {
            Index = index;
            _value0 = value0;
            _value1 = value1;
        }

        public static implicit operator ValueOrError<T0>(T0 t)
        {
            return new ValueOrError<T0>(0, t);
        }

        public static implicit operator ValueOrError<T0>(ErrorResponse t)
        {
            return new ValueOrError<T0>(1, default, t);
        }

        public static ValueOrError<T0> FromT0(T0 input) => input;

        public static ValueOrError<T0> FromT1(ErrorResponse input) => input;

        private bool Equals(ValueOrError<T0> other)
        {
            // Two instances are equal only when they have the same Index and payloads that are
            // equal by object.Equals.
            return Index == other.Index && Index switch
            {
                0 => Equals(_value0, other._value0),
                1 => Equals(_value1, other._value1),
                _ => false
            };
        }

        public override bool Equals(object? obj)
        {
            if (obj is null) return false;
            return obj is ValueOrError<T0> other && Equals(other);
        }

        public override int GetHashCode()
        {
            // The payload hash times 397 is XORed with Index, so a payload hash of 1 gives 397 as
            // a value and 396 as an error.
            return (Index switch { 0 => _value0?.GetHashCode() ?? 0,1 => _value1.GetHashCode(), _ => 0 } * 397) ^ Index;
        }

        public static bool operator ==(ValueOrError<T0> left, ValueOrError<T0> right) => left.Equals(right);

        public static bool operator !=(ValueOrError<T0> left, ValueOrError<T0> right) => !(left == right);
    }
}
