// Stand-in for the maker's wrappers of the ERP's packages CS_INTEG_API_PKG and CS_INTEG_API_VERIF_PKG.
using System.Data;
using Dalrazo.Bd.Llamadas;

namespace Dalrazo.Bd;

public static class Cs_integ_api_pkg
{
  public static void DAME_GAART(IDbTransaction p_transaccion, string p_empgrupo_cod, string p_gaart_cod, string p_gaalmnom_cod, out decimal? p_stotal, out decimal? p_resto_ord, out decimal? p_resto_cte)
  {
    var salida = Paquete.Llama(p_transaccion, "cs_integ_api_pkg.dame_gaart", 3, p_empgrupo_cod, p_gaart_cod, p_gaalmnom_cod);
    (p_stotal, p_resto_ord, p_resto_cte) = (salida[0], salida[1], salida[2]);
  }
}

public static class Cs_integ_api_verif_pkg
{
  public static void VERIF_EMPGRUPO(IDbTransaction p_transaccion, string p_empgrupo_cod, out decimal? p_verificacion)
    => p_verificacion = Paquete.Llama(p_transaccion, "cs_integ_api_verif_pkg.verif_empgrupo", 1, p_empgrupo_cod)[0];

  public static void VERIF_GAART(IDbTransaction p_transaccion, string p_empgrupo_cod, string p_gaart_cod, out decimal? p_verificacion)
    => p_verificacion = Paquete.Llama(p_transaccion, "cs_integ_api_verif_pkg.verif_gaart", 1, p_empgrupo_cod, p_gaart_cod)[0];

  public static void VERIF_GAALM(IDbTransaction p_transaccion, string p_empgrupo_cod, string p_gaart_cod, string p_gaalmnom_cod, out decimal? p_verificacion)
    => p_verificacion = Paquete.Llama(p_transaccion, "cs_integ_api_verif_pkg.verif_gaalm", 1, p_empgrupo_cod, p_gaart_cod, p_gaalmnom_cod)[0];
}

internal static class Paquete
{
  /// <summary>
  /// CALL name(@p0, ..., NULL, ...): the inputs as parameters, NULL in each OUT position; the outputs come back as one row.
  /// </summary>
  internal static decimal?[] Llama(IDbTransaction p_transaccion, string p_nombre, int p_salidas, params string[] p_entradas)
  {
    using var comando = Funcion.Comando(p_transaccion, "CALL " + p_nombre, p_entradas.Select(_ => DbType.String).ToArray(), p_entradas, string.Concat(Enumerable.Repeat(", NULL", p_salidas)));
    using var lector = comando.ExecuteReader();
    lector.Read();
    return Enumerable.Range(0, p_salidas).Select(i => lector.IsDBNull(i) ? null : (decimal?)lector.GetDecimal(i)).ToArray();
  }
}
