// Stand-in for the maker's library Galnonor.Server.Domain.DataAccess, which can't be had: runs SQL
// on the provider's own connection (System.Data.SqlClient or System.Data.OracleClient) and gives
// each row as a dynamic object keyed by column name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Dynamic;
using System.Text.RegularExpressions;

namespace Galnonor.Server.Domain.DataAccess
{
    public class DbConnectionFactory
    {
        private readonly string cadenaConexion;
        private readonly string provider;

        public DbConnectionFactory(string cadenaConexion, string provider)
        {
            this.cadenaConexion = cadenaConexion;
            this.provider = provider;
        }

        internal DbConnection CrearConexion()
        {
            DbConnection conexion = DbProviderFactories.GetFactory(provider).CreateConnection();
            conexion.ConnectionString = cadenaConexion;
            return conexion;
        }
    }

    public class DbContexto
    {
        internal readonly DbConnection Conexion;

        public DbContexto(DbConnectionFactory factory)
        {
            Conexion = factory.CrearConexion();
        }
    }

    public class MasterRepository
    {
        private readonly DbContexto contexto;

        public MasterRepository(DbContexto contexto)
        {
            this.contexto = contexto;
        }

        public List<dynamic> EjecutarSql(string sql)
        {
            return EjecutarSql(sql, new List<SqlParameter>());
        }

        /// <summary>
        /// Each value goes in as a parameter of the connection's own provider, named without its
        /// '@' (SqlClient adds it back; Oracle's text names it with ':').
        /// </summary>
        public List<dynamic> EjecutarSql(string sql, List<SqlParameter> parametros)
        {
            if (contexto.Conexion.State != ConnectionState.Open)
                contexto.Conexion.Open();
            List<dynamic> filas = new List<dynamic>();
            using (DbCommand comando = contexto.Conexion.CreateCommand())
            {
                comando.CommandText = sql;
                foreach (SqlParameter parametro in parametros)
                {
                    DbParameter valor = comando.CreateParameter();
                    valor.ParameterName = parametro.ParameterName.TrimStart('@');
                    valor.Value = parametro.Value ?? DBNull.Value;
                    comando.Parameters.Add(valor);
                }
                using (DbDataReader lector = comando.ExecuteReader())
                {
                    while (lector.Read())
                    {
                        IDictionary<string, object> fila = new ExpandoObject();
                        for (int i = 0; i < lector.FieldCount; i++)
                            fila[lector.GetName(i)] = lector.GetValue(i);
                        filas.Add(fila);
                    }
                }
            }
            return filas;
        }

        public void CloseConnection()
        {
            contexto.Conexion.Close();
        }
    }

    public enum QueryTypes
    {
        Select
    }

    /// <summary>
    /// Builds "SELECT a, b FROM t WHERE x AND y ORDER BY c DESC"; for Oracle, the parameter
    /// marks @name become :name.
    /// </summary>
    public class QueryBuilder
    {
        private readonly List<string> columnas = new List<string>();
        private readonly List<string> tablas = new List<string>();
        private readonly List<string> condiciones = new List<string>();
        private readonly List<string> orden = new List<string>();

        public QueryTypes QueryType { get; set; }

        public bool IsOracle { get; set; }

        public void AddColumn(string columna)
        {
            columnas.Add(columna);
        }

        public void AddTable(string tabla)
        {
            tablas.Add(tabla);
        }

        public void AddCondition(string condicion)
        {
            condiciones.Add(condicion);
        }

        public void AddSortColumn(string columna, SortOrder sortOrder)
        {
            orden.Add(columna + (sortOrder == SortOrder.Descending ? " DESC" : sortOrder == SortOrder.Ascending ? " ASC" : ""));
        }

        public override string ToString()
        {
            string sql = "SELECT " + string.Join(", ", columnas) + " FROM " + string.Join(", ", tablas);
            if (condiciones.Count > 0)
                sql += " WHERE " + string.Join(" AND ", condiciones);
            if (orden.Count > 0)
                sql += " ORDER BY " + string.Join(", ", orden);
            return IsOracle ? Regex.Replace(sql, @"@(\w+)", ":$1") : sql;
        }
    }
}
