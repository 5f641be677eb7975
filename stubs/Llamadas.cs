// Stand-in for the maker's Dalrazo.Bd.Llamadas: builds database calls from annotated delegates.
using System.Data;
using System.Linq.Expressions;
using System.Reflection;

namespace Dalrazo.Bd.Llamadas;

public class NombreAttribute(string p_nombre) : Attribute
{
  public string Nombre => p_nombre;
}

public abstract class TipoAttribute(DbType p_tipo) : Attribute
{
  public DbType Tipo => p_tipo;
}

public class VARCHAR2Attribute : TipoAttribute
{
  public VARCHAR2Attribute(int p_longitud = 0) : base(DbType.String) { }
}

public class NUMBERAttribute : TipoAttribute
{
  public NUMBERAttribute(int p_precision = 0, int p_escala = 0) : base(DbType.Decimal) { }
}

public class DATEAttribute() : TipoAttribute(DbType.Date);

public class DalrazoException(string p_mensaje, string p_nombre, Exception p_interna) : Exception($"{p_nombre}: {p_mensaje}", p_interna);

public static class Funcion
{
  #region *** TIPOS ***
  public struct Config { }
  #endregion
  #region *** METODOS ***
  /// <summary>
  /// Builds a T that runs SELECT name(@p0, ...) on the transaction's connection, one parameter per
  /// value after the transaction, typed from its attribute, and returns the scalar.
  /// </summary>
  public static T Crear<T>(IDbConnection p_conexion, Config? p_config = null) where T : Delegate
  {
    var firma = typeof(T).GetMethod("Invoke");
    var parametros = firma.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
    var tipos = firma.GetParameters().Skip(1).Select(p => p.GetCustomAttribute<TipoAttribute>().Tipo).ToArray();
    var llamada = Expression.Call(typeof(Funcion).GetMethod(nameof(Ejecuta), BindingFlags.NonPublic | BindingFlags.Static),
      Expression.Constant("SELECT " + typeof(T).GetCustomAttribute<NombreAttribute>().Nombre), parametros[0], Expression.Constant(tipos),
      Expression.NewArrayInit(typeof(object), parametros.Skip(1).Select(p => Expression.Convert(p, typeof(object)))));
    return Expression.Lambda<T>(Expression.Convert(llamada, firma.ReturnType), parametros).Compile();
  }

  private static object Ejecuta(string p_llamada, IDbTransaction p_transaccion, DbType[] p_tipos, object[] p_valores)
  {
    using var comando = Comando(p_transaccion, p_llamada, p_tipos, p_valores, "");
    var resultado = comando.ExecuteScalar();
    return resultado is DBNull ? null : resultado;
  }

  internal static IDbCommand Comando(IDbTransaction p_transaccion, string p_llamada, DbType[] p_tipos, object[] p_valores, string p_resto)
  {
    var comando = p_transaccion.Connection.CreateCommand();
    comando.Transaction = p_transaccion;
    comando.CommandText = $"{p_llamada}({string.Join(", ", p_valores.Select((_, i) => "@p" + i))}{p_resto})";
    for (var i = 0; i < p_valores.Length; i++)
    {
      var parametro = comando.CreateParameter();
      parametro.ParameterName = "p" + i;
      parametro.DbType = p_tipos[i];
      parametro.Value = p_valores[i] ?? DBNull.Value;
      comando.Parameters.Add(parametro);
    }
    return comando;
  }
  #endregion
}
