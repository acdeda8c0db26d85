using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Lanrilio.Elemental.Generalized.Data;
using Lanrilio.Extentions;
using static Lanrilio.Elemental.Generalized.Reading;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Table for results.
    /// </summary>
    [Table("result")]

    public class DatabaseResult
    {
        /// <summary>
        /// Create instance.
        /// </summary>
        public DatabaseResult()
        {
            // The collection starts empty, so a row loaded without its Data has an empty set
            // rather than null.
            Data = new HashSet<DatabaseResultData>();
        }

        /// <summary>
        /// Create instance from reading <paramref name="result"/>.
        /// </summary>
        /// <param name="result"></param>
        public DatabaseResult(Result result)
        {
            // When StorageId is null, Id stays 0 and the database assigns the identity value on
            // insert.
            if (result.StorageId != null) Id = (long)result.StorageId;

            Name = result.Name;
            Value = Helpers.CheckAndAdjustFloat(result.Value);
            Unit = (int)result.Unit;

            // This is an exact type match, so subclasses of StdDev or MinMax store neither the
            // error/sigma nor the min/max columns.
            if (result.GetType().Equals(typeof(Result.StdDev)))
            {
                Result.StdDev temp = result as Result.StdDev;
                Error = Helpers.CheckAndAdjustFloat(temp.Error);
                Sigma = temp.Sigma;
            }
            else if (result.GetType().Equals(typeof(Result.MinMax)))
            {
                Result.MinMax temp = result as Result.MinMax;
                Minimum = Helpers.CheckAndAdjustFloat(temp.Minimum);
                Maximum = Helpers.CheckAndAdjustFloat(temp.Maximum);
            }

            // Serialize all data
            Data = result.Data.Select(d => new DatabaseResultData(result, d)).ToArray();
        }

        #region Table attributes

        /// <summary>
        /// The database ID.
        /// </summary>
        [Column("id")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// The reading ID.
        /// </summary>
        [Column("reading_id")]
        [Required]
        [ForeignKey("Reading")]
        public long ReadingId { get; set; }

        /// <summary>
        /// Result name.
        /// </summary>
        [Column("name")]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Result value.
        /// </summary>
        [Column("value")]
        [Required]
        public float Value { get; set; }

        /// <summary>
        /// Standard deviation error.
        /// </summary>
        [Column("error")]
        public float? Error { get; set; }

        /// <summary>
        /// Standard deviation sigma.
        /// </summary>
        [Column("sigma")]
        public int? Sigma { get; set; }

        /// <summary>
        /// Min-max minimum.
        /// </summary>
        [Column("minimum")]
        public float? Minimum { get; set; }

        /// <summary>
        /// Min-max maximum.
        /// </summary>
        [Column("maximum")]
        public float? Maximum { get; set; }

        /// <summary>
        /// Result unit.
        /// </summary>
        [Column("unit")]
        public int Unit { get; set; }

        /// <summary>
        /// The reading.
        /// </summary>
        public DatabaseReading Reading { get; set; }

        /// <summary>
        /// The related result data.
        /// </summary>
        [InverseProperty("Result")]
        public ICollection<DatabaseResultData> Data { get; set; }

        #endregion

        /// <summary>
        /// Get the serialized object data.
        /// </summary>
        /// <returns></returns>
        public Result GetResult()
        {
            // The result kind is inferred from which nullable columns are filled. StdDev needs
            // only error and sigma filled; MinMax needs only minimum and maximum filled.
            DataCollection<DataEntry, DataEntryId> data = new DataCollection<DataEntry, DataEntryId>();
            
            if (Data != null) data.AddArray(Data.Select(d => d.GetResultDataEntry()).ToArray());

            if (Minimum == null && Maximum == null && Error != null && Sigma != null)
            {
                return new Result.StdDev(Name, Value, (float)Error, (int)Sigma, (Unit)Unit, data, Id);
            }
            else if (Minimum != null && Maximum != null && Error == null && Sigma == null)
            {
                return new Result.MinMax(Name, Value, (float)Minimum, (float)Maximum, (Unit)Unit, data, Id);
            }

            // A row that matches neither column pattern, such as a mix of both, yields null.
            // Callers must handle this.
            return null;
        }
    }
}
