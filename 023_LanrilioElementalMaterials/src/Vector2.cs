/*
 * Holds an immutable pair of floats. The operators return new values rather than changing one in
 * place, and equality compares both coordinates exactly.
 */
using System;

namespace Lanrilio.Elemental.Materials
{
    /// <summary>
    /// A point of an assessment graph: X is the element value, Y the assessment at that value.
    /// </summary>
    [Serializable]
    public struct Vector2
    {
        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Vector2(Vector2 vector) : this(vector.X, vector.Y)
        {
        }

        public static Vector2 Zero => new Vector2(0f, 0f);

        public float X { get; }

        public float Y { get; }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);

        /// <summary>
        /// Scales both coordinates, for example (2, 3) * 0.5f gives (1, 1.5).
        /// </summary>
        public static Vector2 operator *(Vector2 vector, float factor) => new Vector2(vector.X * factor, vector.Y * factor);

        /// <summary>
        /// Has no tolerance, so values reached by different float arithmetic can differ in the last
        /// bit and compare unequal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.X == b.X && a.Y == b.Y;

        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        public override bool Equals(object obj) => obj is Vector2 other && this == other;

        /// <summary>
        /// Builds the hash from the same two fields that == compares.
        /// </summary>
        public override int GetHashCode() => (X, Y).GetHashCode();

        public override string ToString() => $"({X}, {Y})";
    }
}
