// Stand-in for the SQL Server provider of Entity Framework Core: SQL Server LocalDB cannot run here.
// UseSqlServer keeps the database that the connection string names in Initial Catalog
// in a SQLite file of that name (Reconstruction1.db), in the folder the program is started from.
using System.Data.Common;

namespace Microsoft.EntityFrameworkCore;

public static class SqlServerDbContextOptionsExtensions
{
    public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString)
    {
        var catalog = new DbConnectionStringBuilder { ConnectionString = connectionString }["Initial Catalog"];
        return optionsBuilder.UseSqlite($"Data Source={catalog}.db");
    }
}
