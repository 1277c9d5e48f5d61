// Stand-in for the SQLite.Net-PCL package (not served by any registry): its namespaces hand on
// to sqlite-net-pcl, whose connection, attributes and table mapping do the real work.
using System;

namespace SQLite.Net
{
    /// <summary>A locked connection on one database file, as SQLite.Net's own.</summary>
    public class SQLiteConnectionWithLock : global::SQLite.SQLiteConnectionWithLock
    {
        public SQLiteConnectionWithLock(string databasePath)
            : base(new global::SQLite.SQLiteConnectionString(databasePath))
        {
        }
    }
}

namespace SQLite.Net.Attributes
{
    /// <summary>
    /// SQLite.Net's primary key marker. sqlite-net-pcl only maps its own attribute, so the core's
    /// project file aliases this name to that one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : global::SQLite.PrimaryKeyAttribute
    {
    }
}

namespace SQLite.Net.Async
{
    /// <summary>SQLite.Net's asynchronous connection, over sqlite-net-pcl's.</summary>
    public class SQLiteAsyncConnection : global::SQLite.SQLiteAsyncConnection
    {
        public SQLiteAsyncConnection(string databasePath) : base(databasePath)
        {
        }
    }
}

namespace SQLite.Net.Interop
{
    /// <summary>SQLite.Net's platform hook; sqlite-net-pcl finds its native library itself.</summary>
    public interface ISQLitePlatform
    {
    }
}
