/*
 * A scoped repository for IGeneral that gets a net price from the database. It runs
 * DAME_PRECIO_NETO through the unit of work, on that unit's transaction.
 */
using Dalrazo.Api.Integraciones.Abstracciones.Repositorios;
using Dalrazo.Api.Integraciones.ProcesosDalrazo.Bd;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Microsoft.Extensions.DependencyInjection;


namespace Dalrazo.Api.Integraciones.ProcesosDalrazo.Repositorios;

[Repositorio(typeof(IGeneral), ServiceLifetime.Scoped)]
public class General : IGeneral
{
  #region *** CAMPOS ***
  private readonly IUnidadDeTrabajo unidadDeTrabajo;
  #endregion
  #region *** CONSTRUCTORES ***
  public General(IUnidadDeTrabajo p_unidadDeTrabajo)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
  }
  #endregion
  #region *** METODOS ***
  public decimal? DamePrecioNeto(string p_empgrupo_cod, string p_emp_cod, string p_tip_vc, int? p_ggclipr_cod, string p_gaart_cod, decimal? p_c_uni1)
  {
    // Unit of work's Transaccion is read inside the lambda, so the transaction used is the one
    // current when Ejecuta runs it.
    return unidadDeTrabajo.Ejecuta(() => {
      // Only the group, company, p_tip_vc, article, first quantity and client come from the
      // caller. Every document reference and unit argument is null, the date is today, and both
      // flags are "N".
      return Funciones.DAME_PRECIO_NETO(unidadDeTrabajo.Transaccion, p_empgrupo_cod, p_emp_cod, p_tip_vc,
        p_ggalbtip_cod: null, p_n_albaran: null, p_n_lin_alb: null, p_ggpedtip_cod: null, p_n_pedido: null, p_n_lin_ped: null,
        p_ggofetip_cod: null, p_n_oferta: null, p_n_lin_ofe: null, p_gaart_cod: p_gaart_cod, p_c_uni1: p_c_uni1, p_c_uni2: null,
        p_pr_precio: null, p_hist_sn: null, p_c_unipr: null, p_gaunitip_uni1: null, p_gaunitip_uni2: null, p_gaunitip_pr: null,
        p_ggclipr_cod: p_ggclipr_cod, p_gatariftip_cod: null, p_fecha: DateTime.Today, p_monedas_cod: null, p_rsocial_condi: null,
        p_rsoccondi_cod: null, p_base: null, p_afecta_dtos_cab: "N", p_precio_neto_movi: "N");
    });
  }
  #endregion
}
