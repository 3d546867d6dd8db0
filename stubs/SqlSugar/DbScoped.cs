// Stand-in for SqlSugar.IOC (not served here): the one database scope that the collector uses,
// set once at the start.
namespace SqlSugar.IOC
{
    public static class DbScoped
    {
        public static SqlSugarScope SugarScope { get; set; }
    }
}
