/*
 * A scoped repository for articles. It calls database package procedures directly on the unit of
 * work's current transaction, without Ejecuta, and turns their out values into interface types:
 * stock figures, and verification codes for the company group, article and warehouse mapped to
 * VerificacionArticulo values.
 */
using System.Data;
using Dalrazo.Api.Integraciones.Abstracciones.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Integraciones.ProcesosDalrazo.Repositorios;

[Repositorio(typeof(IRepositorioDalrazoDeArticulos), ServiceLifetime.Scoped)]
public class RepositorioDalrazoDeArticulos : IRepositorioDalrazoDeArticulos
{
  #region *** CAMPOS ***
  private readonly IUnidadDeTrabajo unidadDeTrabajo;
  #endregion
  #region *** PROPIEDADES ***
  /// <summary>
  /// This is read on each access, so each call uses whatever transaction the unit of work holds at
  /// that moment.
  /// </summary>
  private IDbTransaction Transaccion => unidadDeTrabajo.Transaccion;
  #endregion
  #region *** CONSTRUCTORES ***
  public RepositorioDalrazoDeArticulos(IUnidadDeTrabajo p_unidadDeTrabajo)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
  }
  #endregion
  #region *** METODOS ***

  /// <summary>
  /// Explicit interface implementation, so this method can be called only through
  /// IRepositorioDalrazoDeArticulos.
  /// </summary>
  IRepositorioDalrazoDeArticulos.Existencias IRepositorioDalrazoDeArticulos.DameExistencias(string p_empgrupo_cod, string p_gaart_cod, string p_gaalmnom_cod) 
  {
    Dalrazo.Bd.Cs_integ_api_pkg.DAME_GAART(Transaccion, p_empgrupo_cod, p_gaart_cod, p_gaalmnom_cod, out decimal? stotal, out decimal? resto_ord, out decimal? resto_cte);
    // The cast of stotal throws InvalidOperationException when the procedure returns a null total,
    // while the other two figures stay nullable.
    return new IRepositorioDalrazoDeArticulos.Existencias((decimal)stotal, resto_ord, resto_cte);
  }

  public IRepositorioDalrazoDeArticulos.VerificacionArticulo VerificaEmpresa(string p_empgrupo_cod)
  {
    Dalrazo.Bd.Cs_integ_api_verif_pkg.VERIF_EMPGRUPO(Transaccion, p_empgrupo_cod, out decimal? verificacion);
    // Code 0 maps to CorrectaConSeries and 1 to Correcta. Any other code, null included, throws
    // NotSupportedException.
    return verificacion switch
    {
      0 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.CorrectaConSeries,
      1 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.Correcta,
      _ => throw new NotSupportedException()
    };
  }

  public IRepositorioDalrazoDeArticulos.VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_gaart_cod)
  {
    Dalrazo.Bd.Cs_integ_api_verif_pkg.VERIF_GAART(Transaccion, p_empgrupo_cod, p_gaart_cod, out decimal? verificacion);
    // Code 2 is added for an invalid article. For example, verificacion 2 gives ArticuloNoValido,
    // while 3 or null throws.
    return verificacion switch
    {
      0 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.CorrectaConSeries,
      1 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.Correcta,
      2 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.ArticuloNoValido,
      _ => throw new NotSupportedException()
    };
  }

  public IRepositorioDalrazoDeArticulos.VerificacionArticulo VerificaAlmacen(string p_empgrupo_cod, string p_gaart_cod, string p_gaalmnom_cod)
  {
    Dalrazo.Bd.Cs_integ_api_verif_pkg.VERIF_GAALM(Transaccion, p_empgrupo_cod, p_gaart_cod, p_gaalmnom_cod, out decimal? verificacion);
    // This is the same mapping as the article check, except that code 2 means AlmacenNoValido.
    return verificacion switch
    {
      0 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.CorrectaConSeries,
      1 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.Correcta,
      2 => IRepositorioDalrazoDeArticulos.VerificacionArticulo.AlmacenNoValido,
      _ => throw new NotSupportedException()
    };
  }
  #endregion
}
