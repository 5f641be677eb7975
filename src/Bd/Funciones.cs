/*
 * Exposes the database function named DAME_PRECIO_NETO as a typed C# method. A delegate type
 * declares the function's signature, with attributes giving each parameter's database type. The
 * static wrapper uses Funcion.Crear to get a delegate of that type for the transaction's
 * connection, then invokes it with the same transaction and arguments. Exceptions from either step
 * are rethrown as DalrazoException carrying the function name.
 */
using Dalrazo.Bd.Llamadas;

namespace Dalrazo.Api.Integraciones.ProcesosDalrazo.Bd;

public static class Funciones
{
  #region *** METODOS ***
  /// <summary>
  /// The parameter order and attributes here form the call signature. The wrapper passes its
  /// arguments by position in this same order, so any parameter added or reordered must change here
  /// and in the wrapper's call alike.
  /// </summary>
  [Nombre("DAME_PRECIO_NETO")]
  [return: NUMBER]
  public delegate decimal? __DAME_PRECIO_NETO_VVVVNVVNNVNNVNNNVNVVVNVDVVVNVV(
    System.Data.IDbTransaction p_transaccion,
    [VARCHAR2(4)] string p_empgrupo_cod,
    [VARCHAR2(4)] string p_emp_cod,
    [VARCHAR2(1)] string p_tip_vc,
    [VARCHAR2(8)] string p_ggalbtip_cod,
    [NUMBER] int? p_n_albaran,
    [VARCHAR2(4)] string p_n_lin_alb,
    [VARCHAR2(8)] string p_ggpedtip_cod,
    [NUMBER] int? p_n_pedido,
    [NUMBER] int? p_n_lin_ped,
    [VARCHAR2(8)] string p_ggofetip_cod,
    [NUMBER] int? p_n_oferta,
    [NUMBER] int? p_n_lin_ofe,
    [VARCHAR2(20)] string p_gaart_cod,
    [NUMBER(13, 4)] decimal? p_c_uni1,
    [NUMBER(13, 4)] decimal? p_c_uni2,
    [NUMBER(13, 4)] decimal? p_pr_precio,
    [VARCHAR2(1)] string p_hist_sn,
    [NUMBER(13, 4)] decimal? p_c_unipr,
    [VARCHAR2(4)] string p_gaunitip_uni1,
    [VARCHAR2(4)] string p_gaunitip_uni2,
    [VARCHAR2(4)] string p_gaunitip_pr,
    [NUMBER] int? p_ggclipr_cod,
    [VARCHAR2(4)] string p_gatariftip_cod,
    [DATE] DateTime? p_fecha,
    [VARCHAR2(4)] string p_monedas_cod,
    [VARCHAR2(20)] string p_rsocial_condi,
    [VARCHAR2(4)] string p_rsoccondi_cod,
    [NUMBER(14, 2)] decimal? p_base,
    [VARCHAR2] string p_afecta_dtos_cab,
    [VARCHAR2] string p_precio_neto_movi
  );
  /// <summary>
  /// The optional _p_config is passed unchanged to Funcion.Crear, which runs on every invocation of
  /// this method.
  /// </summary>
  public static decimal? DAME_PRECIO_NETO(
    System.Data.IDbTransaction p_transaccion,
    string p_empgrupo_cod,
    string p_emp_cod,
    string p_tip_vc,
    string p_ggalbtip_cod,
    int? p_n_albaran,
    string p_n_lin_alb,
    string p_ggpedtip_cod,
    int? p_n_pedido,
    int? p_n_lin_ped,
    string p_ggofetip_cod,
    int? p_n_oferta,
    int? p_n_lin_ofe,
    string p_gaart_cod,
    decimal? p_c_uni1,
    decimal? p_c_uni2,
    decimal? p_pr_precio,
    string p_hist_sn,
    decimal? p_c_unipr,
    string p_gaunitip_uni1,
    string p_gaunitip_uni2,
    string p_gaunitip_pr,
    int? p_ggclipr_cod,
    string p_gatariftip_cod,
    DateTime? p_fecha,
    string p_monedas_cod,
    string p_rsocial_condi,
    string p_rsoccondi_cod,
    decimal? p_base,
    string p_afecta_dtos_cab,
    string p_precio_neto_movi,
    Funcion.Config? _p_config = null
  )
  {
    // This line is outside both try blocks, so a null p_transaccion throws NullReferenceException
    // here rather than a DalrazoException.
    var conexion = p_transaccion.Connection;
    __DAME_PRECIO_NETO_VVVVNVVNNVNNVNNNVNVVVNVDVVVNVV funcion;
    try
    {
      // Errors while building the call are wrapped in DalrazoException with the function name,
      // keeping the original as inner exception.
      funcion = Funcion.Crear<__DAME_PRECIO_NETO_VVVVNVVNNVNNVNNNVNVVVNVDVVVNVV>(conexion, _p_config);
    }
    catch (Exception ex)
    {
      throw new DalrazoException(ex.Message, "DAME_PRECIO_NETO", ex);
    }
    try
    {
      // Each argument goes to the delegate in its declared order, and null values are forwarded as
      // they are.
      return funcion(p_transaccion, p_empgrupo_cod, p_emp_cod, p_tip_vc, p_ggalbtip_cod, p_n_albaran, p_n_lin_alb, p_ggpedtip_cod, p_n_pedido, p_n_lin_ped, p_ggofetip_cod, p_n_oferta, p_n_lin_ofe, p_gaart_cod, p_c_uni1, p_c_uni2, p_pr_precio, p_hist_sn, p_c_unipr, p_gaunitip_uni1, p_gaunitip_uni2, p_gaunitip_pr, p_ggclipr_cod, p_gatariftip_cod, p_fecha, p_monedas_cod, p_rsocial_condi, p_rsoccondi_cod, p_base, p_afecta_dtos_cab, p_precio_neto_movi);
    }
    catch (Exception ex)
    {
      // Failures during execution are wrapped the same way, so callers see DalrazoException for
      // both failed building and failed execution.
      throw new DalrazoException(ex.Message, "DAME_PRECIO_NETO", ex);
    }
  }
  #endregion
}
