using System.IO;

/// <summary>The database the README sets up, through the program's own settings file.</summary>
static class Database
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(System.AppContext.BaseDirectory, "../../../.."));
    public static readonly string ConfigFile = Path.Combine(Root, "combridator/conf/valvidor.properties");

    static Database() { java.lang.System.setProperty("config.file", ConfigFile); }

    public static java.sql.Connection Connect() { return com.bridator.connection.VALVIDORConnection.getInstance().getConnection(); }

    /// <summary>Runs each statement as given, for a test's own rows.</summary>
    public static void Exec(params string[] statements)
    {
        java.sql.Connection con = Connect();
        foreach (string sql in statements) con.prepareStatement(sql).executeUpdate();
        con.close();
    }
}

[CollectionDefinition("database", DisableParallelization = true)]
public class DatabaseCollection { }
