// Stand-in for the UseMySQL extension of Oracle's EF Core MySQL provider (not served for net48).
// It hands the connection string on to Pomelo's MySQL provider, which does the work.
namespace Microsoft.EntityFrameworkCore
{
    public static class MySQLDbContextOptionsExtensions
    {
        /// <summary>
        /// Configures the context to connect to a MySQL database.
        /// </summary>
        public static DbContextOptionsBuilder<TContext> UseMySQL<TContext>(this DbContextOptionsBuilder<TContext> optionsBuilder, string connectionString)
            where TContext : DbContext
        {
            return optionsBuilder.UseMySql(connectionString);
        }
    }
}
