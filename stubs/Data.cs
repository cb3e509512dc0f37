// Stand-in for the GeneXus .NET runtime's data layer: runs the generated cursors, written for
// SQL Server, on SQLite through Mono.Data.Sqlite, less the WITH (NOLOCK) hint. Dates are kept as 'yyyy-MM-dd' text.
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;
using GeneXus.Application;

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      IDbConnection Connection { get; }
      void Close( );
   }

   public class GxDataStore : IGxDataStore
   {
      readonly string file;
      SqliteConnection connection;

      public GxDataStore( string file ) { this.file = file; }

      public IDbConnection Connection
      {
         get
         {
            if ( connection == null )
            {
               connection = new SqliteConnection("Data Source=" + file);
               connection.Open();
            }
            return connection;
         }
      }

      public void Close( )
      {
         connection?.Dispose();
         connection = null;
      }
   }
}

namespace GeneXus.Data.NTier
{
   /* Configuration names each store's SQLite file: <add key="Connection-Default-File" value="lorsarex.db"/>,
      relative to the application's folder. */
   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string key in ConfigurationManager.AppSettings.AllKeys )
         {
            if ( key.StartsWith("Connection-") && key.EndsWith("-File") )
            {
               string file = Path.Combine(context.GetPhysicalPath(), ConfigurationManager.AppSettings[key]);
               ((GxContext)context).dataStores[key.Substring(11, key.Length - 16)] = new GxDataStore(file);
            }
         }
      }
   }

   [Flags]
   public enum GxErrorMask { GX_NOMASK = 0, GX_MASKLOOPLOCK = 1 }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public class DataStoreHelperBase { }

   public class CursorDef
   {
      public readonly string Name, SQL;
      public readonly Object[] Parms;

      /// <summary>
      /// Only the name, SQL and parameter list are kept. The error mask, hold, block size, cache
      /// time and the other flags that the runtime's cursor definition acts on are ignored here.
      /// </summary>
      public CursorDef( string name, string sql, bool hasNested, GxErrorMask mask, bool hold, IDataStoreHelper parent,
                        Object[] parms, int blockSize, int cacheTime, bool dynamic, bool isForFirst )
      {
         Name = name;
         SQL = sql;
         Parms = parms;
      }
   }

   public interface ICursor { }

   public class Cursor : ICursor
   {
      internal readonly CursorDef def;
      internal IDataReader reader;
      internal int status;

      public Cursor( CursorDef def ) { this.def = def; }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def) { }
   }

   public interface IFieldGetter
   {
      long getLong( int col );
      int getInt( int col );
      short getShort( int col );
      string getVarchar( int col );
      DateTime getGXDate( int col );
      bool wasNull( int col );
   }

   public interface IFieldSetter
   {
      void SetParameter( int index, object value );
   }

   class GXFatFieldGetter : IFieldGetter
   {
      readonly IDataReader reader;

      public GXFatFieldGetter( IDataReader reader ) { this.reader = reader; }
      object value( int col ) { return reader.IsDBNull(col - 1) ? null : reader.GetValue(col - 1); }
      public long getLong( int col ) { return Convert.ToInt64(value(col)); }
      public int getInt( int col ) { return Convert.ToInt32(value(col)); }
      public short getShort( int col ) { return Convert.ToInt16(value(col)); }
      public string getVarchar( int col ) { return Convert.ToString(value(col)); }
      public bool wasNull( int col ) { return reader.IsDBNull(col - 1); }

      public DateTime getGXDate( int col )
      {
         object v = value(col);
         return v == null ? DateTime.MinValue : Convert.ToDateTime(v, CultureInfo.InvariantCulture).Date;
      }
   }

   class GXFatFieldSetter : IFieldSetter
   {
      readonly IDbCommand command;
      readonly Object[] parms;

      public GXFatFieldSetter( IDbCommand command, Object[] parms )
      {
         this.command = command;
         this.parms = parms;
      }

      public void SetParameter( int index, object value )
      {
         IDbDataParameter p = command.CreateParameter();
         p.ParameterName = (string)((Object[])parms[index - 1])[0];
         p.Value = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd") : value;
         command.Parameters.Add(p);
      }
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor, Object[] parms );
      int getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   /* Runs the helper's cursors on the context's "Default" store; status 101 is the end of the rows. */
   public class DataStoreProvider : IDataStoreProvider
   {
      readonly IGxContext context;
      readonly IDataStoreHelper helper;
      readonly Object[][] buffers;
      readonly ICursor[] cursors;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
      }

      public void execute( int cursor, Object[] parms )
      {
         close(cursor);
         Cursor c = (Cursor)cursors[cursor];
         IDbCommand command = context.GetDataStore("Default").Connection.CreateCommand();
         command.CommandText = c.def.SQL.Replace(" WITH (NOLOCK)", "");
         helper.setParameters(cursor, new GXFatFieldSetter(command, c.def.Parms), parms);
         c.reader = command.ExecuteReader();
         readNext(cursor);
      }

      public int getStatus( int cursor ) { return ((Cursor)cursors[cursor]).status; }

      public void readNext( int cursor )
      {
         Cursor c = (Cursor)cursors[cursor];
         c.status = c.reader.Read() ? 0 : 101;
         if ( c.status == 0 )
            helper.getResults(cursor, new GXFatFieldGetter(c.reader), buffers[cursor]);
      }

      public void close( int cursor )
      {
         Cursor c = (Cursor)cursors[cursor];
         c.reader?.Dispose();
         c.reader = null;
      }
   }
}
