using System.Linq;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized;
using Microsoft.EntityFrameworkCore;

namespace Lanrilio.Elemental.Database
{
    /// <summary>
    /// Progressive loader over a reading query: the readings are loaded with all their data and
    /// sent one by one in the background until all are sent or a stop is requested.
    /// </summary>
    public class ProgressiveDatabaseReading : ProgressiveLoader<Reading>
    {
        /// <param name="queryReading">readings to load</param>
        /// <param name="userDataFiltered">the query was narrowed by user data terms</param>
        /// <param name="allOfCondition">the query holds every reading of the condition's other terms</param>
        public ProgressiveDatabaseReading(IQueryable<DatabaseReading> queryReading, bool userDataFiltered, bool allOfCondition)
        {
            DatabaseReading[] databaseReadings = queryReading
                .Include(reading => reading.Device).ThenInclude(device => device.DeviceData)
                .Include(reading => reading.Data)
                .Include(reading => reading.AdditionalData)
                .Include(reading => reading.UserData)
                .Include(reading => reading.Results).ThenInclude(result => result.Data)
                .ToArray();
            NumberOfItems = databaseReadings.Length;

            Task.Run(() =>
            {
                foreach (DatabaseReading databaseReading in databaseReadings)
                {
                    if (StopRequested)
                        break;
                    Send(databaseReading.GetReading());
                }
                AllItemsSent();
            });
        }
    }
}
