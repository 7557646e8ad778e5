/*
 * Holds the names used for the migration history table and its columns, plus helpers that inspect
 * the hosting environment. The static constructor runs ResetState before any member is used, so
 * IsInitialized, IsDesignTime and IsRuntime read true; only their private setters can change them.
 * UsesEntityClient reads the configured connection strings, HasEdmAssemblies scans loaded
 * assemblies, and IsMigrationsToolRunning checks the app domain name only while IsDesignTime is
 * set.
 */
using System;
using System.Data.Common;
using System.Configuration;
using System.Data.Entity.Core.Objects.DataClasses;


namespace Devart.Common.Entity
{
  internal static class MigrationHistoryConfig
  {
    public static string ProductId = "EntityFramework";
    public static string DefaultSchema = "dbo";
    /// <summary>
    /// Computed once at type initialization from DefaultSchema's initial value, giving "dbo.";
    /// assigning DefaultSchema later leaves this prefix unchanged.
    /// </summary>
    public static string DefaultSchemaPrefix = DefaultSchema + ".";
    public static string HistoryTableName = "__MigrationHistory";
    public static string HistoryTablePrefix = "MigrationHistory__";

    public static string MigrationIdColumn = "MigrationId";
    public static string CreatedOnColumn = "CreatedOn";
    public static string ContextKeyColumn = "ContextKey";
    public static string ModelColumn = "Model";
    public static string ProductVersionColumn = "ProductVersion";

    static MigrationHistoryConfig()
    {
      ResetState();
    }

    private static void ResetState()
    {
      IsInitialized = true;
      IsDesignTime = true;
      IsRuntime = true;
    }

    // Returns True if a connection string uses the EntityClient provider.
    internal static bool UsesEntityClient()
    {
      // Returns on the first entry whose provider name matches exactly; string equality here is
      // ordinal and case-sensitive.
      foreach (ConnectionStringSettings item in ConfigurationManager.ConnectionStrings)
        if (item.ProviderName == "System.Data.EntityClient")
          return true;

      return false;
    }

    // Entity Data Model is sometimes used without EntityClient provider.
    internal static bool HasEdmAssemblies()
    {
      foreach (System.Reflection.Assembly currentAssembly in AppDomain.CurrentDomain.GetAssemblies())
      {
        // Assemblies in the global assembly cache are skipped, along with names starting with the
        // listed prefixes, and only the remaining assemblies are checked for the attribute.
        if (currentAssembly.GlobalAssemblyCache)
          continue;
        System.Reflection.AssemblyName an = currentAssembly.GetName();
        if (an.Name.StartsWith("System") || an.Name.StartsWith("Microsoft") || 
          an.Name.StartsWith("Devart") || an.Name.StartsWith("EntityFramework"))
          continue;

        // A single EdmSchemaAttribute on any remaining assembly is enough for a true result.
        if (currentAssembly.GetCustomAttributes(typeof(EdmSchemaAttribute), false).Length > 0)
          return true;
      }

      return false;
    }

    internal static bool IsMigrationsToolRunning()
    {
      // With IsDesignTime false the domain name is never read.
      if (!IsDesignTime)
        return false;
      string appDomainName;
      try
      {
        appDomainName = AppDomain.CurrentDomain.FriendlyName;
      }
      catch
      {
        return false; // If there is no permission for getting FriendlyName, then consider we are not in migration tooling project. 
      }
      // A prefix test, so any domain name beginning with this text counts.
      return appDomainName.StartsWith("MigrationsToolingFacade");
    }

    public static bool IsInitialized
    {
      get { return _isInitialized; }
      private set { _isInitialized = value; }
    }
    private static bool _isInitialized;

    public static bool IsDesignTime
    {
      get { return _isDesignTime; }
      private set { _isDesignTime = value; }
    }
    private static bool _isDesignTime;

    public static bool IsRuntime
    {
      get { return _isRuntime; }
      private set { _isRuntime = value; }
    }
    private static bool _isRuntime;
  }
}
