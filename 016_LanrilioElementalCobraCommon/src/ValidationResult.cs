/*
 * Pairs a validation level with arbitrary data and gives the pair value equality. Array data is
 * compared element by element, and the hash code follows the same rule. Static instances cover the
 * common outcomes of a service error, a passed validation and a validation that has not run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Cobra.Common;
using static Lanrilio.Elemental.Cobra.Common.SQLiteDatabaseSettingValidations;

namespace Lanrilio.Elemental.Cobra.Common
{
    [Serializable]
    [KnownType(typeof(ValidationLevel))]
    [KnownType(typeof(SQLiteDatabaseSettingValidations))]
    [KnownType(typeof(object[]))]
    public class ValidationResult
    {
        public ValidationResult(ValidationLevel level,
            object data)
        {
            Level = level;
            Data = data;
        }

        public ValidationLevel Level { get; }

        public object Data { get; }

        /// <summary>
        /// Levels must match. When both Data values are arrays of equal length, the elements are
        /// compared in order with object.Equals. Any other data, including arrays of different
        /// lengths, falls back to Data.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ValidationResult validationResult
                && validationResult.Level == Level)
            {
                if (validationResult.Data is object[] dataArray
                    && Data is object[] thisDataArray
                    && thisDataArray.Length == dataArray.Length)
                {
                    for (int i = 0; i < thisDataArray.Length; i++)
                    {
                        // The static object.Equals also treats two null elements as equal.
                        if (!Equals(thisDataArray[i], dataArray[i]))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return Data.Equals(validationResult.Data);
            }
            return false;
        }

        /// <summary>
        /// Arrays are hashed element by element, so two results that Equals treats as equal get the
        /// same hash. The multiplications wrap around on overflow in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 1412779978;
            hashCode = hashCode * -1521134295 + Level.GetHashCode();
            if (Data is object[] dataArray)
            {
                foreach (var item in dataArray)
                {
                    hashCode = hashCode * -1521134295 + EqualityComparer<object>.Default.GetHashCode(item);
                }
            }
            else
            {
                hashCode = hashCode * -1521134295 + EqualityComparer<object>.Default.GetHashCode(Data);
            }
            return hashCode;
        }

        public static readonly ValidationResult INTERNAL_SERVICE_ERROR = new ValidationResult(ValidationLevel.ERROR, "serviceError");
        public static readonly ValidationResult VALIDATION_OK = new ValidationResult(ValidationLevel.OK, "ok");
        public static readonly ValidationResult NOT_VALIDATED = new ValidationResult(ValidationLevel.INFO, "notValidated");
    }
}
