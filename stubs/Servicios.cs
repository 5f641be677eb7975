// Stand-in for the maker's Dalrazo.Bd.Servicios: a unit of work per scope over one connection.
using System.Data;

namespace Dalrazo.Bd.Servicios;

public interface IUnidadDeTrabajo
{
  IDbTransaction Transaccion { get; }
  T Ejecuta<T>(Func<T> p_funcion);
}

/// <summary>
/// Opens the connection and begins the transaction on first use; disposed with the scope, which
/// rolls back what was not committed.
/// </summary>
public class UnidadDeTrabajo(IDbConnection p_conexion) : IUnidadDeTrabajo, IDisposable
{
  #region *** CAMPOS ***
  private IDbTransaction transaccion;
  #endregion
  #region *** METODOS ***
  public IDbTransaction Transaccion
  {
    get
    {
      if (transaccion == null)
      {
        p_conexion.Open();
        transaccion = p_conexion.BeginTransaction();
      }
      return transaccion;
    }
  }

  public T Ejecuta<T>(Func<T> p_funcion) => p_funcion();

  public void Dispose()
  {
    transaccion?.Dispose();
    p_conexion.Dispose();
  }
  #endregion
}
