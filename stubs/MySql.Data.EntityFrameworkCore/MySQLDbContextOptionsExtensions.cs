// Stand-in for the UseMySQL extension of Oracle's EF Core MySQL provider (MySql.Data.EntityFrameworkCore,
// not served for net48). It hands the connection string on to Pomelo's MySQL provider, the only EF Core 3.1
// MySQL provider served for net48. Pomelo 3.1 was built against MySqlConnector 0.x, which is not served
// (the restore takes 2.x), so opening a MySQL database through it fails at run time with a TypeLoadException.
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
